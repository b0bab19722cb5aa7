/*
 * Drives a treasure chest event on the dungeon map. collider.enabled acts as the "still closed"
 * flag across methods: Touch and PostTouch animate only while it is on, Activate turns it off and
 * waits for the server result, and PostActivate either opens the chest or turns the collider back
 * on. On success, each reward in the result is announced through both SystemNotify and Notify,
 * currency amounts are recorded in the dungeon state, and a monster group or player rank in the
 * result suspends the dungeon and starts a battle one second later. Begin restores the opened look
 * for chests already opened when the event is rebuilt.
 */
using System.Collections;
using UnityEngine;
using Assets.GameLogic.Data;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.DataModule;
using Assets.GameLogic.GameModules.DungeonModule;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.Worldmap;
using CProto;

public class TreasureEvent : TraverseEvent
{
    /// <summary>
    /// Particle spawned on opening, replaced by battleEffect when the result starts a fight.
    /// </summary>
    public GameObject effect = null;
    public GameObject battleEffect = null;

    // overwrite function
    public override void Touch()
    {
        if (collider.enabled)
        {
            AudioManager.Instance.PlayEffect("E19");
            WelnoRio.DoAction(_widgetAnimation, enableAnimName);
            WelnoRio.DoAction(_gizmoAnimation, enableAnimName);
        }
    }

    public override void PostTouch()
    {
        if (collider.enabled)
        {
            WelnoRio.DoAction(_widgetAnimation, normalAnimName);
            WelnoRio.DoAction(_gizmoAnimation, normalAnimName);
        }
    }

    // waiting for server result and show box anim
    public override void Activate()
    {
        if (collider.enabled)
        {
            // Disabling first keeps repeated activation from sending or waiting twice before the
            // result arrives.
            collider.enabled = false;
            UIMsgCenter.WaitForNetMsg(13019);
        }
    }

    public override void PostActivate(CMD_MAPEVENT_RESULTSC result)
    {
        TreasureEventResult tr = result.m_treasureEventResult;
        // Only result 1 counts as success; any other value re-enables the chest.
        if (1 == result.m_bResult)
        {
            WelnoRio.DoAction(_widgetAnimation, activateAnimName, false);
            WelnoRio.DoAction(_gizmoAnimation, activateAnimName, false);

            GameObject particle = effect;
            // The cost-item notice is built in a separate variable, so it does not count toward
            // the blank-result check further down.
            if (0 != tr.m_dwCostItem)
            {
                string nats = string.Format(Localization.GetString("event_treasure_costitem_c"), GetItemName(tr.m_dwCostItem));
                UIMsgCenter.SystemNotify(nats, false);
            }

            string npcs = null;

            // Each of the four item slots is reported only when both its base ID and its count are
            // non-zero.
            if (0 != tr.m_wBaseID0 && 0 != tr.m_bCount0)
            {
                npcs = string.Format(Localization.GetString("event_treasure_item_c"), GetItemName(tr.m_wBaseID0), tr.m_bCount0);
                UIMsgCenter.SystemNotify(npcs, false);

                npcs = string.Format(Localization.GetString("event_treasure_item_n"), GetItemName(tr.m_wBaseID0), tr.m_bCount0);
                UIMsgCenter.Notify(npcs);
            }

            if (0 != tr.m_wBaseID1 && 0 != tr.m_bCount1)
            {
                npcs = string.Format(Localization.GetString("event_treasure_item_c"), GetItemName(tr.m_wBaseID1), tr.m_bCount1);
                UIMsgCenter.SystemNotify(npcs, false);

                npcs = string.Format(Localization.GetString("event_treasure_item_n"), GetItemName(tr.m_wBaseID1), tr.m_bCount1);
                UIMsgCenter.Notify(npcs);
            }

            if (0 != tr.m_wBaseID2 && 0 != tr.m_bCount2)
            {
                npcs = string.Format(Localization.GetString("event_treasure_item_c"), GetItemName(tr.m_wBaseID2), tr.m_bCount2);
                UIMsgCenter.SystemNotify(npcs, false);

                npcs = string.Format(Localization.GetString("event_treasure_item_n"), GetItemName(tr.m_wBaseID2), tr.m_bCount2);
                UIMsgCenter.Notify(npcs);
            }

            if (0 != tr.m_wBaseID3 && 0 != tr.m_bCount3)
            {
                npcs = string.Format(Localization.GetString("event_treasure_item_c"), GetItemName(tr.m_wBaseID3), tr.m_bCount3);
                UIMsgCenter.SystemNotify(npcs, false);

                npcs = string.Format(Localization.GetString("event_treasure_item_n"), GetItemName(tr.m_wBaseID3), tr.m_bCount3);
                UIMsgCenter.Notify(npcs);
            }

            // money gains
            if (tr.m_dwCopper != 0)
            {
                int value = (int)tr.m_dwCopper;
                npcs = string.Format(Localization.GetString("event_treasure_copper_c"), value);
                UIMsgCenter.SystemNotify(npcs, false);
                npcs = string.Format(Localization.GetString("event_treasure_copper_n"), value);
                UIMsgCenter.Notify(npcs);
                AudioManager.Instance.PlayEffect("E21");

                // Each currency amount is recorded in the dungeon state under its own category
                // code, and recording is skipped when no state exists.
                var state = DungeonModule.Instance.State;
                if (null != state)
                {
                    state.AddOutput(32, value);
                }
            }

            if (tr.m_dwGold != 0)
            {
                int value = (int)tr.m_dwGold;
                npcs = string.Format(Localization.GetString("event_treasure_gold_c"), value);
                UIMsgCenter.SystemNotify(npcs, false);
                npcs = string.Format(Localization.GetString("event_treasure_gold_n"), value);
                UIMsgCenter.Notify(npcs);

                var state = DungeonModule.Instance.State;
                if (null != state)
                {
                    state.AddOutput(31, value);
                }
            }

            if (tr.m_dwExp != 0)
            {
                int value = (int)tr.m_dwExp;
                npcs = string.Format(Localization.GetString("event_treasure_exp_c"), value);
                UIMsgCenter.SystemNotify(npcs, false);
                npcs = string.Format(Localization.GetString("event_treasure_exp_n"), value);
                UIMsgCenter.Notify(npcs);

                var state = DungeonModule.Instance.State;
                if (null != state)
                {
                    state.AddOutput(0, value);
                }
            }
            if (tr.m_dwContribution != 0)
            {
                int value = (int)tr.m_dwContribution;
                npcs = string.Format(Localization.GetString("event_treasure_contribution_c"), value);
                UIMsgCenter.SystemNotify(npcs, false);
                npcs = string.Format(Localization.GetString("event_treasure_contribution_n"), value);
                UIMsgCenter.Notify(npcs);

                var state = DungeonModule.Instance.State;
                if (null != state)
                {
                    state.AddOutput(38, value);
                }
            }

            if (tr.m_dwReputation != 0)
            {
                int value = (int)tr.m_dwReputation;
                npcs = string.Format(Localization.GetString("event_treasure_reputation_c"), value);
                UIMsgCenter.SystemNotify(npcs, false);
                npcs = string.Format(Localization.GetString("event_treasure_reputation_n"), value);
                UIMsgCenter.Notify(npcs);

                var state = DungeonModule.Instance.State;
                if (null != state)
                {
                    state.AddOutput(37, value);
                }
            }

            if (tr.m_dwClover != 0)
            {
                int value = (int)tr.m_dwClover;
                npcs = string.Format(Localization.GetString("event_treasure_clover_c"), value);
                UIMsgCenter.SystemNotify(npcs, false);
                npcs = string.Format(Localization.GetString("event_treasure_clover_n"), value);
                UIMsgCenter.Notify(npcs);

                var state = DungeonModule.Instance.State;
                if (null != state)
                {
                    state.AddOutput(35, value);
                }
            }
            bool enter = false;
            if (0 != tr.m_dwMonsterGroupID)
            {
                particle = battleEffect;
                enter = true;
                // IDs below 5000 get the ordinary monster messages and the rest get the elite
                // ones. For example, 4999 is announced as a monster and 5000 as an elite.
                if (tr.m_dwMonsterGroupID < 5000)
                {
                    npcs = Localization.GetString("event_treasure_monster_c");
                    UIMsgCenter.SystemNotify(npcs, true);
                    npcs = Localization.GetString("event_treasure_monster_n");
                    UIMsgCenter.Notify(npcs, true);
                }
                else
                {
                    npcs = Localization.GetString("event_treasure_elite_c");
                    UIMsgCenter.SystemNotify(npcs, true);
                    npcs = Localization.GetString("event_treasure_elite_n");
                    UIMsgCenter.Notify(npcs, true);
                }
            }

            if (0 != tr.m_dwPlayerRank)
            {
                particle = battleEffect;
                // When both a monster group and a player rank are set, the battle is still entered
                // only once.
                enter = true;
                npcs = Localization.GetString("event_treasure_player_c");
                UIMsgCenter.SystemNotify(npcs, true);
                npcs = Localization.GetString("event_treasure_player_n");
                UIMsgCenter.Notify(npcs, true);
            }

            // Animation
            if (enter)
            {
                // Suspends the dungeon state, then enters the battle after one second so the
                // opening effect and messages can show first.
                DungeonModule.Instance.State.Suspend();
                Invoke("EnterBattle", 1f);
            }

            // npcs stays null only when no item, currency or battle message was produced, and then
            // a blank-chest notice is shown instead.
            if (string.IsNullOrEmpty(npcs))
            {
                npcs = Localization.GetString("event_treasure_blank_c");
                UIMsgCenter.SystemNotify(npcs, false);
                npcs = Localization.GetString("event_treasure_blank_n");
                UIMsgCenter.Notify(npcs);
            }

            // The same particle is spawned on both the widget model and the gizmo model.
            StartEffect(base.transform.Find("Appearance"), particle);
            StartEffect(_gizmo.transform.Find("Root/Appearance"), particle);

            if (DungeonModule.Instance.DungeonType == 2 && WorldMapView.Instance!=null )
            {
                WorldMapView.Instance.OnEliteCopyMonsterEventSucess();
            }
        }
        else
        {
            collider.enabled = true;
            // Result 6 together with a required cost item produces a notice naming that item.
            // Other failures only reopen the chest silently.
            if (6 == result.m_bResult && 0 != tr.m_dwCostItem)
            {
                string text = string.Format(
                    Localization.GetString("event_treasure_lackcond_n"),
                    GetItemName(tr.m_dwCostItem)
                    );
                UIMsgCenter.Notify(text);
            }
        }
    }

    // private internal
    protected IEnumerator Begin()
    {
        // show open box
        bool bSucc = null != _linkEvent.LastResult && (_linkEvent.LastResult.m_bResult == 1);
        bool showOpen = bSucc || 0 != _linkEvent.Param0;
        collider.enabled = !showOpen;
        yield return new WaitForSeconds(0.1f);
        if (showOpen)
        {
            // After a 0.1 s wait, the activate state is enabled at normalized time 1 so the model
            // shows fully opened without playing the clip.
            _widgetAnimation[activateAnimName].enabled = true;
            _widgetAnimation[activateAnimName].normalizedTime = 1f;
            _gizmoAnimation[activateAnimName].enabled = true;
            _gizmoAnimation[activateAnimName].normalizedTime = 1f;
        }
    }

    /// <summary>
    /// Builds the model from the treasure data's resource path found through BindId. It returns
    /// null when there is no data or the path is empty.
    /// </summary>
    protected override Transform CreateAppearance(Transform parent, bool isWidget)
    {
        Transform obj = null;
        TreasureData data = TreasureDataManager.Instance.GetTreasureData((short)_linkEvent.BindId);
        if (null != data)
        {
            GameObject eff = null;
            if (!string.IsNullOrEmpty(data.resPath))
            {
                GameObject prefeb = PrefabCache.Instance.Load(data.resPath);
                eff = GameObject.Instantiate(prefeb) as GameObject;
                WelnoRio.SetLayer(eff, parent.gameObject.layer);
            }
            if (null != eff)
            {
                // Named Appearance so that later Find calls in InitEvent and PostActivate locate
                // it.
                eff.name = "Appearance";
                obj = eff.transform;
            }
            if (null != obj)
            {
                obj.parent = parent;
                // The widget model sits at (0, 0.1, -1) with unit scale; the gizmo model sits at
                // the origin at double scale.
                obj.localPosition = isWidget ? new Vector3(0f, 0.1f, -1f) : Vector3.zero;
                obj.localScale = isWidget ? Vector3.one : new Vector3(2f, 2f, 2f);
                obj.localRotation = Quaternion.identity;
            }
        }
        return obj;
    }

    // tool function
    string GetItemName(ushort id)
    {
        ItemData data = PackObjManager.Instance.GetItemData((short)id);
        return null != data ? data.name : null;
    }

    void EnterBattle()
    {
        // The battle scene is taken from the current dungeon stage before the battle state is
        // pushed.
        Assets.GameLogic.GameModules.Worldmap.WorldmapModule.Instance.BattleScene = DungeonModule.Instance.State.Current.BattleScene;
        StateManager.Instance.PushState("BattleState");
    }

    void OnWarpMainCity(UIMsgBox.Result result)
    {
        // Only a YES answer leaves the current state and warps to the main city.
        if (UIMsgBox.ResultID.YES == result.ResultID)
        {
            StateManager.Instance.PopState();
            WorldmapModule.Instance.WarpMainCity();
        }
    }
}
