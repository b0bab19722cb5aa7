/*
 * Drives a map NPC marker during dungeon traversal. CreateAppearance loads the NPC record by the
 * linked event's bind id and places an "Appearance" holder under the given parent. Touch and
 * PostTouch switch the widget and gizmo between the enable and normal animations. Activate starts
 * a network wait and disables the collider; PostActivate turns it back on through PostTouch and,
 * on success, shows the NPC's UI. Activate and PostActivate read _data without a null check, so
 * CreateAppearance must have found a record first.
 */
using System;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.ArmyRankModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.DataModule;
using Assets.GameLogic.GameModules.DungeonModule;
using CProto;
using UnityEngine;

public class MapNpcEvent : TraverseEvent
{
	#region Fields

	private MapNpcData _data;

	#endregion

	#region Methods

	void Start()
	{
		// Outside terrain dungeons the NPC object and its linked gizmo are hidden, and nothing in
		// this class shows them again.
		if (Module<DungeonModule>.Instance.DungeonType != DungeonType.TerrainDungeon)
		{
			gameObject.SetActiveRecursively(false);
			_linkEvent.Gizmo.Hide = true;
		}
	}
	
	public override void Touch()
	{
		_widgetAnimation.DoAction(enableAnimName, true, false);
		_gizmoAnimation.DoAction(enableAnimName, true, false);
	}

	public override void PostTouch()
	{
		collider.enabled = true;
		_widgetAnimation.DoAction(normalAnimName, true, false);
		_gizmoAnimation.DoAction(normalAnimName, false, false);
	}

	// network connection established to commit an event activation
	public override void Activate()
	{
		// Boss NPCs wait on a different message id and pass 3.0 rather than 2.0 as the first float
		// argument; both pass 60 as the second.
		if (_data.type == 2) // boss
		{
			UIMsgCenter.WaitForNetMsg(12902, 3.0f, 60f);
		}
		else
		{
			UIMsgCenter.WaitForNetMsg(13019, 2.0f, 60f);
		}
		// Disabling the collider blocks further touches until PostActivate calls PostTouch, which
		// enables it again.
		collider.enabled = false;
	}

	public override void PostActivate(CMD_MAPEVENT_RESULTSC result)
	{
		// The idle state comes back for every result, so a failed activation also re-enables the
		// collider.
		PostTouch();

		// network message
		if (result.m_bResult == (byte)MapEventResultStatus.MER_SUCCESS && !String.IsNullOrEmpty(_data.uiName))
		{
			// Block-type entries open uiName as a UI block; every other uiType uses uiName as a
			// localization key for a notification.
			if (_data.uiType == (int)UIDisplayType.Block)
			{
				MainUI.Instance.ShowUIBlock(_data.uiName, true);
			}
			else
			{
				UIMsgCenter.Notify(Localization.GetString(_data.uiName), false);
			}
		}
	}
	
	protected void Begin()
	{
		var renderer = GetComponentInChildren<Renderer>();
		if (renderer != null)
		{
			// Fits the collider to the first child renderer's world bounds and converts the bounds
			// center into local space; the cast requires a BoxCollider.
			var bounds = renderer.bounds;
			((BoxCollider)collider).size = bounds.size;
			((BoxCollider)collider).center = transform.InverseTransformPoint(bounds.center);
		}
		
		var renders = GetComponentsInChildren<Renderer>();
		foreach (var r in renders)
		{
			// Reading material gives each renderer its own material instance before its queue is
			// changed.
			r.material.renderQueue = 3103;
		}
	}
	
	protected override Transform CreateAppearance(Transform parent, bool isWidget)
	{
		Transform appearance = null;
		
		_data = Module<MapNpcDataManager>.Instance.GetNpcData((short)_linkEvent.BindId);
		if (_data != null)
		{
			GameObject obj = null;
			if (!String.IsNullOrEmpty(_data.resPath))
			{
				var prefab = PrefabCache.Instance.Load(_data.resPath);
				obj = Instantiate(prefab) as GameObject;
				obj.SetLayer(parent.gameObject.layer);
			}
			
			if (obj != null)
			{
				// The instance is put under a new "Appearance" group so that the group, rather
				// than the prefab root, is re-parented and zeroed below.
				var group = new GameObject("Appearance");
				appearance = group.transform;
				obj.transform.parent = appearance;
				if (!isWidget)
				{
					obj.transform.localRotation = Quaternion.identity;
					
				}
			}
			
			if (appearance != null)
			{
				appearance.parent = parent;
				appearance.localPosition = Vector3.zero;
				appearance.localRotation = Quaternion.identity;
			}
		}
		
		// Null when no record is found or the record has no resPath.
		return appearance;
	}
	
	#endregion

	#region Properties

	public MapNpcData Data
	{
		get { return _data; }
	}

	#endregion
}
