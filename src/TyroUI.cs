/*
 * Drives a tutorial guide arrow. The object hides itself on start. Each frame it looks at the
 * first quest, and if that quest's Accomplish value is 2 it picks a key dungeon link event for it.
 * The "sprites" child is then rotated to point from the dungeon state's current object toward that
 * event, snapped to the horizontal or vertical axis. ShowTyro switches visibility, and the static
 * SetLayer moves the whole hierarchy between the FrontUI and Default layers.
 */
using UnityEngine;
using System;
using Assets.GameLogic.GameModules.QuestModule;
using Assets.GameLogic.GameModules.DungeonModule;
using System.Collections.Generic;
using Assets.Core;
using Assets.Core.Helper;

public class TyroUI : MonoBehaviour {
	/// <summary>
	/// OnDestroy clears this, so SetLayer does nothing once the object is destroyed.
	/// </summary>
	public static TyroUI Instance;
	void Awake() {
		Instance = this;
	}
	void OnDestroy() {
		Instance = null;
	}
	void Start () {
		gameObject.SetActiveRecursively(false);
	}
	
	void Update () {
		if(Module<QuestModule>.Instance == null)
			return;
		// A new list is filled every frame; with no quests, the frame does nothing.
		List<Quest> quests = new List<Quest>();
		Module<QuestModule>.Instance.QuestMgr.getQuestList(ref quests, false);
		if(quests.Count == 0)
			return;
		DungeonModule dungeonModule = Module<DungeonModule>.Instance;
		if(dungeonModule != null) {
			LinkEvent crucialEvent = null;
			if(quests[0].Accomplish==2)  //已经接受
				crucialEvent = GetCrucialEvent(quests[0].QuestDataObject.ID);
			if(crucialEvent != null && crucialEvent.Widget != null) {
				// The world X/Z offset becomes screen X/Y. For example, (3,0,-5) becomes (3,-5,0);
				// since |3| < |5| it snaps to (0,-5,0), which points straight down.
				Vector3 faceVector = crucialEvent.Widget.transform.position - dungeonModule.State.Current.transform.position;
				faceVector.y = faceVector.z;
				faceVector.z = 0;
				if(Math.Abs(faceVector.x) > Math.Abs(faceVector.y)) {
					faceVector.y = 0;
				}
				else {
					faceVector.x = 0;
				}
				// The rotation carries +X onto the snapped direction.
				Quaternion quaternion  = Quaternion.FromToRotation(Vector3.right, faceVector);
				Transform transUIItem = transform.FindChild("sprites");
				Transform transLabel = transform.FindChild("Label");
				//指引箭头的位置与方向
				if(transUIItem != null) {
					transUIItem.localRotation = quaternion;
					// When the arrow points vertically the label is hidden, and Update never shows
					// it again.
					if(faceVector.y != 0)
						transLabel.gameObject.SetActiveRecursively(false);
				}
			}
		}
	}

	/// <summary>
	/// Sorts the events by ascending Importance and returns the lowest positive one, or the lowest
	/// of all if none is positive. Importances [3,0,1] sort to [0,1,3], so the event with 1 is
	/// returned. An empty array gives null.
	/// </summary>
	private LinkEvent GetCrucialEvent(int questId) {
		LinkEvent[] events = Module<DungeonModule>.Instance.State.GetLinkEventsByQuestId(questId);
		//对剧情的重要性进行排序
		Array.Sort(events, (LinkEvent first, LinkEvent second) => first.Importance - second.Importance);
		if(events.Length > 0) {
			foreach(LinkEvent e in events)
				if(e.Importance > 0)
					return e;
			return events[0];
		}
		return null;
	}

	public void ShowTyro(bool bShow) {
		gameObject.SetActiveRecursively(bShow);
	}
	/// <summary>
	/// Does nothing until an instance exists.
	/// </summary>
	public static void SetLayer(bool bFrontLayer) {
		if (Instance != null) {
			Instance.SetTeachingLayer(bFrontLayer);
		}
	}
	
	public void SetTeachingLayer(bool bFrontLayer) {
		if(bFrontLayer) {
			WelnoRio.SetLayerRecursively(gameObject, LayerMask.NameToLayer("FrontUI"));
		}else {
			WelnoRio.SetLayerRecursively(gameObject, LayerMask.NameToLayer("Default"));
		}
	}
}
