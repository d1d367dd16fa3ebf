using UnityEngine;

/// <summary>
/// This holds no state, and both Unity callbacks are empty.
/// </summary>
public class WeaponBasic : MonoBehaviour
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
