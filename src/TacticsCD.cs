/*
 * Shows the remaining tactics cooldown as a time string, then a localized tactics caption once the
 * cooldown has ended.
 */
using UnityEngine;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.TacticsModule;
public class TacticsCD : MonoBehaviour 
{
    private float _cdTime = 0;
    public  UILabel Label;

	void Start () 
    {
        if (Label == null)
        {
            Label = GetComponent<UILabel>();
        }
	}

    /// <summary>
    /// The cooldown end is read on enable and compared with realtimeSinceStartup, so it is an
    /// absolute time; for example, an end of 130.5 at time 100.2 shows 30 seconds.
    /// </summary>
    void OnEnable()
    {
        if (Module<TacticsModule>.Instance != null)
        {
            _cdTime = Module<TacticsModule>.Instance.TacticsCDTime;
        }
    }
	// Update is called once per frame
	void Update () 
    {
        float time = Time.realtimeSinceStartup;
        if (time < _cdTime)
        {
            Label.text = WelnoRio.Time2String((int)(_cdTime - time));
        }
        else if (TacticsView.Instance == null || !TacticsView.Instance.Opened())
	    {
	        Label.text = Localization.GetString("mainui_tactics");
	    }
	}
}
