/*
 * Stages the player's party on a rotating display surface: the master player is parented under
 * masterLoc and buddies from the active battle formation are placed under buddyLocs in formation
 * order. Rolling starts walk animations and the surface TweenRotation, and FixedUpdate counts
 * _timeToStop down until StopRolling switches everyone back to stand. _playerAnimations links each
 * occupied locator to the Animation found on its player, and DoStaffAction, AddStaff and
 * RemoveStaff keep it in step. Init must run before the component does anything, because Awake
 * leaves it disabled, and formation change events rebuild the buddy slots at any time.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.BuddyModule;
using Assets.GameLogic.GameModules.BattleFormation;
using Assets.GameLogic.GameModules.Worldmap;
using Assets.GameLogic.GameModules.DungeonModule;
using Assets.Core;
using Assets.Core.Helper;

public class TeamController : MonoBehaviour
{
    public GameObject masterLoc;
    public GameObject[] buddyLocs;
    public float duration;
    public GameObject surface;
    public GameObject surfacePvp;
    public GameObject gizmos;

    /// <summary>
    /// Kept so OnDestroy can unsubscribe the same delegate instance that Awake added.
    /// </summary>
    private FormationChange _formationChangeEvent;
    /// <summary>
    /// Zero means stopped, positive means rolling with that much time left, and negative means the
    /// countdown has run out and StopRolling is due on the next fixed step.
    /// </summary>
    private float _timeToStop = 0f;
    private TweenPosition _tweenCamera;
    /// <summary>
    /// Keyed by locator object, not by player; an entry exists only while a player with an
    /// Animation sits under that locator.
    /// </summary>
    private Dictionary<GameObject, Animation> _playerAnimations = new Dictionary<GameObject, Animation>();

    private void Awake()
    {
        _formationChangeEvent = new FormationChange(OnFormationChanged);
        BattleFormationMgr.Instance.ChangeEvent += _formationChangeEvent;
        // Disabled so FixedUpdate does not tick until Init turns the component on.
        base.enabled = false;
        gizmos.transform.localRotation = Quaternion.Euler(0f, 0f, 9f);
    }

    private void OnDestroy()
    {
        // The manager may already be gone during teardown, so unsubscribing is skipped in that
        // case.
        if (BattleFormationMgr.Instance != null)
        {
            BattleFormationMgr.Instance.ChangeEvent -= _formationChangeEvent;
        }
    }

    private void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime yields the fixed timestep. When a decrement lands
        // below zero, StopRolling runs on the following step rather than on this one.
        if (_timeToStop > 0f)
        {
            _timeToStop -= Time.deltaTime;
        }
        else if (_timeToStop < 0f)
        {
            StopRolling();
        }
    }

    public void Init()
    {
        // Enabling here starts the FixedUpdate countdown loop.
        base.enabled = true;
        // The surface tween is given the same duration that Rolling uses for its timer.
        surface.GetComponent<TweenRotation>().duration = this.duration;
        Player master = CharacterManager.Instance.MasterPlayer();
        if (null == master )
        {
            return;
        }
        // The master is placed before the early camera setup, so an absent master leaves
        // _tweenCamera unset, and ShowTeam relies on it.
        AddStaff(masterLoc, master);
        NavMotionControler nav = master.GetComponent<NavMotionControler>();
        if (null != nav && nav.enabled == true)
        {
            nav.Stop();
        }
        
        RefreshFormation();
        bool isPvp = WorldmapModule.Instance.CurrentMap.PvpScene;
        Transform cameraTrans = base.transform.Find("Camera");
        Vector3 cameraPosition;
        if (null != cameraTrans)
        {
            cameraPosition = cameraTrans.localPosition;
            _tweenCamera = cameraTrans.gameObject.AddComponent<TweenPosition>();
            // The camera tween drops the camera from 5 units above its resting position down to
            // that position over 0.5 s.
            _tweenCamera.from = cameraPosition + new Vector3(0f, 5f, 0f);
            _tweenCamera.to = cameraPosition;
            _tweenCamera.duration = 0.5f;
            _tweenCamera.method = UITweener.Method.EaseIn;
            
            if (isPvp)
            {
                cameraTrans.gameObject.AddComponent<GrayscaleEffect>();
            }
        }
        if (null != surfacePvp)
        {
            surfacePvp.SetActiveRecursively(isPvp);
        }
    }

    public void Terminate()
    {
        RemoveStaff(masterLoc);

        foreach(var loc in buddyLocs)
        {
            RemoveStaff(loc);
        }
    }

    /// <summary>
    /// _timeToStop only returns to zero in StopRolling, so this stays false through the negative
    /// tail of the countdown.
    /// </summary>
    public bool IsStopped()
    {
        return (_timeToStop == 0f);
    }

    /// <summary>
    /// Locators with no registered Animation are skipped, so empty buddy slots are harmless.
    /// </summary>
    public void DoStaffAction(string action)
    {
        if (_playerAnimations.ContainsKey(masterLoc))
        {
            _playerAnimations[masterLoc].CrossFade(action);
        }

        foreach (var loc in buddyLocs)
        {
            if (_playerAnimations.ContainsKey(loc))
            {
                _playerAnimations[loc].CrossFade(action);
            }
        }
    }

    public void Rolling()
    {
        // Animations and the surface tween start only from a stopped state. A call while already
        // rolling just restarts the timer below.
        if (_timeToStop == 0f)
        {
            if(null != masterLoc.animation)
            {
                masterLoc.animation.Play("Staff@walk");
            }

            foreach(var loc in buddyLocs)
            {
                if (null != loc.animation)
                {
                    loc.animation.Play("Staff@walk");
                }
            }
            DoStaffAction("walk");
          
            surface.GetComponent<TweenRotation>().enabled = true;
            if (MainUI.Instance != null)
            {
                MainUI.Instance.ButtonController.FoldButtons(true);
            }
        }
        // For example, with duration 2 the timer is set to 1 while the dungeon is processing an
        // event and to 2 otherwise.
        _timeToStop = DungeonModule.Instance.State.EventProcessing ? duration / 2f : duration;
    }

    public void ShowTeam(bool show)
    {
        // Plays forward to show and in reverse to hide, then resets the tweener.
        _tweenCamera.Play(show);
        _tweenCamera.Reset();
    }

    private void StopRolling()
    {
        _timeToStop = 0f;

        if(null != masterLoc.animation)
        {
            masterLoc.animation.Play("Staff@stand");
        }

        foreach(var loc in buddyLocs)
        {
            if (null != loc.animation)
            {
                loc.animation.Play("Staff@stand");
            }
        }

        DoStaffAction("stand");
        surface.GetComponent<TweenRotation>().enabled = false;
    }


    private void OnFormationChanged(ChangeReason reason)
    {
        RefreshFormation();
    }

    /// <summary>
    /// Only the first child of the locator is inspected. Without a Player on it, nothing is removed
    /// and the animation entry stays.
    /// </summary>
    private void RemoveStaff(GameObject obj)
    {
      
        if(null != obj)
        {
            int count = obj.transform.childCount;
            if(count > 0)
            {
                Transform trans = obj.transform.GetChild(0);
                if (null != trans)
                {
                    Player ply = trans.gameObject.GetComponent<Player>();
                    if (null != ply)
                    {
                        ply.RemoveFromScene();
                        // Returns the player to layer 0, undoing the layer assigned in AddStaff.
                        WelnoRio.SetLayer(ply.gameObject, 0);

                        _playerAnimations.Remove(obj);
                    }
                }
            }
          
        }
    }

    /// <summary>
    /// Reparents the player under the locator at local zero, hides its character bar and moves it
    /// onto this controller's layer. The locator must already be cleared, because Dictionary.Add
    /// throws on a key that already exists.
    /// </summary>
    private void AddStaff(GameObject obj, Player player)
    {
        if (null != obj && null != player)
        {
            player.MoveBackToScene(obj.transform, Vector3.zero);
            player.CharacterBar.ShowBar(false);
            WelnoRio.SetLayer(player.gameObject, this.gameObject.layer);

            Animation anim = player.GetComponentInChildren<Animation>();
            if (null != anim)
            {
                anim.Play();
                _playerAnimations.Add(obj, anim);
            }
        }
    }

    private void RefreshFormation()
    {
        // 先移除已有的buddy
        foreach(var loc in buddyLocs)
        {
            RemoveStaff(loc);
        }

        // Buddies are already cleared by this point, so a null formation leaves every buddy slot
        // empty.
        BattleFormation formation = BattleFormationMgr.Instance.ActiveFormation;
        if (null != formation)
        {
            Player master = CharacterManager.Instance.MasterPlayer();
            if (null == master)
            {
                return;
            }
            uint masterId = master.RoleDynamicInfo.m_dwRoleID;

            BattleFormationCell[] cells = formation.GetCellsByOrder();
            int index = 0;
            BuddyTeam buddies = BuddyManager.Instance.BuddyTeam;
            // Slots are filled in sequence, and the index advances only when a buddy is found. For
            // example, with cell orders 0, 1, 2 and 3 where order 1 is the master, order 2 goes to
            // buddyLocs[0] and order 3 to buddyLocs[1]. More qualifying buddies than locators
            // would index past the array.
            foreach(var cell in cells)
            {
                if (0 == cell.Order)
                {
                    continue;
                }
                if (cell.PlayerRoleID == masterId)
                {
                    continue;
                }
                Player player = buddies.GetBuddyByRoleID(cell.PlayerRoleID);
                if (null != player)
                {
                    AddStaff(buddyLocs[index++], player);
                }
            }
        }
    }
}
