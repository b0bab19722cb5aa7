using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        // The boot scene starts the state machine; PreloadState fetches curver.php and the
        // version list from the stand-in server, downloads the bundle the list has and src/Resources/ver.txt lacks,
        // and hands on to GameBaseState, which opens the login screen with the server list from dir.json. The next
        // start on that device finds the bundle kept and downloads nothing.
        [Fact]
        public void PreloadFetchesVersionsAndOpensLogin()
        {
            string device = Path.Combine(Path.GetTempPath(), "game-device-" + Guid.NewGuid().ToString("N"));
            try
            {
                using (var game = new GameSession(device))
                {
                    game.WaitFor("GUI/LoginUI", "Stand-in");
                    var paths = game.Server.HttpRequests;
                    Assert.Contains(paths, p => p.Contains("curver.php"));
                    Assert.Contains(paths, p => p.Contains("serverver.json"));
                    Assert.Contains(paths, p => p.Contains("dir.json"));
                    Assert.Contains(paths, p => p.EndsWith("/update1.unity3d"));
                    Assert.Contains("ResourceMgr DownFromNet:update1.unity3d", game.Log);
                }
                using (var game = new GameSession(device))
                {
                    game.WaitFor("GUI/LoginUI", "Stand-in");
                    Assert.Contains(game.Server.HttpRequests, p => p.Contains("serverver.json"));
                    Assert.DoesNotContain(game.Server.HttpRequests, p => p.Contains("update1.unity3d"));
                }
            }
            finally { Directory.Delete(device, true); }
        }
    }
}
