/*
 * Declares an empty public class with no members.
 */
using UnityEngine;
using Assets.Core;

public class uScriptUserTypes
{
}
