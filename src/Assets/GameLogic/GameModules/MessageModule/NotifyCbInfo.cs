/*
 * Callback queue entry whose target receives the named method through SendMessage.
 */
using UnityEngine;
namespace Assets.GameLogic.GameModules.MessageModule
{
	public class NotifyCbInfo : NotifyInfo
	{
		public GameObject target;
	}
}
