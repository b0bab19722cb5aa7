using Assets.Core.DataManager;
using Assets.GameLogic;
using UnityEngine;
using ScreenOrientation = UnityEngine.ScreenOrientation;

namespace Assets.Core
{
    public class Framework
    {
        public void Initialize()
        {
            // Keeps the screen from dimming during play.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;

            // Landscape rotation is enabled before forcing LandscapeLeft, then every autorotation
            // is turned off so the screen stays locked in that orientation.
            Screen.autorotateToLandscapeLeft = true;
            Screen.autorotateToLandscapeRight = true;
            Screen.orientation = ScreenOrientation.LandscapeLeft;
            Screen.autorotateToLandscapeLeft = false;
            Screen.autorotateToLandscapeRight = false;
            Screen.autorotateToPortrait = false;
            Screen.autorotateToPortraitUpsideDown = false;

            StateManager.Instance.Intialize();
        }

        public void Update()
        {
            // Scenes update before states each frame.
            SceneManager.Instance.Update();
            StateManager.Instance.Update();
        }

        public void Dispose()
        {
            StateManager.Instance.Dispose();
        }
    }
}
