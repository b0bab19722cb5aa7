/*
 * Forwards a click on this object to the `QuestUI` on `host`, asking it to show details for the
 * assigned quest; if `host` has no `QuestUI`, nothing happens.
 */
using UnityEngine;

using Assets.Core;
using Assets.Core.DataManager;

using Assets.GameLogic.GameModules;
using Assets.GameLogic.GameModules.DataModule;
using Assets.GameLogic.GameModules.QuestModule;

using Assets.GameLogic.Data;

public class SelectItem : MonoBehaviour {

    public GameObject host;

    private Quest _quest;

    public Quest QuestObject
    {
        get { return _quest; }
        set { _quest = value; }
    }
    void OnClick()
    {
        Debug.Log("SelcetItem is clicked");
        QuestUI ui = host.GetComponent<QuestUI>();

        if (ui != null)
        {
            ui.showQuestDetailInfo(_quest);
        }
    }
}
