/*
 * Controls the tactics star panel. It instantiates the star map prefab for a tactic, shows cost,
 * owned feats, level requirement and the summed effect, and tints the panel by tier. InitialStar
 * is the entry point: CreateStarMap swaps the map prefab only when the tactic ID changes, the
 * map's ResetMap lays out nodes and sets CurrentStarNode, and RefreshInfo fills the labels.
 * StarMap and StarNode reach this object through TacticsView.Instance.StarManager to set
 * CurrentStarNode and to place EffectLabel next to the current node.
 */
using UnityEngine;
using Assets.Core;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.TacticsModule;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.TeachingModule;
public class StarManager : MonoBehaviour
{
    /// <summary>
    /// Indexed by tactic ID minus one in CreateStarMap, so the 12 slots created here cover IDs 1 to
    /// 12.
    /// </summary>
    public GameObject[] Prefabs = new GameObject[12];
    public UILabel MasterLevel;
    public UILabel Cost;
    public UILabel Have;
    public Tactics CurrentTactics;
    public StarMap CurrentStarMap;
    public StarNode CurrentStarNode;
    private GameObject _currentObject;
    /// <summary>
    /// True when the last CreateStarMap call kept the existing map because the tactic ID was
    /// unchanged.
    /// </summary>
    private bool _isSame = true;
    public UISlicedSprite Bg;
    public UISprite TitleBg;
    public UILabel Name;
    public UILabel AllEffectLabel;
    public UILabel EffectLabel;
    /// <summary>
    /// Tier last seen by RefreshInfo, computed as Level / 10; compared on each refresh to detect a
    /// tier change.
    /// </summary>
    private int _quality = 0;
    public int CurrentStarNodeIndex = 0;
    /// <summary>
    /// Horizontal scale of EffectLabel, cached in Awake; ResetLabel uses it to turn relativeSize
    /// into local units and as the vertical offset.
    /// </summary>
    private float _sizeX = 0;
    void Awake()
    {
        _sizeX = EffectLabel.transform.localScale.x;
    }

    public void InitialStar(Tactics tactics)
    {
        // Must run before CurrentTactics is replaced, because CreateStarMap compares the previous
        // CurrentTactics with the new one.
        CreateStarMap(tactics);
        CurrentTactics = tactics;
        // _currentObject is the map created by this call or kept from an earlier one.
        CurrentStarMap = _currentObject.GetComponent<StarMap>();
        CurrentStarMap.ResetMap((int)CurrentTactics.Level);
        RefreshInfo();

        TeachingManager teaching = Module<TeachingManager>.Instance;        
        // During the tactics tutorial with view type TypeA, the prompt points at the child named
        // node1.
        if (teaching.Prompt == PromptType._tactics && TacticsView.Instance.tacticsType == TacticsModule.TacticsType.TypeA)
        {            
            GameObject obj = WelnoRio.GetChildRecursively(TacticsView.Instance.gameObject, "node1").gameObject;
            Assets.Core.Module<TeachingManager>.Instance.showHorizonPrompt(obj, 120, showMode._right, 0);
            teaching.setHorizonText(Localization.GetString("teach_tactics_node"));
        }

    }

    public void RefreshInfo()
    {
        // Description is a format string whose placeholder receives the total effect from
        // GetTacticsEffect.
        AllEffectLabel.text = string.Format(CurrentTactics.Description, GetTacticsEffect(CurrentTactics));
        if (Module<TacticsModule>.Instance.JudgeLevel(CurrentTactics.ID))
        {
            MasterLevel.text = string.Format(Localization.instance.Get("tactics_levelRequair"), CurrentTactics.UpdateLevel);
        }
        else
        {
            // The NGUI colour markup [FF0000] shows an unmet level requirement in red; the feat
            // cost below follows the same pattern.
            MasterLevel.text = "[FF0000]" + string.Format(Localization.instance.Get("tactics_levelRequair"), CurrentTactics.UpdateLevel);
        }

        if (Module<TacticsModule>.Instance.JudgeFeats(CurrentTactics.ID))
        {
            Cost.text = WelnoRio.ShortenNumberString(CurrentTactics.Feats) + Localization.GetString("tips_feats");
        }
        else
        {
            Cost.text = "[FF0000]" + WelnoRio.ShortenNumberString(CurrentTactics.Feats) + Localization.GetString("tips_feats");
        }
        Have.text = WelnoRio.ShortenNumberString(Module<TacticsModule>.Instance.CurrentFeats) + Localization.GetString("tips_feats");


        // Every ten levels form one tier: level 23 gives tier 2, which ChangeQuality maps to
        // tactics_level3.
        int quality = (int)CurrentTactics.Level / 10;
        if (_quality != quality)
        {
            _quality = quality;
            // The view is reinitialised on a tier change only when the same tactic's map was kept,
            // so switching to another tactic with a different tier does not trigger it.
            if (_isSame == true)
            {
                OpenNewTactics();
            }
        }
        ChangeQuality(quality);

        TitleBg.spriteName = Module<TacticsModule>.Instance.AllTacticsData[CurrentTactics.ID].titleIcon;
    }

    public void OpenNewTactics()
    {
        if (TacticsView.Instance != null)
        {
            TacticsView.Instance.InitialData();
        }
    }

    /// <summary>
    /// Sets the background colour and tier name for tiers 0 to 9, with tier n using
    /// tactics_level(n+1); any other tier leaves both unchanged.
    /// </summary>
    void ChangeQuality(int quality)
    {
        switch (quality)
        {
            case 0:
                Bg.color = new Color(0.2509804f, 0.2509804f, 0.2509804f);
                Name.text = Localization.GetString("tactics_level1");
                break;
            case 1:
                Bg.color = new Color(0.6509804f, 0.6509804f, 0.6509804f);
                Name.text = Localization.GetString("tactics_level2");
                break;
            case 2:
                Bg.color = new Color(0.78039217f, 0.78039217f, 0.78039217f);
                Name.text = Localization.GetString("tactics_level3");
                break;
            case 3:
                Bg.color = new Color(0.59607846f, 0.9843137f, 0.59607846f);
                Name.text = Localization.GetString("tactics_level4");
                break;
            case 4:
                Bg.color = new Color(0.6039216f, 0.8039216f, 0.19607843f);
                Name.text = Localization.GetString("tactics_level5");
                break;
            case 5:
                Bg.color = new Color(0.56078434f, 0.7372549f, 0.56078434f);
                Name.text = Localization.GetString("tactics_level6");
                break;
            case 6:
                Bg.color = new Color(0.5921569f, 1f, 1f);
                Name.text = Localization.GetString("tactics_level7");
                break;
            case 7:
                Bg.color = new Color(0.6784314f, 0.84705883f, 0.9019608f);
                Name.text = Localization.GetString("tactics_level8");
                break;
            case 8:
                Bg.color = new Color(0.68235296f, 0.93333334f, 0.93333334f);
                Name.text = Localization.GetString("tactics_level9");
                break;
            case 9:
                Bg.color = new Color(1f, 0.84313726f, 0f);
                Name.text = Localization.GetString("tactics_level10");
                break;
            default:
                break;
        }
    }

    public void ResetLabel(Transform transform)
    {
        // Shows the effect of a single level in green beside the node passed in, which is the
        // state 2 node from StarNode.Reset.
        EffectLabel.text = WelnoRio.ColorConvertCSS(Color.green) + string.Format(CurrentTactics.Description, GetTacticsOnceEffect(CurrentTactics));
        // Centres the label on the node horizontally by subtracting half its width (relativeSize.x
        // times the cached scale) from the node x, and places it _sizeX below the node at z -150.
        EffectLabel.transform.localPosition = new Vector3(transform.localPosition.x - EffectLabel.relativeSize.x * _sizeX / 2, transform.localPosition.y - _sizeX, -150);
    }

    /// <summary>
    /// Formats the total effect Effect * Level, returning "0" when that product is 0. Names
    /// containing the localized level text show the level itself. The crit name shows half a
    /// percent per level, so level 6 gives 3%. IDs 19, 22, 13 and 21 show a tenth of the product,
    /// so Effect 50 at level 4 gives 20. Other tactics show the full product, truncated to uint
    /// before shortening.
    /// </summary>
    string GetTacticsEffect(Tactics tactics)
    {
        string str = "0";

        if (tactics.Effect * tactics.Level != 0)
        {
            if (tactics.Name.Contains(Localization.GetString("level")))
            {
                str = tactics.Level.ToString();
            }
            else if (tactics.Name.Equals(Localization.GetString("role_criHitValueLv")))
            {
                str = ((float)tactics.Level * 0.5f).ToString() + "%";
            }
            else if (tactics.ID == 19)
            {
                str = WelnoRio.ShortenNumberString((uint)(tactics.Effect * tactics.Level * 0.1f));
            }
            else if (tactics.ID == 22)
            {
                str = WelnoRio.ShortenNumberString((uint)(tactics.Effect * tactics.Level * 0.1f));
            }
            else if (tactics.ID == 13)
            {
                str = WelnoRio.ShortenNumberString((uint)(tactics.Effect * tactics.Level * 0.1f));
            }
            else if (tactics.ID == 21)
            {
                str = WelnoRio.ShortenNumberString((uint)(tactics.Effect * tactics.Level * 0.1f));
            }
            else
            {
                str = WelnoRio.ShortenNumberString((uint)(tactics.Effect * tactics.Level));
            }
            
        }
        return str;
    }

    /// <summary>
    /// Same rules as GetTacticsEffect applied to one level: "1", "0.5%", Effect * 0.1 for the four
    /// IDs, or Effect itself, and "0" when Effect is 0.
    /// </summary>
    string GetTacticsOnceEffect(Tactics tactics)
    {
        string str = "0";

        if (tactics.Effect != 0)
        {
            if (tactics.Name.Contains(Localization.GetString("level")))
            {
                str = "1";
            }
            else if (tactics.Name.Equals(Localization.GetString("role_criHitValueLv")))
            {
                str = "0.5" + "%";
            }

            else if (tactics.ID == 19)
            {
                str = WelnoRio.ShortenNumberString((uint)(tactics.Effect * 0.1f));
            }
            else if (tactics.ID == 22)
            {
                str = WelnoRio.ShortenNumberString((uint)(tactics.Effect * 0.1f));
            }
            else if (tactics.ID == 13)
            {
                str = WelnoRio.ShortenNumberString((uint)(tactics.Effect * 0.1f));
            }
            else if (tactics.ID == 21)
            {
                str = WelnoRio.ShortenNumberString((uint)(tactics.Effect * 0.1f));
            }
            else
            {
                str = WelnoRio.ShortenNumberString((uint)(tactics.Effect));
            }

        }
        return str;
    }

    public void CreateStarMap(Tactics tactics)
    {
        // A new map is created when there is no current tactic or the ID differs, and the old map
        // is destroyed first; otherwise the existing map is kept and _isSame is set.
        if (CurrentTactics == null || CurrentTactics.ID != tactics.ID)
        {
            _isSame = false;
            if (_currentObject != null)
            {
                GameObject obj = _currentObject;
                DestroyImmediate(obj);
            }

            _currentObject = NGUITools.AddChild(gameObject, Prefabs[tactics.ID - 1]);
        }
        else
        {
            _isSame = true;
        }
    }
}
