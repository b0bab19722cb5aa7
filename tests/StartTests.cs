using System;
using System.Linq;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        // Job 1: the boot scene starts the state machine; PreloadState fetches curver.php and the
        // version list from the stand-in server, and hands on to GameBaseState, which opens the login
        // screen with the server list from dir.json.
        [Fact]
        public void PreloadFetchesVersionsAndOpensLogin()
        {
            using (var game = new GameSession())
            {
                game.WaitFor("GUI/LoginUI", "Stand-in");
                var paths = game.Server.HttpRequests;
                Assert.Contains(paths, p => p.Contains("curver.php"));
                Assert.Contains(paths, p => p.Contains("serverver.json"));
                Assert.Contains(paths, p => p.Contains("dir.json"));
            }
        }
    }
}
