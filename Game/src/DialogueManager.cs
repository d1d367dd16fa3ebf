/*
 * Runs one conversation on screen. StartDialogue opens the box by setting the animator's IsOpen
 * flag, shows the name and queues the sentences. Each DisplayNextSentence call then pops one
 * sentence and types it into the text one character per frame. When the queue is empty, the box
 * closes and the socializer monitor is updated, while CloseDialogue hides the box without that
 * update. Start must run before any StartDialogue call, because it sets the static instance and
 * creates the queue.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DialogueManager : MonoBehaviour
{
    public Text nameText;
    public Text dialogueText;

    public Animator animator;

    //Utilizaremos esta clase de manera que el trigger tan solo necesitará 
    //hacer una llamada a una función

    public static DialogueManager instance;

    private Queue<string> sentences;

    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        sentences = new Queue<string>();
    }

    public void StartDialogue(Dialogue dialogue)
    {
        animator.SetBool("IsOpen", true);

        nameText.text = dialogue.name;

        // Clearing drops any sentences left over from a conversation that was cut short.
        sentences.Clear();
        foreach (string s in dialogue.sentences)
        {
            sentences.Enqueue(s);
        }
        DisplayNextSentence();
    }

    public void DisplayNextSentence()
    {
        if(sentences.Count == 0)
        {
            EndDialogue();
        }
        else
        {
            string sentence = sentences.Dequeue();
            // Stops a sentence still being typed, so two coroutines never append to the same text.
            StopAllCoroutines();
            StartCoroutine(TypeSentence(sentence));
        }
    }

    IEnumerator TypeSentence(string sentence)
    {
        dialogueText.text = "";
        foreach(char letter in sentence.ToCharArray())
        {
            dialogueText.text += letter;
            yield return null;
        }
    }

    void EndDialogue()
    {
        Debug.Log("Acabamos el Dialogo");
        HideDialogueBox();

        MonitorCentral.UpdateMonitorSocializer();

    }

    public void CloseDialogue()
    {
        Debug.Log("Cierra el Dialogo");
        HideDialogueBox();
    }

    void HideDialogueBox()
    {
        animator.SetBool("IsOpen", false);
    }
}
