/*
 * Queues notification requests and plays them one at a time from Update, passing each entry to the
 * handler for its type, which removes the head when done. Processing pauses while Instant is
 * false, during scene loading and while an opera is showing. Sprite and drama entries also wait
 * while a notice is visible, leaving the head in place. addNotifyString orders the queue: dramas
 * go ahead of other entries, and show and hide requests for the same UI block are merged.
 */
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.OperaModule;
using CProto;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.GameLogic.GameModules.MessageModule
{
	public class MessageManager
	{
		/// <summary>
		/// Set false through Instant to hold the queue; entries keep accumulating meanwhile.
		/// </summary>
		private bool _instant = true;
		private float _interval = 2f;
		private List<NotifyInfo> cacheList = new List<NotifyInfo> ();
		public bool Instant
		{
			set
			{
				this._instant = value;
			}
		}
		public void Update ()
		{
			if (this._instant)
			{
				if (this.cacheList.Count > 0)
				{
					if (!(SceneLoading.Instance.IsLoading () || Module<Assets.GameLogic.GameModules.OperaModule.OperaModule>.Instance.operaMgr.IsShowing))
					{
						// Only the head entry is examined, so at most one entry is handled per
						// frame.
						NotifyInfo currInfo = this.cacheList [0];
						switch (currInfo.type)
						{
						case NotifyType._string:
							this.handleText (ref currInfo);
							break;
						case NotifyType._sprite:
							this.handleSprite (ref currInfo);
							break;
						case NotifyType._drama:
							this.handleDrama (ref currInfo);
							break;
						case NotifyType._showUI:
							this.handleShowUI (ref currInfo, true);
							break;
						case NotifyType._hideUI:
							this.handleShowUI (ref currInfo, false);
							break;
						case NotifyType._system:
							this.handleSystemNotify (ref currInfo);
							break;
						case NotifyType._notifyCb:
							this.handleNotifyCb (ref currInfo);
							break;
						}
					}
				}
			}
		}
		public void dispose ()
		{
			this.cacheList.Clear ();
		}
		protected void handleDrama (ref NotifyInfo notifyInfo)
		{
			// Waits while a notice is visible; the head stays queued and is retried next frame.
			if (!UIMsgCenter.IsNotifyVisible ())
			{
				try
				{
					// A story id that fails to parse raises a format error, which is logged below.
					short num = Convert.ToInt16 (notifyInfo.notifyString);
					OperaManager operaManager = Module<Assets.GameLogic.GameModules.OperaModule.OperaModule>.Instance.operaMgr;
					operaManager.loadDrama (num);
					operaManager.showDrama ();
				}
				catch (GameException ex)
				{
					Debug.LogError (ex.Message);
				}
				catch (FormatException ex)
				{
					Debug.LogError (ex.Message);
				}
				catch (OverflowException ex)
				{
					Debug.LogError (ex.Message);
				}
				// Removed even when parsing or loading failed, so a bad entry does not hold up the
				// queue.
				this.cacheList.RemoveAt (0);
			}
		}
		protected void handleSprite (ref NotifyInfo notifyInfo)
		{
			if (!UIMsgCenter.IsNotifyVisible ())
			{
				UIMsgCenter.SpriteNotify (notifyInfo.notifyString, true);
				// These three keys add a sound effect after the sprite notice.
				if (notifyInfo.notifyString == "main_levelup")
				{
					int level = (int)Module<CharacterManager>.Instance.MasterPlayer ().GetAttribute (CONSTANT.LIFEATT_LEVEL);
					AudioManager.Instance.PlayEffect ("E27", false, 1f, 1f);
				}
				else
				{
					if (notifyInfo.notifyString == "newtarget")
					{
						AudioManager.Instance.PlayEffect ("E25", false, 1f, 1f);
					}
					else
					{
						if (notifyInfo.notifyString == "questaccomplish")
						{
							AudioManager.Instance.PlayEffect ("E24", false, 1f, 1f);
						}
					}
				}
				this.cacheList.RemoveAt (0);
			}
		}
		protected void handleText (ref NotifyInfo notifyInfo)
		{
			UIMsgCenter.Notify (notifyInfo.notifyString, true);
			this.cacheList.RemoveAt (0);
		}
		protected void handleSystemNotify (ref NotifyInfo notifyInfo)
		{
			UIMsgCenter.SystemNotify (notifyInfo.notifyString, true, null, 0);
			this.cacheList.RemoveAt (0);
		}
		protected void handleShowUI (ref NotifyInfo notifyInfo, bool show)
		{
			MainUI.Instance.ShowUIBlock (notifyInfo.notifyString, show);
			this.cacheList.RemoveAt (0);
		}
		protected void handleNotifyCb (ref NotifyInfo notifyInfo)
		{
			// An entry of this type that is not a NotifyCbInfo is discarded without a call.
			NotifyCbInfo notifyCbInfo = notifyInfo as NotifyCbInfo;
			if (notifyCbInfo != null)
			{
				GameObject target = notifyCbInfo.target;
				if (target != null)
				{
					// notifyString is the method name. DontRequireReceiver keeps a missing method
					// from raising an error.
					target.SendMessage (notifyCbInfo.notifyString, SendMessageOptions.DontRequireReceiver);
				}
			}
			this.cacheList.RemoveAt (0);
		}
		public void addNotifyString (NotifyInfo notifyInfo)
		{
			// An empty queue takes any entry as is, without the merging rules below.
			if (this.cacheList.Count <= 0)
			{
				this.cacheList.Add (notifyInfo);
			}
			else
			{
				// A drama goes before the first non-drama entry, behind earlier dramas. Example:
				// [drama A, text, sprite] plus drama B gives [drama A, drama B, text, sprite].
				if (notifyInfo.type == NotifyType._drama)
				{
					bool inserted = false;
					for (int i = 0; i < this.cacheList.Count; i++)
					{
						if (this.cacheList [i].type != NotifyType._drama)
						{
							this.cacheList.Insert (i, notifyInfo);
							inserted = true;
							break;
						}
					}
					if (!inserted)
					{
						this.cacheList.Add (notifyInfo);
					}
				}
				else
				{
					// A hide cancels the first queued show of the same block instead of being
					// queued; otherwise it is appended.
					if (notifyInfo.type == NotifyType._hideUI)
					{
						bool noQueuedShow = true;
						for (int j = 0; j < this.cacheList.Count; j++)
						{
							if (this.cacheList [j].type == NotifyType._showUI && this.cacheList [j].notifyString == notifyInfo.notifyString)
							{
								this.cacheList.RemoveAt (j);
								noQueuedShow = false;
								break;
							}
						}
						if (noQueuedShow)
						{
							this.cacheList.Add (notifyInfo);
						}
					}
					else
					{
						// A show is dropped when an identical show is already queued.
						if (notifyInfo.type == NotifyType._showUI)
						{
							bool noQueuedShow = true;
							for (int k = 0; k < this.cacheList.Count; k++)
							{
								if (this.cacheList [k].type == NotifyType._showUI && this.cacheList [k].notifyString == notifyInfo.notifyString)
								{
									noQueuedShow = false;
									break;
								}
							}
							if (noQueuedShow)
							{
								this.cacheList.Add (notifyInfo);
							}
						}
						else
						{
							this.cacheList.Add (notifyInfo);
						}
					}
				}
			}
		}
		/// <summary>
		/// Builds a plain NotifyInfo and applies the same queue ordering.
		/// </summary>
		public void addNotifyString (string notifyString, NotifyType type)
		{
			NotifyInfo notifyInfo = new NotifyInfo ();
			notifyInfo.notifyString = notifyString;
			notifyInfo.type = type;
			this.addNotifyString (notifyInfo);
		}
		public void addNotifyCbString (string notifyFunc, GameObject target)
		{
			// A null target is ignored, so no callback entry is queued.
			if (target != null)
			{
				NotifyInfo notifyInfo = new NotifyCbInfo ();
				notifyInfo.notifyString = notifyFunc;
				(notifyInfo as NotifyCbInfo).target = target;
				notifyInfo.type = NotifyType._notifyCb;
				this.addNotifyString (notifyInfo);
			}
		}
	}
}
