/*
 * Shows the elite-copy entry on the world map as a clickable object whose material tint shows
 * whether it is locked. It is locked while auto battle runs or while no elite chapter is open.
 * Both conditions come from WorldmapModule events subscribed in Start, and each change recomputes
 * the lock and the view's black-hole effect.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.Worldmap;

public class EliteCopyTile : MonoBehaviour
{

    /// <summary>
    /// Static handle set in Start, so it stays null until this object's Start has run.
    /// </summary>
    public static EliteCopyTile Inst = null;
    Material _material;

    bool _EliteAvail = false; //是否有精英副本开放, 镜像enabled的开关信息
    bool _lock = true;
    /// <summary>
    /// Starts as true, so the tile stays locked until an auto-battle event reports that the battle
    /// stopped.
    /// </summary>
    bool _bAutoBattle = true;
	void Awake()
	{
	}

	// Use this for initialization
	void Start () {
        Inst = this;
        _material = gameObject.renderer.material;
        WorldmapModule.Instance.autoBattleChangeHandle += OnAutoBattleStateChangeHandle;
        WorldmapModule.Instance.EliteCopyInst.eliteStateChange += OnEliteStateChange;
	}

    // this call also indicates OnSweepStateChange
    void OnEliteStateChange(bool bOnlyChangeSweep)
    {
        // GetValidChapterId returning -1 counts as no elite chapter available.
        short chapterId = WorldmapModule.Instance.EliteCopyInst.GetValidChapterId(-1);
        _EliteAvail = ( chapterId != -1 );
        RefreshLockState();
    }
	// Update is called once per frame
	void Update () {
	
	}

    void OnDestroy()
    {
        if (WorldmapModule.Instance != null)
        {
            WorldmapModule.Instance.autoBattleChangeHandle -= OnAutoBattleStateChangeHandle;
            WorldmapModule.Instance.EliteCopyInst.eliteStateChange -= OnEliteStateChange;
        }
    }

	/// <summary>
	/// Raises the click event.
	/// </summary>
	public void OnClick()
	{
		// Opens or closes the elite dungeon UI only when the tile is unlocked.
		if(!_lock)
		{
            MainUI.Instance.ToggleUIBlock("EliteDungeonUI");
		}
	}
	
	public void OnPress(bool isPressed)
	{
		if(!Lock)
		{
			if(isPressed)
			{
				// Color components above 1 brighten the tile while it is pressed; releasing it
				// restores white.
				_material.color = new UnityEngine.Color(1.2f, 1.2f, 1.2f, 1);
			}
			else
			{
				_material.color = new UnityEngine.Color(1, 1, 1, 1);
			}
		}
	}

    void OnAutoBattleStateChangeHandle(bool bRunning)
    {
        _bAutoBattle = bRunning;
        RefreshLockState();
	}

    void RefreshLockState()
    {
        // Locked when auto battle is running or when no elite chapter is available.
        Lock = _bAutoBattle || !_EliteAvail;

        if (WorldMapView.Instance != null)
        {
            WorldMapView.Instance.SetBlackholeEffShow(!Lock);
        }

    }
	public bool Lock
	{
        set
        {
            _lock = value;

            if (_lock)
            {
                _material.color = UnityEngine.Color.gray;
            }
            else
            {
                _material.color = new UnityEngine.Color(1, 1, 1, 1);
            }
        }
		get {return _lock;}
	}
}
