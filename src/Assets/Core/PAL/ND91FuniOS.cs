/*
 * An iOS implementation of ND91Function in which every member has an empty body, so calls do
 * nothing and the three getters leave the caller's StringInfo unchanged.
 */
using UnityEngine;
namespace Assets.Core.PAL
{
	public class ND91FuniOS : ND91Function
	{
		public ND91FuniOS ()
		{
		}

		#region ND91Function implementation

		public void InitSDK (bool bDebug)
		{
		}

		public void Login ()
		{
		}

		public void CheckUpdate ()
		{
		}

		public void EnterAccountList ()
		{
		}

		public void CustomRegist ()
		{

		}

		public void Logout ()
		{

		}

		public void ShowPause ()
		{

		}

		public void U3dNdGetUin (ref StringInfo UinInfo)
		{
		}

		public void U3dNdGetNickname (ref StringInfo NickInfo)
		{

		}

		public void U3dNdGetSession (ref StringInfo sessionInfo)
		{

		}

		#endregion
	}
}
