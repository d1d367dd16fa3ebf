/*
 * Serializable data for one conversation: a speaker name plus sentences shown one at a time.
 */
using UnityEngine;

[System.Serializable]
public class Dialogue
{
    public string name;

    [TextArea(2, 10)]
    public string[] sentences;
}
