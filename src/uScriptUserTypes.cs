using UnityEngine;
using Assets.Core;
using Assets.Core.Character;
using Assets.Core.Data;
using Assets.Core.Net;
using Assets.Core.Skill;
using Assets.Core.Utility;

/// <summary>
/// Has no members; the file only brings these namespaces into scope.
/// </summary>
public class uScriptUserTypes
{
}
