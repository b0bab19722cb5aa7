/*
 * Asset that stores an array of strings for other code.
 */
using UnityEngine;

public class StringHolder : ScriptableObject
{
    public string[] content;
}
