/*
 * Drives the player's marker as it hops between link nodes in a dungeon, dressing it with a copy
 * of the master character's appearance and a HUD bar. Hop starts a move toward a node, and the
 * motion callbacks tell that node when the move begins and ends and record when it stopped. Update
 * lets the dungeon state operate once the marker has stood still longer than interval and the
 * controller's TargetChecker is set. It also refreshes the summed team HP when the dungeon shows
 * it. A miracle-change subscription made in Awake rebuilds the wing on dress changes and is
 * removed in OnDestroy.
 */
using UnityEngine;

using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.BattleFormation;
using Assets.GameLogic.GameModules.DungeonModule;
using Assets.GameLogic.GameModules.BuddyModule;
using Assets.GameLogic.GameModules.MiracleModule;

[RequireComponent(typeof(MotionControl))]
public class CheckerController : MonoBehaviour
{
    /// <summary>
    /// Movement speed that Hop passes to MotionControl.MoveTo.
    /// </summary>
    public float speed = 1f;
    /// <summary>
    /// Seconds the marker must stand still after a move ends before Update calls the dungeon
    /// state's Operate.
    /// </summary>
    public float interval = 0.5f;
    private MotionControl _motionControl = null;

    private DungeonModule _dungeonModule = null;
    private CharacterBarHUD _barControl = null;
    /// <summary>
    /// Node being moved toward: set by Hop, notified by both motion callbacks, and cleared when the
    /// motion ends.
    /// </summary>
    private LinkNode _nextStep = null;
    /// <summary>
    /// Realtime at which the last move ended; it starts at 0, so the first Operate can happen once
    /// realtime passes interval.
    /// </summary>
    private float _standTime = 0f;
    private float _showHpInterval = 0.5f;
    private Assets.GameLogic.GameModules.MiracleModule.MiracleMgr.MiracleChange _changeHandler = null;
    private float _lastShowHpInterval = 0f;

    void Awake()
    {
        _motionControl = GetComponent<MotionControl>();
        _dungeonModule = Module<DungeonModule>.Instance;

        // The component stays disabled, so Update does not run, until Init enables it.
        enabled = false;
        _changeHandler = new Assets.GameLogic.GameModules.MiracleModule.MiracleMgr.MiracleChange(MiracleChangeHandler);
        Module<MiracleMgr>.Instance.RegisterEvent(_changeHandler);
    }

    void OnDestroy()
    {
        if (_changeHandler != null && Module<MiracleMgr>.Instance != null)
        {
            Module<MiracleMgr>.Instance.UnregisterEvent(_changeHandler);
        }
    }

    void Update()
    {
        if (_dungeonModule != null)
        {
            if (!_motionControl.IsMoving())
            {
                // Example: with interval 0.5 and a move that ended at realtime 10.0, Operate is
                // first called in a frame after 10.5, and again every frame while the marker stays
                // idle and TargetChecker holds.
                if (_dungeonModule.Controller.TargetChecker && Time.realtimeSinceStartup - _standTime > interval)
                {
                    _dungeonModule.State.Operate();
                }
            }

            if (_dungeonModule.ShowPlayerHP)
            {
                if (Time.realtimeSinceStartup - _lastShowHpInterval > _showHpInterval)
                {
                    ShowHp();
                }
            }
        }
    }

    public void Init()
    {
        enabled = true;
        // All appearance and HUD setup runs only when no Appearance child exists yet, so a second
        // Init only re-enables the component. _barControl is assigned only in this branch, and
        // ShowNameHud, ShowPvPHud and ShowHp all use it.
        Transform appearance = transform.Find("Appearance");

        if (appearance == null)
        {
            GameObject masterObj = Module<CharacterManager>.Instance.Master;
            // Modify model
            Transform app = masterObj.transform.Find("Appearance");
            // Clones the master character's Appearance so the marker looks like the player, then
            // hands its animation to MotionControl and starts the stop clip.
            GameObject instance = Instantiate(app.gameObject) as GameObject;
            instance.name = "Appearance";
            _motionControl.actions = instance.animation;
            WelnoRio.DoAction(instance.animation, _motionControl.stop, true, true);
            appearance = instance.transform;
            appearance.parent = this.transform;
            appearance.localPosition = Vector3.zero;
            appearance.localRotation = Quaternion.identity;
            WelnoRio.SetLayer(instance, this.gameObject.layer);
            WelnoRio.UnlitMaterial(instance);

            // Wing renderers under the v_chibang child get the same queue that
            // MiracleChangeHandler applies when it rebuilds the wing.
            Transform wing = WelnoRio.GetChildRecursively(this.gameObject, "v_chibang");
            if (wing != null)
            {
                ChangeMiralceRenderQueue(wing);
            }

            _barControl = GetComponent<CharacterBarHUD>();
            _barControl.Initalize();
            CharacterBarManager manager = _barControl.CharacterBar.GetComponent<CharacterBarManager>();
            _barControl.ShowBar(true);
            _barControl.ShowHP(Module<DungeonModule>.Instance.ShowPlayerHP);
            _barControl.ShowMP(false);
            _barControl.Name = masterObj.GetComponent<Player>().Name;
            ShowNameHud();

			Transform shadow = appearance.Find("Shadow");
			if (shadow != null)
			{
				Renderer shadowRenderer = shadow.GetComponentInChildren<Renderer>();
				// It seems that mouse checker test the depth value in the climbing. 
				// Make sure that this shadow won't pass the depth test.
				shadowRenderer.material.renderQueue = 3105;    
				// Tial to prevent flickering
				Vector3 pos = shadowRenderer.transform.localPosition;
				pos.y += 0.05f;
				shadowRenderer.transform.localPosition = pos;
			}
        }
    }

    public void ShowNameHud()
    {
        _barControl.ShowName(true);
        _barControl.ShowPvpBar(false);
    }

    public void ShowPvPHud(string counterpart)
    {
        // Cancelling first makes repeated calls restart the 3-second timer: a call at t=0 and
        // another at t=2 restore the name HUD at t=5, not at t=3.
        CancelInvoke("ShowNameHud");
        Invoke("ShowNameHud", 3f);
        _barControl.ShowName(false);
        _barControl.CpName = counterpart;
        _barControl.ShowPvpBar(true);
    }

    private void ShowHp()
    {
        Player player = Module<CharacterManager>.Instance.MasterPlayer();
        if (player != null)
        {
            // Totals HP across the master and each active-formation member that BuddyTeam can
            // resolve; IDs it cannot resolve add nothing. Example: master at 80 of 100 plus one
            // buddy at 50 of 50 shows 130 of 150.
            uint maxHp = player.MaxHP();
            uint curHp = player.HP();

            // Team
            BattleFormation formation = Module<BattleFormationMgr>.Instance.ActiveFormation;
            if (formation != null)
            {
                uint[] teamMembers = formation.GetTeamMembers();
                foreach (uint roleID in teamMembers)
                {
                    Player member = Module<BuddyManager>.Instance.BuddyTeam.GetBuddyByRoleID(roleID);
                    if (member != null)
                    {
                        maxHp += member.MaxHP();
                        curHp += member.HP();
                    }
                }
            }

            _barControl.MaxHP = (int)maxHp;
            _barControl.CurHP = (int)curHp;
        }
    }

    /// <summary>
    /// Stores the target node before moving so that OnMotionBegan and OnMotionEnded can notify it.
    /// </summary>
    public void Hop(LinkNode next, bool autoToward)
    {
        _nextStep = next;
        _motionControl.MoveTo(next.gameObject.transform.position, speed, autoToward);
    }

    public bool Standstill()
    {
        // True whenever the move clip is not playing on the actions animation, whatever else is
        // playing.
        return !_motionControl.actions.IsPlaying(_motionControl.move);
    }

    void MiracleChangeHandler(Assets.GameLogic.GameModules.MiracleModule.MiracleChangeReason reason)
    {
        // Only dress-state changes are handled. The old wing children are cleared and a wing for
        // the player's current MiracleWingId is built. The queue is then set again because the new
        // renderers start with their own.
        if (reason == Assets.GameLogic.GameModules.MiracleModule.MiracleChangeReason.DressState)
        {
            Player player = Module<CharacterManager>.Instance.MasterPlayer();
            if (player != null)
            {
                Transform wing = WelnoRio.GetChildRecursively(this.gameObject, "v_chibang");
                if (wing != null)
                {
                    WelnoRio.ClearChildren(wing);
                    Module<CharacterManager>.Instance.CreateMiracleWing(wing, player.MiracleWingId);
                    ChangeMiralceRenderQueue(wing);
                }
            }
        }
    }

    void ChangeMiralceRenderQueue(Transform root)
    {
        // Includes inactive children. In Unity, reading material gives each renderer its own
        // material instance, so the shared asset keeps its queue. Unity draws higher queues later,
        // so these renderers draw after the shadow set to 3105 in Init.
        Renderer[] renderers = root.GetComponentsInChildren<Renderer>(true);
        foreach (Renderer renderer in renderers)
        {
            renderer.material.renderQueue = 3107;
        }
    }

    void OnMotionBegan()
    {
        if (_nextStep != null)
        {
            _nextStep.OnLanding();
        }

        // Team.Rolling runs at the start of every move, whether or not a target node is set.
        _dungeonModule.Team.Rolling();
    }

    void OnMotionEnded(bool reached)
    {
        // Recording the stop time here starts the idle interval that Update waits on before
        // calling Operate.
        _standTime = Time.realtimeSinceStartup;
        if (_nextStep != null)
        {
            _nextStep.OnLanded();
            _nextStep = null;
        }
    }
}
