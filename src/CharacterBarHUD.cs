/*
 * Gives a character an overhead name, HP, MP and PvP bar by creating a bar prefab under the shared
 * HUD root and making it follow a head point on the character. Initalize must run first: it
 * creates the bar, picks the follow target and looks up the widgets that the setters and Show
 * methods use. ResetTarget re-resolves the follow target, and OnDestroy removes the bar because it
 * lives outside this object's hierarchy.
 */
using UnityEngine;
using Assets.Core;
using Assets.Core.Helper;

public class CharacterBarHUD : MonoBehaviour {
    private UILabel _nameLable;
    public int MaxHP { get; set; }
    private UISlider _HPBar;
    public int MaxMP { get; set; }
    private UISlider _MPBar;
    private GameObject _characterBar;
    private CharacterBarPvp _pvpBar;

    public GameObject CharacterBar { get { return _characterBar; } }

    void OnDisable()
    {
    }

    public void ResetTarget()
    {
        // Prefers a node named v_hud and falls back to "Bip01 HeadNub"; call this again when the
        // model under this object changes.
        Transform child = WelnoRio.GetChildRecursively(this.gameObject, "v_hud");
        if (child == null)
        {
            child = WelnoRio.GetChildRecursively(this.gameObject, "Bip01 HeadNub");
        }
        if (!child)
        {
            Debug.LogError("CharacterBar start error.");
            return;
        }

        UIFollowTarget follow = _characterBar.GetComponent<UIFollowTarget>();
        follow.target = child;
        follow.ResetCamera();
    }

	public void Initalize () {

        // Without a HUD root nothing is created, and later setters and Show calls will find null
        // fields.
        if (HUDRoot.go == null)
        {
            return;
        }
        _characterBar = NGUITools.AddChild(HUDRoot.go, ResourceMgr.Load("Prefabs/CharacterBar") as GameObject);
        Transform child = WelnoRio.GetChildRecursively(this.gameObject, "v_hud");
        if (child == null)
        {
            child = WelnoRio.GetChildRecursively(this.gameObject, "Bip01 HeadNub");
        }
        // When no target is found, the bar already exists but its widgets are not looked up.
        if (!child)
        {
            Debug.LogError("CharacterBar start error.");
            return;
        }

        UIFollowTarget follow = _characterBar.GetComponent<UIFollowTarget>();
        follow.target = child;
        follow.ResetCamera();
        Transform barRoot =  _characterBar.transform.FindChild("BarRoot");
        _nameLable = barRoot.FindChild("Name").GetComponent<UILabel>();
        _HPBar = barRoot.FindChild("HPBar").GetComponent<UISlider>();
        _MPBar = barRoot.FindChild("MPBar").GetComponent<UISlider>();
        _pvpBar = barRoot.FindChild("PvPBar").GetComponent<CharacterBarPvp>();
        
	}

    public void ShowBar(bool show)
    {
        if (_characterBar)
        {
            UIFollowTarget follow = _characterBar.GetComponent<UIFollowTarget>();
            follow.SetVisible(show);
            // Switches both the follow component's visibility and the active state of the whole
            // bar.
            _characterBar.SetActiveRecursively(show);
        }
    }

    public void ResetCamera()
    {
        UIFollowTarget follow = _characterBar.GetComponent<UIFollowTarget>();
        follow.ResetCamera();
    }

    void OnDestroy()
    {
        // The bar is a child of the HUD root, so it is not destroyed with this object and must be
        // removed here.
        if (_characterBar)
        {
            GameObject.Destroy(_characterBar);
            _characterBar = null;
        }
    }

    public Color NameColor
    {
        set
        {
            _nameLable.color = value;
        }
    }

    public string Name
    {
        set
        {
            _nameLable.text = value;
            // The same name is also written to the PvP bar's own label.
            _pvpBar.meLabel.text = value;
        }
    }
    /// <summary>
    /// 对手的名字
    /// </summary>
    public string CpName
    {
        set
        {
           _pvpBar.cpLabel.text = value;
        }
    }
    public int CurHP
    {
        set
        {
            // MaxHP is an int, so this means MaxHP is at least 1; otherwise the slider keeps its
            // value. Example: 250 of 1000 gives 0.25. The value is not clamped.
            if (MaxHP > float.Epsilon)
            {
                float percent = (float)value / (float)MaxHP;
                _HPBar.sliderValue = percent;
            }
        }
    }

    public int CurMP
    {
        set
        {
            // Same rule as CurHP: no update unless MaxMP is positive.
            if (MaxMP > float.Epsilon)
            {
                float percent = (float)value / (float)MaxMP;
                _MPBar.sliderValue = percent;
            }
        }
    }

    public void ShowName(bool show)
    {
        _nameLable.enabled = show;
    }

    public void ShowHP(bool show)
    {
        _HPBar.enabled = show;
        // The Background and Foreground sprites are toggled along with the slider component.
        Transform bkHPBar = _HPBar.transform.FindChild("Background");
        bkHPBar.GetComponent<UISlicedSprite>().enabled = show;
        bkHPBar = _HPBar.transform.FindChild("Foreground");
        bkHPBar.GetComponent<UISlicedSprite>().enabled = show;
    }

    public void ShowMP(bool show)
    {
        _MPBar.enabled = show;
        Transform bkMPBar = _MPBar.transform.FindChild("Background");
        bkMPBar.GetComponent<UISlicedSprite>().enabled = show;
        bkMPBar = _MPBar.transform.FindChild("Foreground");
        bkMPBar.GetComponent<UISlicedSprite>().enabled = show;
    }
    public void ShowPvpBar(bool show)
    {
        _pvpBar.Show(show);
    }
}
