using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using Microsoft.Xna.Framework.Input;
using VelleVio;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelleVio.Tests
{
    /// <summary>
    /// Runs the real game on one thread of its own, as MonoGame's graphics need, each test with a
    /// new game and its own application-data folder. Update reads the pointer that
    /// Mouse.SetPosition moves and the keys that Frame holds down for one frame.
    /// </summary>
    static class GameHost
    {
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static GameHost()
        {
            new Thread(() => { foreach (Action action in work.GetConsumingEnumerable()) action(); }) { IsBackground = true }.Start();
        }

        public static string Run(Action<Pixellanders> test, string configHome = null)
        {
            configHome ??= Directory.CreateTempSubdirectory("vellevio").FullName;
            Exception error = null;
            using ManualResetEventSlim done = new ManualResetEventSlim();
            work.Add(() =>
            {
                try
                {
                    Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", configHome);
                    using Pixellanders game = new Pixellanders();
                    // One Update a frame, so a key held for one frame is read once however long
                    // the test took between frames.
                    game.IsFixedTimeStep = false;
                    game.RunOneFrame();
                    test(game);
                }
                catch (Exception e)
                {
                    error = e;
                }
                finally
                {
                    done.Set();
                }
            });
            done.Wait();
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
            return configHome;
        }

        public static T Get<T>(this Pixellanders game, string field)
        {
            return (T)Field(field).GetValue(game);
        }

        public static void Set(this Pixellanders game, string field, object value)
        {
            Field(field).SetValue(game, value);
        }

        static FieldInfo Field(string name)
        {
            return typeof(Pixellanders).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
        }

        /// <summary>Runs one frame with the pointer at x, y and the given keys held.</summary>
        public static void Frame(this Pixellanders game, int x, int y, params Keys[] keys)
        {
            List<Keys> held = (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Mouse.SetPosition(x, y);
            held.AddRange(keys);
            try
            {
                game.RunOneFrame();
            }
            finally
            {
                held.Clear();
            }
        }

        public static void Frame(this Pixellanders game, params Keys[] keys)
        {
            game.Frame(700, 40, keys);
        }

        /// <summary>The menu's Start button, and one frame so the tray's hit boxes are drawn.</summary>
        public static void StartGame(this Pixellanders game)
        {
            game.Frame(200, 300);
            game.WhatWasClickedMenu();
            game.Frame();
        }

        /// <summary>Sums the counts of the tray's stacks.</summary>
        public static int TrayCount(this Pixellanders game)
        {
            int[,] tray = game.Get<int[,]>("buildingContainorArray");
            int count = 0;
            for (int i = 0; i < tray.GetLength(0); i++)
            {
                count += tray[i, 1];
            }
            return count;
        }

        /// <summary>Replaces the tray with the given stacks of one building each and redraws it.</summary>
        public static void SetTray(this Pixellanders game, params int[] buildings)
        {
            int[,] tray = new int[20, 2];
            for (int i = 0; i < buildings.Length; i++)
            {
                tray[i, 0] = buildings[i];
                tray[i, 1] = 1;
            }
            game.Set("buildingContainorArray", tray);
            game.Set("containorChanged", true);
            game.Frame();
            game.Frame();
        }

        /// <summary>Clicks the centre of the tray icon in the given slot.</summary>
        public static void PickFromTray(this Pixellanders game, int slot)
        {
            int[,] boxes = game.Get<int[,]>("buildingPositionInContainor");
            game.Frame(boxes[slot, 0] + boxes[slot, 2] / 2, boxes[slot, 1] + boxes[slot, 2] / 2);
            game.WhatWasClicked();
        }

        /// <summary>Fills the whole terrain with one value.</summary>
        public static void SetTerrain(this Pixellanders game, int value)
        {
            int[,] terrain = game.Get<int[,]>("backgroundTextureArray");
            for (int i = 0; i < terrain.GetLength(0); i++)
            {
                for (int j = 0; j < terrain.GetLength(1); j++)
                {
                    terrain[i, j] = value;
                }
            }
        }
    }
}
