/*
 * On Start, subscribes OnUIPoped to both the main UI's pop event and the main button controller's
 * finish event. On destroy, it unsubscribes from whichever of the two still exist. Both instances
 * must exist when Start runs.
 */
using UnityEngine;

public class TeachController : MonoBehaviour 
{
    private MainUI.PopedUI _popedUIEvent;
    private MainButtonController.FinishOpenFunction _FinishEvent;

    void Start()
    {
        // The delegates are kept in fields so OnDestroy can remove the same instances.
        _popedUIEvent = new MainUI.PopedUI(OnUIPoped);
        MainUI.Instance.PopedUIEvent += _popedUIEvent;

        _FinishEvent = new MainButtonController.FinishOpenFunction(OnUIPoped);
        MainButtonController.Instance.FinishEvent += _FinishEvent;
    }

    void OnDestroy()
    {
        if (MainUI.Instance != null)
        {
            MainUI.Instance.PopedUIEvent -= _popedUIEvent;
        }
        if (MainButtonController.Instance != null)
        {
            MainButtonController.Instance.FinishEvent -= _FinishEvent;
        }
    }

    public virtual void OnUIPoped(bool poped)
    { 
    
    }
}
