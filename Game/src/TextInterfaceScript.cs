/*
 * Writes numbers into a child Text after a fixed prefix. Integers are padded to two digits, and
 * floats are shown as rounded percentages.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class TextInterfaceScript : MonoBehaviour
{
    public Text textObject;
    public string baseText;

    void Awake()
    {

        textObject = GetComponentInChildren<Text>();
        if (textObject == null)
        {
            Debug.Log("ME CAGO EN LA PUTA");
        }
    }

    public void SetIntValue(int value)
    {
        string ponerceros = baseText;
        // Pads values below 10, so 7 shows as "07" while 123 stays "123".
        if(value < 10)
        {
            ponerceros += "0";
        }

        textObject.text = ponerceros + value;
    }

    public void SetFloatValue(float value)
    {
        // A fraction becomes a whole percentage; for example, 0.256 shows as 26.
        textObject.text = baseText + System.Math.Round(value * 100, 0);
    }
}
