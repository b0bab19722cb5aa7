using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class BattleTests
    {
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
