/*
 * A map event that the player resolves through a countdown, shown as an on-screen icon with
 * tutorial prompts. CreateAppearance loads the ConductData row named by the link event's BindId
 * and builds the model. Begin then shows or hides the icon according to the link state. Touch
 * shows the icon, Activate starts the countdown and OnCountDownEnd waits for the map-event result.
 * PostActivate hides the icon and reports a win, a failure or the limit being reached. _data is
 * set only in CreateAppearance, and the fail and max messages read its desc.
 */
using UnityEngine;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.DungeonModule;
using Assets.GameLogic.Data;
using CProto;
using Assets.GameLogic.GameModules.DataModule;

using Assets.GameLogic.GameModules.TeachingModule;

public class ConductEvent : TraverseEvent
{
    private ConductData _data;

    public ConductData Data
    {
        get { return _data; }
    }

    override public void Touch()
    {
        // Sound
        AudioManager.Instance.PlayEffect("E19", false, 1f, 1f);
        // UI
        UIConductEvent.Instance.ShowIcon(this);

        TeachingManager tm = Module<TeachingManager>.Instance;

        // Tutorial prompts appear only while TeachingManager.Prompt is 0; the same check guards
        // the win and fail prompts in PostActivate.
        if (tm.Prompt == 0)
        {

            Module<TeachingManager>.Instance.showHorizonPromptByGrade(UIConductEvent.Instance.icon.gameObject, 150, showMode._right, 0, ArrowLocation.noSpecify);
            Module<TeachingManager>.Instance.setHorizonText(Localization.GetString("teach_click"));
        }
    }

    override public void PostTouch()
    {
        // Hides the icon only when it belongs to this event, so purging one event leaves another
        // event's icon showing.
        if (UIConductEvent.Instance.Event == this)
        {
            UIConductEvent.Instance.HideIcon();
        }
    }

    override public void Activate()
    {
        UIConductEvent.Instance.StartCountDown();
        // Activation hides the horizontal tutorial prompt that Touch may have shown.
        Module<TeachingManager>.Instance.enableHorizonPrompt(false,false);
    }

    override public void PostActivate(CMD_MAPEVENT_RESULTSC result)
    {
        // The icon is hidden first, whatever the result value turns out to be.
        PostTouch();
        if (result.m_bResult == (int)(CONDUCT_RESULT_STATE.RESULT_WIN))
        {
            AudioManager.Instance.PlayEffect("E26", false, 1f, 1f);

            TeachingManager tm = Module<TeachingManager>.Instance;

            if (tm.Prompt == 0)
            {

                Module<TeachingManager>.Instance.showHorizonPromptByGrade(QuickQuestController.Instance.gameObject, -180, showMode._bottom, -80, ArrowLocation.compassTopRight);
                Module<TeachingManager>.Instance.setHorizonText(Localization.GetString("teach_lookfor"));
            }
        }
        else if (result.m_bResult == (int)(CONDUCT_RESULT_STATE.RESULT_FAIL))
        {
            string str = string.Format(Localization.GetString("event_conduct_fail"), _data.desc);
            UIMsgCenter.Notify(str, false);

            TeachingManager tm = Module<TeachingManager>.Instance;

            if (tm.Prompt == 0)
            {

                Module<TeachingManager>.Instance.showHorizonPromptByGrade(QuickQuestController.Instance.gameObject, 200, showMode._left, 0, ArrowLocation.noSpecify);
                Module<TeachingManager>.Instance.setHorizonText(Localization.GetString("teach_lookfor"));
            }
        }
        else if (result.m_bResult == (int)(CONDUCT_RESULT_STATE.RESULT_MAX))
        {
            string str = string.Format(Localization.GetString("event_conduct_max"), _data.desc);
            UIMsgCenter.Notify(str, false);
        }
    }

    override public void Refresh(MapEventUpdate update)
    {
        // Only a set F_ENABLE bit shows the icon again; an update without that bit leaves the icon
        // as it is.
        if ((update.m_cType & (int)MapEvent.F_ENABLE) != 0)
        {
            Touch();
        }
    }

    override public void Purge()
    {
        PostTouch();
    }

    public void OnCountDownEnd()
    {
        UIMsgCenter.WaitForNetMsg((int)CNET_CSCmd.CMD_MAPEVENT_RESULTSC, 1f, 60f);
    }

    protected void Begin()
    {
        if (_linkEvent.EventState == LinkEvent.State.Touched)
        {
            Touch();
        }
        else
        {
            PostTouch();
        }

        Renderer[] renderers = GetComponentsInChildren<Renderer>();
        foreach (Renderer r in renderers)
        {
            // Every active child renderer gets queue 3103, the same value that DestEvent.Begin
            // uses.
            r.material.renderQueue = 3103;
        }
    }

    protected override Transform CreateAppearance(Transform parent, bool isWidget)
    {
        Transform ret = null;

        // The row is chosen by the link event's BindId, narrowed to short.
        _data = Module<ConductDataManager>.Instance.GetConductData((short)_linkEvent.BindId);
        if (_data != null)
        {
            GameObject inst = null;
            // A missing row or an empty resPath leaves ret null, so no appearance is built and
            // null is returned.
            if (!string.IsNullOrEmpty(_data.resPath))
            {
                GameObject prefab = PrefabCache.Instance.Load(_data.resPath);
                inst = Instantiate(prefab) as GameObject;
                WelnoRio.SetLayer(inst, parent.gameObject.layer);
            }

            if (inst != null)
            {
                // The prefab instance is wrapped in a new Appearance object with its own Animation
                // component, which is then placed at the parent's origin with no rotation.
                GameObject ai = new GameObject("Appearance");
                ai.AddComponent<Animation>();
                ret = ai.transform;

                inst.transform.parent = ret;

            }

            if (ret != null)
            {
                ret.parent = parent;
                ret.localPosition = Vector3.zero;
                ret.localRotation = Quaternion.identity;
            }
        }

        return ret;
    }
}
