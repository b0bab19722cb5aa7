using System;
using System.Collections.Generic;
using System.Linq;
using StandInServer;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>Battle (issue 15) and the uScript graphs that play its moves (issue 4).</summary>
    public class BattleTests
    {
        const string Fight = "GUI/MainUI/FightUI";

        /// <summary>
        /// A temporary role (LIFEATT_IS_TEMP_ROLE = 1, the new player's first role) signs in and enters the game: the
        /// world map's answer sends it into its first battle (group 1002) behind the cut-scene, which the player skips.
        /// </summary>
        static void EnterFirstBattle(GameSession game, uint hpMax)
        {
            game.Server.WithWorld(w =>
            {
                Account a = w.GetOrCreateAccount("tyro@mail.test");
                a.Password = "secret1";
                Role r = w.CreateRole(a, 2, "Tyro");
                r.Attr[World.AttrIsTempRole] = 1;
                r.Attr[World.AttrHp] = r.Attr[World.AttrHpMax] = hpMax;
                return r;
            });
            game.SignIn("tyro@mail.test");
            game.WaitFor("GUI/CG", "Skip");
            game.Run("click GUI/CG/CGScene/skipBtn");
            game.WaitFor(Fight, "Rebel Vanguard (Lv. 1)");
        }

        // Job 41: the first battle plays its rounds through the attack graphs to the win page; OK leaves the battle.
        [Fact]
        public void TempRoleWinsFirstBattle()
        {
            using (var game = new GameSession())
            {
                EnterFirstBattle(game, 100);
                Assert.True(game.Server.WaitForCommand(13600, TimeSpan.FromSeconds(5)));
                string won = game.WaitFor(Fight + "/WinContent", "icn_money");
                Assert.Contains("[icn_money]", won);
                Assert.Contains("\"20\"", won);
                Assert.Equal(3, CountOf(game.Log, "Attack is over"));   // the role, the monster, the role again
                game.Run("click " + Fight + "/WinContent/btn_OK");
                game.Run("wait 1");
                Assert.DoesNotContain("WinContent", game.Run("show " + Fight));
                game.WaitFor("GUI/MainUI/MasterInfo/Coin", "1020");
            }
        }

        // A defeat shows the loss advice of the result's FailPromptData row; an advice opens its growth screen.
        [Fact]
        public void DefeatShowsAdvice()
        {
            using (var game = new GameSession())
            {
                EnterFirstBattle(game, 5);
                string advice = game.WaitFor(Fight + "/_promptList", "Better equipment");
                Assert.Contains("Forge your equipment", advice);
                Assert.DoesNotContain("Training", advice);
                game.Run("click " + Fight + "/_promptList/FailPrompt(Clone)");
                game.Run("wait 1");
                Assert.DoesNotContain("LoseContent", game.Run("show " + Fight));
                game.WaitFor("GUI/MainUI/ItemBagUI", "BagPages");
            }
        }

        // Issue 15: a normal role's arena challenge is fought out (13025-13027) and FightView shows the skip button,
        // which a temporary role never gets; skip, paid in crystals as the game asks, ends it at once at the result.
        [Fact]
        public void ArenaFightSkipEndsAtOnce()
        {
            using (var game = new GameSession())
            {
                const string UI = "GUI/MainUI/";
                Role bob = game.Server.WithWorld(w =>
                {
                    w.CreateRole(w.GetOrCreateAccount("cid@mail.test"), 2, "Cidney").Attr[World.AttrHpMax] = 2000;
                    Account a = w.GetOrCreateAccount("bob@mail.test");
                    a.Password = "secret1";
                    Role r = w.CreateRole(a, 2, "Bobby");
                    r.Level = 5;
                    r.Gold = 10;
                    r.Attr[World.AttrHp] = r.Attr[World.AttrHpMax] = 2000;
                    return r;
                });
                game.SignIn("bob@mail.test");
                game.WaitFor(UI + "MasterInfo", "Lv. 5");
                game.Run("click " + UI + "btn_arena");
                game.WaitFor(UI + "ArenaUI/topListObj", "Cidney");
                game.Run("click " + UI + "ArenaUI/topListObj/HeroInfoPrefab(Clone)");
                game.WaitFor(Fight, "Cidney (Lv. 1)");
                game.WaitFor(Fight, "resultBtn");
                Assert.DoesNotContain("WinContent", game.Run("show " + Fight));
                game.Run("click " + Fight + "/resultBtn");
                game.WaitFor("UIMsgCenter", "Spend 1 crystal to end the battle now?");
                game.Run("click UIMsgCenter/MessageBox/BtnYes");
                game.WaitFor(Fight + "/WinContent", "btn_OK");
                Assert.Contains("Battle result shown.", game.Log);
                Assert.True(CountOf(game.Log, "Attack is over") < 10, "the rounds were not played to their end");
                Assert.Equal(9u, game.Server.WithWorld(w => bob.Gold));
            }
        }

        static int CountOf(string text, string what)
        {
            int n = 0;
            for (int i = text.IndexOf(what); i >= 0; i = text.IndexOf(what, i + 1)) n++;
            return n;
        }

        /// <summary>Hears the custom events a graph sends to its owner, as FightEventHandler does.</summary>
        class EventLog : MonoBehaviour
        {
            public readonly List<string> Names = new List<string>();
            void CustomEvent(uScriptCustomEvent.CustomEventData data) { Names.Add(data.EventName); }
        }

        /// <summary>
        /// Issue 4: an attack graph added to a fighter by name and given its skill's parameters by
        /// property name (as RoundManager.InitAttacker does) runs on frames to its end event: it dashes,
        /// attacks, steps back and sends its events in order. The only test here that drives the
        /// engine in the test process (no Player: the graph needs no login).
        /// </summary>
        [Fact]
        public void AttackGraphRunsToItsEndEvent()
        {
            GameObject attacker = Host.CreatePlaceholder("Attacker");
            GameObject defender = Host.CreatePlaceholder("Defender");
            defender.transform.position = new Vector3(6f, 0f, 0f);
            EventLog log = attacker.AddComponent<EventLog>();

            System.Reflection.Assembly.Load("Assembly-CSharp");   // the Player has it loaded when a fight starts
            Component graph = attacker.AddComponent("shortattack_Component");
            foreach (var p in new (string, object)[] { ("Defender", defender), ("Target", defender), ("actionName", "attack01"), ("offset", new Vector3(-1f, 0f, 0f)), ("factor", 1.382f) })
                graph.GetType().GetProperty(p.Item1).SetValue(graph, p.Item2, null);

            for (int frame = 0; frame < 30 * 20 && !log.Names.Contains("OnAttackOver"); frame++)
                Host.Frame(1f / 30f);

            Assert.Equal(new[] { "onEndAngry", "onStartPlayAttack", "onEndPlayAttack", "OnAttackOver" }, log.Names.ToArray());
            Assert.True(Vector3.Distance(attacker.transform.position, Vector3.zero) < 0.5f, "the attacker is back where it started");
        }
    }
}
