/*
 * Spins the Rotate transform about z at 72 degrees per second while Enable is true, which is a
 * full turn every five seconds. The angle is wrapped back below 360 so the float stays small.
 */
using UnityEngine;
using Assets.Core;
using Assets.GameLogic.Data;
using CProto;
using Assets.GameLogic.GameModules;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.BuddyModule;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.ChatModule;
using Assets.GameLogic.GameModules.ArmyRankModule;
using Assets.GameLogic.GameModules.Worldmap;
using Assets.GameLogic.GameModules.TeachingModule;

public class RankExamingIcon : MonoBehaviour
{
    public bool Enable { get; set; }
    public UISprite Light;
    public Transform Rotate;
    public float MaxTime;
	
    float _rotate;
    float _flashTime;
	// Update is called once per frame
	void Update () 
    {
        if (Enable)
        {
            _rotate += Time.deltaTime*72;
            if (_rotate > 360)
            {
                _rotate = _rotate - 360;
            }
            // The angle is negated, so the icon turns the opposite way from a positive z rotation.
            Rotate.localRotation = Quaternion.Euler(0,0,-_rotate);

            _flashTime += Time.deltaTime;
            if (_flashTime > MaxTime)
            {
                _flashTime = 0;
            }
            
        }
	}
}
