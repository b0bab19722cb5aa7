/*
 * Holds the role ID that a tapped model offers to CreateRoleItem.SelectRole.
 */
using UnityEngine;
using Assets.Core.Network;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic;
using CProto;

public class LoginRole : MonoBehaviour {
	
	public int RoleID;
	
}
