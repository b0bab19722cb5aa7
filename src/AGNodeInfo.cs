/*
 * Shows a world-UI badge over a map link node for the army groups there, as either a two-sided
 * battle view or a single-group view. SetAGCount picks the view from the two counts, and
 * UpdateBattleObject or UpdateNonBattleObject fill the chosen one. Both use ArmyGroupManager data
 * mapped through GetSpriteName and GetColor. Cached ids and counts keep unchanged values from
 * being redrawn. Update animates the versus sprite only while the battle view is active.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.ArmyGroupModule;
using Assets.Core;

public class AGNodeInfo : MonoBehaviour
{
	public GameObject nonBattleObject;
	public GameObject battleObject;

	public UISprite meSign;
	public UISprite meSignBg;
	public UILabel meName;
	public UILabel meCount;

	public UISprite cpSign;
	public UISprite cpSignBg;
	public UILabel cpName;
	public UILabel cpCount;

	public UISprite meVsCp;

	public UISprite meOrCpSign;
	public UISprite meOrCpSignBg;
	public UILabel meOrCpName;
	public UILabel meOrCpCount;

	/// <summary>
	/// Last values written to each view; a widget is touched only when its incoming value differs
	/// from these.
	/// </summary>
	private LinkNode _targetNode;
	private int		_meId;
	private int 	_meCountNum;
	private int 	_cpId;
	private int 	_cpCountNum;
	private int 	_meOrCpId;
	private int 	_meOrCpCountNum;

	/// <summary>
	/// Counter whose parity picks the versus sprite frame; _lastUpdate holds the real time of the
	/// last flip.
	/// </summary>
	private int		_pvpAnimFrame;
	private float	_lastUpdate;

	/// <summary>
	/// Both views start hidden until SetAGCount decides which one applies.
	/// </summary>
	void Awake()
	{
		battleObject.SetActiveRecursively(false);
		nonBattleObject.SetActiveRecursively(false);
	}

	void Update()
	{
		if(!battleObject.active)
			return;

		float currTime = Time.realtimeSinceStartup;

		// Real time is used, so the 0.2 s flip rate is not affected by Time.timeScale.
		if(currTime - _lastUpdate > 0.2f)
		{
			_lastUpdate = currTime;

			// Modulo binds before concatenation, so the name alternates "AG_battle1",
			// "AG_battle0", "AG_battle1"...
			meVsCp.spriteName = "AG_battle" + (++_pvpAnimFrame)%2;
		}
	}

	public LinkNode TargetNode { get { return _targetNode; } }

	/// <summary>
	/// Attaches the badge to the node through the UIFollowTarget component on this object and
	/// resets that component's camera.
	/// </summary>
	public void TargetLinkNode(LinkNode linkNode)
	{
		_targetNode = linkNode;
		UIFollowTarget followTarget = 
			gameObject.GetComponent(typeof(UIFollowTarget)) as UIFollowTarget;
		followTarget.target = linkNode.transform;
		followTarget.ResetCamera();
}
	/// <summary>
	/// Both counts nonzero means a battle; for example (3, 2) shows the battle view.
	/// </summary>
	public void SetAGCount(int meId, int meCountNum, int cpId, int cpCountNum)
	{
		if(meCountNum != 0 && cpCountNum != 0)
		{
			if(!(battleObject.active))
			{
				battleObject.SetActiveRecursively(true);
				nonBattleObject.SetActiveRecursively(false);
			}

			UpdateBattleObject(meId, meCountNum, cpId, cpCountNum);
		}
		else if(meCountNum + cpCountNum <= 1)
		{
			if(battleObject.active)
				battleObject.SetActiveRecursively(false);
			if(nonBattleObject.active)
				nonBattleObject.SetActiveRecursively(false);
		}
		else
		{
			if(!nonBattleObject.active)
			{
				battleObject.SetActiveRecursively(false);
				nonBattleObject.SetActiveRecursively(true);
				this.Invoke("PvpAnimation", 0.0f);
			}

			if(meCountNum != 0)
				UpdateNonBattleObject(meId, meCountNum);
			else
				UpdateNonBattleObject(cpId, cpCountNum);
		}
	}

	/// <summary>
	/// An id of 0, or one with no info, leaves the previous flag, colour and name in place. A count
	/// of 0 updates the cache but keeps the old label text.
	/// </summary>
	void UpdateBattleObject(int meId, int meCountNum, int cpId, int cpCountNum)
	{
		if(_meId != meId)
		{
			_meId = meId;
			if(_meId != 0)
			{
				ArmyGroupInfo info = ArmyGroupManager.Instance.GetAGInfo(_meId);
				if(info != null)
				{
					meSign.spriteName = GetSpriteName(info.FlagID);
					// The background sprite is the flag name plus "_bg" and carries the group
					// colour, which the name label reuses.
					meSignBg.spriteName = meSign.spriteName + "_bg";
					meSignBg.color = GetColor(info.ColorID);

					meName.text = info.AGName;
					meName.color = meSignBg.color;
				}
			}
		}

		if(_meCountNum != meCountNum)
		{
			_meCountNum = meCountNum;
			if(_meCountNum != 0)
			{
				meCount.text = _meCountNum.ToString();
			}
		}

		if(_cpId != cpId)
		{
			_cpId = cpId;
			if(_cpId != 0)
			{
				ArmyGroupInfo info = ArmyGroupManager.Instance.GetAGInfo(cpId);
				if(info != null)
				{
					cpSign.spriteName = GetSpriteName(info.FlagID);
					cpSignBg.spriteName = cpSign.spriteName + "_bg";
					cpSignBg.color = GetColor(info.ColorID);

					cpName.text = info.AGName;
					cpName.color = cpSignBg.color;
				}
			}
		}

		if(_cpCountNum != cpCountNum)
		{
			_cpCountNum = cpCountNum;
			if(_cpCountNum != 0)
			{
				cpCount.text = _cpCountNum.ToString();
			}
		}
	}

	/// <summary>
	/// Same caching rules as UpdateBattleObject, applied to the single-group widgets.
	/// </summary>
	void UpdateNonBattleObject(int meOrCpId, int meOrCpCountNum)
	{
		if(_meOrCpId != meOrCpId)
		{
			_meOrCpId = meOrCpId;
			if(_meOrCpId != 0)
			{
				ArmyGroupInfo info = ArmyGroupManager.Instance.GetAGInfo(_meOrCpId);
				if(info != null)
				{
					meOrCpSign.spriteName = GetSpriteName(info.FlagID);
					meOrCpSignBg.spriteName = meOrCpSign.spriteName + "_bg";
					meOrCpSignBg.color = GetColor(info.ColorID);

					meOrCpName.text = info.AGName;
					meOrCpName.color = meOrCpSignBg.color;
				}
			}
		}

		if(_meOrCpCountNum != meOrCpCountNum)
		{
			_meOrCpCountNum = meOrCpCountNum;
			if(_meOrCpCountNum != 0)
			{
				meOrCpCount.text = _meOrCpCountNum.ToString();
			}
		}
	}

	/// <summary>
	/// Flag ids 1 to 9 give "Sign_1" to "Sign_9"; any other id, such as 0 or 12, falls back to
	/// "Sign_0".
	/// </summary>
	string GetSpriteName(int index)
	{
		if(index > 0 && index < 10)
		{
			string name = "Sign_" + index.ToString();
			return name;
		}

		return "Sign_0";
	}

	/// <summary>
	/// Maps colour ids 1 to 9 to fixed RGB values given in 0–255 units. Any other id gets the same
	/// colour as id 1.
	/// </summary>
	Color GetColor(int index)
	{
		Color color = new Color(203.0f/255.0f, 66.0f/255.0f, 24.0f/255.0f);
		switch(index)
		{
		case 1:
			color = new Color(203.0f/255.0f, 66.0f/255.0f, 24.0f/255.0f);
			break;
		case 2:
			color = new Color(218.0f/255.0f, 211.0f/255.0f, 19.0f/255.0f);
			break;
		case 3:
			color = new Color(133.0f/255.0f, 204.0f/255.0f, 38.0f/255.0f);
			break;
		case 4:
			color = new Color(30.0f/255.0f, 213.0f/255.0f, 211.0f/255.0f);
			break;
		case 5:
			color = new Color(49.0f/255.0f, 133.0f/255.0f, 229.0f/255.0f);
			break;
		case 6:
			color = new Color(161.0f/255.0f, 64.0f/255.0f, 242.0f/255.0f);
			break;
		case 7:
			color = new Color(234.0f/255.0f, 36.0f/255.0f, 217.0f/255.0f);
			break;
		case 8:
			color = new Color(198.0f/255.0f, 188.0f/255.0f, 197.0f/255.0f);
			break;
		case 9:
			color = new Color(76.0f/255.0f, 165.0f/255.0f, 143.0f/255.0f);
			break;
		default:
			break;
		}
		return color;
	}
}
