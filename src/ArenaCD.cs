/*
 * Shows a countdown on a label until the arena cool time, then shows the localized arena caption.
 * The cool time is read from ArenaManager each time the object is enabled.
 */
using UnityEngine;
using Assets.Core;
using Assets.GameLogic.GameModules.ArenaModule;

public class ArenaCD : MonoBehaviour {

    private float _cdTime;
	public UILabel  Label;

    string LabelText = "mainui_arena";
	
	// Use this for initialization
	 void Start () {
	
	}

    void OnEnable()
    {
        if (Assets.Core.Module<ArenaManager>.Instance != null)
        { 
           // If the manager is missing, _cdTime keeps its previous value, which starts at 0, so
           // the caption shows.
           _cdTime = (float)Assets.Core.Module<ArenaManager>.Instance.coolTime;
        }
    }
	
	// Update is called once per frame
	void Update () {
		if(Label != null)
		{
			float realtimeSinceStartup = Time.realtimeSinceStartup;
			// _cdTime is compared with Time.realtimeSinceStartup, so it is a point on that clock.
			// For example, a cool time of 130 read at 100 seconds shows the string for 30 seconds.
			if( realtimeSinceStartup < _cdTime)
			{
                Label.text = Assets.Core.Helper.WelnoRio.Time2String((int)(_cdTime - realtimeSinceStartup ));
                
			}
			else
			{
                Label.text = Localization.GetString(LabelText);
			}
		}
	}

}
