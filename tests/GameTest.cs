using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ELNOVO.Global;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // Plays the game as the example does, in this process: the engine's output is kept in Output.
    public abstract class GameTest : IDisposable
    {
        /// <summary>
        /// Engine.Output and GLOBAL are static, which is why parallel runs are turned off for the
        /// assembly.
        /// </summary>
        protected readonly List<string> Output = new List<string>();
        /// <summary>
        /// Each test gets its own save file, named by a fresh Guid, so no test sees another's
        /// progress. Dispose deletes it.
        /// </summary>
        private readonly string prefs = Path.Combine(Path.GetTempPath(), "solitaire-test-" + Guid.NewGuid() + ".txt");

        protected GameTest()
        {
            Engine.Output = Output.Add;
        }

        public void Dispose()
        {
            // Puts the engine's output back on the console once this test's list is done with.
            Engine.Output = Console.WriteLine;
            File.Delete(prefs);
        }

        // A start of the program on this test's save: FirstScene, then the lobby. What a new process
        // would have fresh, and the save does not hold, is set back first.
        protected void Start()
        {
            GLOBAL.bPopupShow = false;
            GLOBAL.bTouch = true;
            GLOBAL.IsDaily = false;
            GLOBAL.iSelectLevel = 0;
            GLOBAL.gameType = DEFINE.GAMETYPE.KLONDIKE;
            GLOBAL.CurrentSceneIdx = DEFINE.SCENE.FIRST;
            Contains.IsReadyShowAds = false;
            Host.Start(prefs);
            // Half a second of frames runs before Output is cleared, so a test's asserts see only
            // what its own steps print.
            Host.Wait(0.5f);
            Output.Clear();
        }

        protected void Run(params string[] commands)
        {
            foreach (string command in commands)
            {
                Host.Run(command);
            }
        }

        // The n-th active component of that type, as a tap finds it.
        protected T Find<T>(int n = 0) where T : Component
        {
            // Null when fewer than n+1 components match.
            return Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).Where(c => c != null).ElementAtOrDefault(n);
        }

        // A serialized field of a component, private ones too.
        protected static T Field<T>(object owner, string name)
        {
            // A wrong name throws, because GetField then gives null.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(owner);
        }

        protected bool Printed(string line)
        {
            return Output.Contains(line);
        }
    }
}
