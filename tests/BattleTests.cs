using System;
using System.Collections.Generic;
using System.Linq;
using StandInServer;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>Battle and the uScript graphs that play its moves.</summary>
    public class BattleTests
    {
        const string Fight = "GUI/MainUI/FightUI";

        // A role created at the create-role screen starts as the temporary role (LIFEATT_IS_TEMP_ROLE): the
        // world map's answer sends it into its first battle (group 1002) behind the cut-scene, which the player skips; the
        // rounds play through the attack graphs to the win page (no skip button for a temporary role). OK warps to the
        // main city, on the way the server ends the temporary role (12015) and sends the role anew.
        [Fact]
        public void NewRoleWinsFirstBattle()
        {
            using (var game = new GameSession())
            {
                game.Server.WithWorld(w => w.GetOrCreateAccount("tyro@mail.test").Password = "secret1");
                game.SignIn("tyro@mail.test");
                game.WaitFor("GUI/CreateRoleUI/SelectRoleUI", "Random");
                game.Run("click GUI/CreateRoleUI/Ocupation1");
                game.Run("type GUI/CreateRoleUI/NameInput Tyro");
                game.Run("click GUI/CreateRoleUI/SelectRoleUI/Create");
                game.WaitFor("GUI/CG", "Skip");
                game.Run("click GUI/CG/CGScene/skipBtn");
                game.WaitFor(Fight, "Rebel Vanguard (Lv. 1)");
                string won = game.WaitFor(Fight + "/BattleResult/WinContent", "icn_money");
                Assert.Contains("\"20\"", won);
                Assert.DoesNotContain("resultBtn", won);
                Assert.Equal(3, CountOf(game.Log, "Attack is over"));   // the role, the monster, the role again
                game.Run("click " + Fight + "/BattleResult/WinContent/btn_OK");
                game.WaitFor("MainCity/Logic/NPCs", "Airship");
                game.WaitFor("GUI/MainUI/MasterInfo/Coin", "1020");
                Role role = game.Server.WithWorld(w => w.FindRole(w.Accounts["tyro@mail.test"]));
                Assert.Equal(0u, role.Attr[World.AttrIsTempRole]);
                Assert.Contains(game.Server.Sent, r => r.Cmd == Ids.DelTmpRole);
            }
        }

        // A new role meets a foe too strong for it at the Old Road (the Bandit Chief, level 5): the defeat shows the loss
        // advice of the result's FailPromptData row; an advice opens its growth screen.
        [Fact]
        public void DefeatShowsAdvice()
        {
            using (var game = new GameSession())
            {
                QuestsTests.EnterCity(game);
                DungeonTests.EnterDungeon(game);
                game.Run("drag CheckerMap0002/Link/Node/Node1 CheckerMap0002/Link/Node/Node2");
                string advice = game.WaitFor(Fight + "/BattleResult/LoseContent/_promptList", "Better equipment");
                Assert.Contains("Forge your equipment", advice);
                Assert.DoesNotContain("Training", advice);
                game.Run("click " + Fight + "/BattleResult/LoseContent/_promptList/FailPrompt(Clone)");
                game.Run("wait 1");
                Assert.DoesNotContain("LoseContent", game.Run("show " + Fight));
                game.WaitFor("GUI/MainUI/ItemBagUI", "BagPages");
            }
        }

        // The tower's floor 1 is won; floor 2's Tower Warden (level 5) is too strong for a new role.
        // Its fight opens without the last fight's win page (the result pages sit in BattleResult, hidden as a fight
        // opens), the loss leads to the tower's revive panel, and a revival (15105) brings the role back on its floor.
        [Fact]
        public void TowerLossAndRevive()
        {
            const string Babel = "GUI/MainUI/BabelUI";
            using (var game = new GameSession())
            {
                Role role = QuestsTests.EnterCity(game);
                game.Run("click GUI/MainUI/btn_activity");
                game.WaitFor("GUI/MainUI/Activity/ActList", "Tower of Babel");
                game.Run("click GUI/MainUI/Activity/ActList/ActItem(Clone)");
                game.WaitFor(Babel + "/NameLabel", "Floor 1");
                game.Run("click " + Babel + "/FightBtn");
                game.WaitFor(Fight, "Tower Guard (Lv. 1)");
                game.WaitFor(Fight + "/BattleResult/WinContent", "btn_OK");
                game.Run("click " + Fight + "/BattleResult/WinContent/btn_OK");
                game.WaitFor(Babel + "/NameLabel", "Floor 2");
                game.Run("click " + Babel + "/FightBtn");
                Assert.DoesNotContain("btn_OK", game.WaitFor(Fight, "Tower Warden (Lv. 5)"));
                game.WaitFor(Fight + "/BattleResult/LoseContent", "Better equipment");
                game.Run("click " + Fight + "/BattleResult/LoseContent/btn_OK");
                game.WaitFor(Babel + "/RevivePanelObj", "You fell on floor 2. Revive?");
                game.Run("click " + Babel + "/RevivePanelObj/ReviveBtn");
                Assert.True(game.Server.WaitForCommand(15105, TimeSpan.FromSeconds(5)));
                for (int i = 0; i < 20 && game.Run("show " + Babel).Contains("Heart3"); i++) game.Run("wait 0.5");
                Assert.DoesNotContain("Heart3", game.WaitFor(Babel, "Heart2"));   // two revivals left
                Assert.False(game.Server.WithWorld(w => role.TowerDead));
            }
        }

        // The city's handbook button (WarpCity) hides in a fight begun from the city, its "Handbook" caption with it.
        [Fact]
        public void HandbookButtonHidesInFight()
        {
            using (var game = new GameSession())
            {
                QuestsTests.EnterCity(game);
                game.WaitFor("GUI/MainUI/WarpCity", "\"Handbook\"");
                game.Run("click GUI/MainUI/btn_activity");
                game.WaitFor("GUI/MainUI/Activity/ActList", "Tower of Babel");
                game.Run("click GUI/MainUI/Activity/ActList/ActItem(Clone)");
                game.WaitFor("GUI/MainUI/BabelUI/NameLabel", "Floor 1");
                game.Run("click GUI/MainUI/BabelUI/FightBtn");
                game.WaitFor(Fight, "Tower Guard (Lv. 1)");
                Assert.DoesNotContain("Handbook", game.Run("show GUI/MainUI/WarpCity"));
            }
        }

        // A normal role's arena challenge is fought out (13025-13027) and FightView shows the skip button,
        // which a temporary role never gets; skip, paid in crystals as the game asks, ends it at once at the result, and
        // the HUD shows the crystal gone.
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
                game.WaitFor(Fight + "/BattleResult/WinContent", "btn_OK");
                game.WaitFor("GUI/MainUI/MasterInfo/Money", "\"9\"");   // the crystal pushed to the HUD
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
        /// An attack graph added to a fighter by name and given its skill's parameters by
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
