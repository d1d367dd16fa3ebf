using UnityEngine;

//Sirve para activar el diálogo
public class DialogueTrigger : MonoBehaviour
{
    public Dialogue dialogue;

    //Esta es la función que se llamará para iniciar el Diálogo.

    public void TriggerDialogue()
    {
        DialogueManager.instance.StartDialogue(dialogue);
    }

    //Activa el diálogo cuando el Player entra en el collider

    void OnTriggerEnter2D(Collider2D collision)
    {
        // The dialogue restarts from its first sentence on every player entry.
        if (collision.tag == "Player")
        {
           TriggerDialogue();
        }
    }
}
