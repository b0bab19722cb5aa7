/*
 * A clickable quest row: on click it asks the InteractiveUI on host to switch to the detail panel
 * and fill it from the stored QuestInfo. It only logs if host has none.
 */
using UnityEngine;
using CProto;
using Debug = UnityEngine.Debug;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.DataModule;
using Assets.Core.Helper;
using Assets.Core;
using Assets.GameLogic.GameModules.QuestModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.GameOnlineModule;

public class QuestItem : MonoBehaviour
{
    private SimpleQuestInfo questInfo;
    public SimpleQuestInfo QuestInfo
    {
        set { questInfo = value; }
        get { return questInfo; }
    }
    
    public GameObject host;

    // Use this for initialization
	void Start() 
    {
	
	}
	
	// Update is called once per frame
	void Update() 
    {
	
	}

    private void OnClick()
    {
        Debug.Log("QuestItem is clicked");

        InteractiveUI item = host.GetComponent<InteractiveUI>();
        if (item != null)
        {
            // The detail panel is activated before its labels and award slots are filled.
            item.showInfo();
            item.showQuestDetailInfo(questInfo);
        }
	}
}
