using System;
using System.Linq;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        // Job 1: the boot scene starts the state machine; PreloadState fetches curver.php and the
        // version list from the stand-in server and shows its progress on the preload screen.
        [Fact]
        public void PreloadFetchesVersionsAndGoesOn()
        {
            using (var game = new GameSession())
            {
                game.Run("wait 3");
                var paths = game.Server.HttpRequests;
                Assert.Contains(paths, p => p.Contains("curver.php"));
                Assert.Contains(paths, p => p.Contains("serverver.json"));
            }
        }
    }
}
