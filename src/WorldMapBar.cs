/*
 * Fills one world-map marker bar from a PVPMapInfo record and the local player's gang ID. ResetBar
 * is the entry point: it hides the bar, stores the record, reads the gang ID, shows State1 or
 * State2, and then fills either the bid view or the battle icon. In the bid view, another's map
 * gets stars, bid amount, name and bid icon, and one's own gets the gang flag and color. An own
 * map in battle with no challenger falls back to the State1 bid view.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.Worldmap;
using Assets.GameLogic.GameModules.ArmyGroupModule;


public class WorldMapBar : MonoBehaviour 
{
    public GameObject	State1;			//和平
	public GameObject	State2;			//战斗
	public GameObject	Star;
	public GameObject	bidObjt;
	public GameObject   AGObjt;

	public UISprite Star1;
	public UISprite Star2;
	public UISprite Star3;
	public UISprite Star4;
	public UISprite Star5;

	public UISprite  JulongSign;
	public UISprite  AGSign;
	public UISprite  AGSignBg;

	public UILabel JulongLabel;
	public UILabel NameLabel;
	
	public UISprite BidIcon;
	public UISprite BattleIcon;

	private uint _agID;
	private PVPMapInfo _info;

	// Use this for initialization
	void Start () 
	{
	
	}

    /// <summary>
    /// A null data returns with the bar hidden and keeps the previous _info.
    /// </summary>
    public void ResetBar(PVPMapInfo data,bool isPeach,bool own)
    {
		this.gameObject.SetActiveRecursively(false);
        if (null == data)
        {
			this.gameObject.SetActiveRecursively(false);
            return;
        }
        _info = data;

        //玩家帮派ID
        var m = Assets.Core.Module<Assets.GameLogic.GameModules.CharacterModule.CharacterManager>.Instance.MasterPlayer();
        // A zero _agID counts as no gang below, so a zero challenger ID never lights the bid or
        // attack icon.
        _agID = m.GetAttribute(CProto.CONSTANT.LIFEATT_GANG_ID);

        State1.SetActiveRecursively(false);
        State2.SetActiveRecursively(false);

		// Activation fires OnEnable, which hides the bar again if the world map view is absent or
		// not open.
		this.gameObject.SetActiveRecursively(true);
		
		SwitchState(isPeach);
		if (isPeach)
		{
			SwitchBiddingState(own);
			ResetBidState(own);
		}
		else
		{
			ResetBattle(own);
		}
    }

	void ResetBidState(bool isOwn)
	{

		if(isOwn)
		{
			// The owner ID is cast from uint to int for the lookup; a null result leaves the flag
			// sprite and color unchanged.
			ArmyGroupInfo aginfo = Assets.Core.Module<ArmyGroupManager>.Instance.GetAGInfo((int)(_info.MapData.m_dwOwnerGangID));
			if(null != aginfo)
			{
				AGSign.spriteName 	 = GetSpriteName(aginfo.FlagID);
				// For a FlagID outside 1..9 GetSpriteName returns null, and null + "_bg" yields
				// just "_bg".
				AGSignBg.spriteName  = AGSign.spriteName + "_bg";
				AGSignBg.color       = GetColor(aginfo.ColorID);
			}
		}
		else
		{
			OpenStar(_info.BaseData.star);

			// Shows the larger amount: a bid of 0 against a base of 500 shows 500, and equal
			// values show the base.
			if (_info.MapData.m_dwBid > _info.BaseData.baseBid)
			{
				JulongLabel.text = _info.MapData.m_dwBid.ToString();
			}
			else
			{
				JulongLabel.text = _info.BaseData.baseBid.ToString();
			}
			NameLabel.text 		= _info.BaseData.name;
			
			if(_info.MapData.m_dwChallengeGangID == _agID && 0 != _agID)
			{
				this.BidIcon.enabled = true;
			}
			else
			{
				this.BidIcon.enabled = false;
			}
		}

	}

	void ResetBattle(bool isOwn)
	{
		if(isOwn)
		{
			// Any nonzero challenger shows the defend icon; with none, the bar switches to the
			// State1 layout and bid view.
			if(_info.MapData.m_dwChallengeGangID != 0)
			{
				this.BattleIcon.spriteName = "defend";
				this.BattleIcon.enabled = true;
			}
			else
			{
				SwitchState(true);
				SwitchBiddingState(isOwn);
				ResetBidState(isOwn);
			}
		}
		else
		{
			if(_info.MapData.m_dwChallengeGangID == _agID && 0 != _agID)
			{
				this.BattleIcon.spriteName = "attack";
				this.BattleIcon.enabled = true;
			}
			else
			{
				// Only the enabled flag is cleared here; the attack and defend branches set the
				// sprite name and re-enable the icon.
				this.BattleIcon.enabled = false;
			}
		}

	}

	//开关状态
	void SwitchState(bool isPeace)
	{
		if(isPeace)
		{
			State1.SetActiveRecursively(true);
			State2.SetActiveRecursively(false);
		}
		else
		{
			State1.SetActiveRecursively(false);
			State2.SetActiveRecursively(true);
		}
	}

	//切换星级还是军团信息
	void SwitchBiddingState(bool isOwn)
	{
		if(isOwn)
		{
			Star.SetActiveRecursively(false);
			bidObjt.SetActiveRecursively(false);
			AGObjt.SetActiveRecursively(true);
		}
		else 
		{
			Star.SetActiveRecursively(true);
			bidObjt.SetActiveRecursively(true);
			AGObjt.SetActiveRecursively(false);
		}

	}

	//开星级
	void OpenStar(int count)
    {
        // A count outside 0..5 matches no case and leaves the stars as they were; a count of 1
        // lights only Star2.
        switch (count)
        {
            case 0:
				this.Star1.enabled = false;
				this.Star2.enabled = false;
				this.Star3.enabled = false;
				this.Star4.enabled = false;
				this.Star5.enabled = false;
                break;
            case 1:
                this.Star1.enabled = false;
				this.Star2.enabled = true;
				this.Star3.enabled = false;
				this.Star4.enabled = false;
				this.Star5.enabled = false;
                break;
            case 2:
                this.Star1.enabled = true;
				this.Star2.enabled = true;
				this.Star3.enabled = false;
				this.Star4.enabled = false;
				this.Star5.enabled = false;
                break;
            case 3:
               this.Star1.enabled = true;
				this.Star2.enabled = true;
				this.Star3.enabled = true;
				this.Star4.enabled = false;
				this.Star5.enabled = false;
                break;
            case 4:
                this.Star1.enabled = true;
				this.Star2.enabled = true;
				this.Star3.enabled = true;
				this.Star4.enabled = true;
				this.Star5.enabled = false;
                break;
            case 5:
                this.Star1.enabled = true;
				this.Star2.enabled = true;
				this.Star3.enabled = true;
				this.Star4.enabled = true;
				this.Star5.enabled = true;
                break;
        }
    }
	
	/// <summary>
	/// Only 1 through 9 give a name, for example 3 gives Sign_3; any other value returns null.
	/// </summary>
	string GetSpriteName(int index)
    {
        if (index > 0 && index < 10)
        {
            string spriteName = "Sign_" + index;
            return spriteName;
        }
        return null;
    }

    /// <summary>
    /// Indexes 1 to 9 each pick a fixed color from 0..255 channel values divided by 255; any other
    /// index keeps the default, which matches case 1.
    /// </summary>
    Color GetColor(int index)
    {
        Color color = new Color(203f / 255f, 66f / 255f, 24f / 255f);
        switch (index)
        {
            case 1:
                color = new Color(203f / 255f, 66f / 255f, 24f / 255f);
                break;
            case 2:
                color = new Color(218f / 255f, 211f / 255f, 19f / 255f);
                break;
            case 3:
                color = new Color(133f / 255f, 204f / 255f, 38f / 255f);
                break;
            case 4:
                color = new Color(30f / 255f, 213f / 255f, 211f / 255f);
                break;
            case 5:
                color = new Color(49f / 255f, 133f / 255f, 229f / 255f);
                break;
            case 6:
                color = new Color(161f / 255f, 64f / 255f, 242f / 255f);
                break;
            case 7:
                color = new Color(234f / 255f, 36f / 255f, 217f / 255f);
                break;
            case 8:
                color = new Color(198f / 255f, 188f / 255f, 197f / 255f);
                break;
            case 9:
                color = new Color(76f / 255f, 165f / 255f, 143f / 255f);
                break;
        }
        return color;
    }
	
	void OnEnable()
    {
        // Whenever the bar becomes enabled while no map view is open, it deactivates itself and
        // its children.
        if (null == WorldMapView.Instance || !WorldMapView.Instance.Opened())
        {
			this.gameObject.SetActiveRecursively(false);
        }
    }
}
