/*
 * Holds a monster's HP and MP, its MonsterData row and its CharacterBarHUD. Initialize, called
 * after BaseID is set, fills every stat with 100, builds the model from the row's resPath and sets
 * up the bar; UpdateBar then pushes current values and the name to the bar.
 */
using UnityEngine;
using Assets.GameLogic;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.BuddyModule;
using Assets.Core;

public class Monster : MonoBehaviour {

    public short BaseID;
    
    int _HP = 0;
    public int HP
    {
        get
        {
            return _HP;
        }
        set
        {
            _HP = value;
        }
    }

    int _MaxHP;
    public int MaxHP
    {
        get
        {
            return _MaxHP;
        }
        set
        {
            _MaxHP = value;
        }
    }

    int _MaxMP;
    public int MaxMP
    {
        get
        {
            return _MaxMP;
        }
        set
        {
            _MaxMP = value;
        }
    }



    int _MP = 0;
    public int MP
    {
        get
        {
            return _MP;
        }
        set
        {
            _MP = value;
        }
    }

    MonsterData _monsterData;

    CharacterBarHUD _barControl = null;

    /// <summary>
    /// Needs a MonsterData row for BaseID; a missing row throws when resPath is read. The bar's
    /// name colour uses roleType minus one, so roleType 1 maps to quality index 0.
    /// </summary>
    public void Initialize()
    {
        MaxMP = 100;
        MaxHP = 100;
        HP = 100;
        MP = 100;

        _monsterData = Module<CharacterManager>.Instance.GetMonsterData(BaseID);
        Module<CharacterManager>.Instance.GenerateCharacterChildren(this.transform, _monsterData.resPath,0);


        _barControl = GetComponent<CharacterBarHUD>();
        _barControl.Initalize();
        _barControl.ShowPvpBar(false);
        _barControl.NameColor = GameDefines.QualityTextColor(_monsterData.roleType - 1);
        UpdateBar();
    }

    public MonsterData Data
    {
        get
        {
            return _monsterData;
        }
        set
        {
            _monsterData = value;
        }
    }

    /// <summary>
    /// Does nothing before Initialize has found the bar; the stat setters do not call it, so
    /// callers must after changing HP or MP.
    /// </summary>
    public void UpdateBar()
    {
        if (_barControl == null)
        {
            return;
        }
        _barControl.MaxHP = _MaxHP;
        _barControl.MaxMP = _MaxMP;
        _barControl.Name = _monsterData.name;
        _barControl.CurHP = _HP;
        _barControl.CurMP = _MP;
    }
   
    /// <summary>
    /// The show methods assume Initialize ran; with no bar they throw.
    /// </summary>
    public void ShowMonster(bool show)
    {
        gameObject.SetActiveRecursively(show);
        _barControl.ShowBar(show);
    }

    public void showValueBar(bool show)
    {
        _barControl.ShowHP(show);
        _barControl.ShowMP(show);

    }

    public void showAllBar(bool show)
    {
        _barControl.ShowHP(show);
        _barControl.ShowMP(show);
        _barControl.ShowBar(show);
    }
}
