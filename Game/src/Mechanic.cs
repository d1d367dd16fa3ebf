using UnityEngine;

/// <summary>
/// Plain class, not a MonoBehaviour, so Unity never calls these Start and Update methods.
/// </summary>
public abstract class Mechanic
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
