/*
 * Shows or removes a flashing highlight effect on the activity board button, following the
 * manager's IsFlash flag. Awake publishes this component through the static Instance and OnDestroy
 * clears it, so other code can call ResetBtn while the button exists; enabling and starting also
 * re-check the flag.
 */
using Assets.Core;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.ActivityBoardModule;
using Assets.GameLogic.GameModules.CharacterModule;
using UnityEngine;

public class ActivityBoardBtn : MonoBehaviour
{
    public static ActivityBoardBtn Instance;
    private bool _isFlash;
    private GameObject goHighlight;
    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        Instance = null;
    }

    // Use this for initialization
    void Start()
    {
        ResetBtn();
    }
    void OnEnable()
    {
        ResetBtn();
    }

    public void ResetBtn()
    {
        if (Module<ActivityBoardManager>.Instance != null)
        {
            // When the manager is absent, the previous flag value is kept.
            _isFlash = Module<ActivityBoardManager>.Instance.IsFlash;
        }
        
        if (_isFlash)
        {
            // The effect is created only once, so repeated calls while flashing reuse the same
            // child.
            if (goHighlight == null)
            {
                goHighlight = NGUITools.AddChild(gameObject, ResourceMgr.Load("Prefabs/Effect/UI/huodong") as GameObject);
                goHighlight.transform.localPosition = new Vector3(goHighlight.transform.localPosition.x, goHighlight.transform.localPosition.y, -2);
            }
        }
        else
        {
            Destroy(goHighlight);
            // Clearing the field makes the next flashing state create a fresh effect.
            goHighlight = null;
        }
    }
}
