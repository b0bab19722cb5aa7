/*
 * Shows the win dialog after a tower fight, naming the monster group and the tower from the info
 * it is given; closing it hands back to BabelUIView.RereshCurrent.
 */
using UnityEngine;
using Assets.Core.Helper;
using Assets.Core;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules;
using Assets.GameLogic.GameModules.BabelModule;
using Assets.GameLogic.GameModules.CharacterModule;
using CProto;
using Assets.GameLogic.GameModules.MessageModule;
using Assets.GameLogic.GameModules.ItemBagModule;

public class BabelWinPanel : MonoBehaviour
{

    public BabelInfo _info;
    public UILabel DecLabel;


	// Use this for initialization
	void Start()
	{
	
	}
    public void RefreshPanel(BabelInfo info)
    {
        _info = info;
        // The monster group is looked up by MonsterIndex and its name read without a null check,
        // so the index must map to data.
        MonsterGroupData data = Module<BabelManager>.Instance.GetMonsterData(info.MonsterIndex);
        DecLabel.text = string.Format(Localization.GetString("babel_windec"), data.name, info.TowerIndex);
    }

    void OnClose()
    {
        BabelUIView.Instance.RereshCurrent();
    }
	// Update is called once per frame
	void Update()
	{
	
	}
}
