using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using EvolutionFightingForSurvival;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GameTests
{
    /// <summary>
    /// Runs the real Game1 in this process, one frame at a time, with keys fed through the list
    /// that MonoGame's Keyboard.GetState reads.
    /// </summary>
    public sealed class GameHarness : IDisposable
    {
        static readonly MethodInfo setKeys = typeof(Keyboard).GetMethod("SetKeys", BindingFlags.Static | BindingFlags.NonPublic);

        static readonly MethodInfo openSound = typeof(SoundEffect).Assembly
            .GetType("Microsoft.Xna.Framework.Audio.OpenALSoundController").GetMethod("EnsureInitialized", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);

        public readonly Game1 Game;

        public GameHarness()
        {
            // Game.Dispose shuts OpenAL down; the next game in this process opens it again.
            openSound.Invoke(null, null);
            Game = new Game1();
            Hold();
            Game.RunOneFrame();
        }

        public StartScreen Start => Game.Components.OfType<StartScreen>().First();
        public Run World => Game.Components.OfType<Run>().First();
        public BugManager Bugs => World.bugs;

        /// <summary>Holds exactly these keys down until the next call.</summary>
        public void Hold(params Keys[] keys) => setKeys.Invoke(null, new object[] { keys.ToList() });

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++)
                Game.RunOneFrame();
        }

        /// <summary>Presses and releases each key in turn, as a player taps it.</summary>
        public void Press(params Keys[] keys)
        {
            foreach (Keys key in keys)
            {
                Hold(key);
                Frames(2);
                Hold();
                Frames(2);
            }
        }

        /// <summary>From the start screen's menu, New Game: the world is built and the design screen opens.</summary>
        public void NewGame()
        {
            Press(Keys.Enter);
            Frames(3);
        }

        /// <summary>New Game, then Y on the design screen, then the grace time runs out.</summary>
        public void Play()
        {
            NewGame();
            Press(Keys.Y);
            Frames(200);
        }

        public bool Exiting => (int)Private(Private(Game, "Platform"), "_isExiting") > 0;

        public static object Private(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        public static void SetPrivate(object owner, string name, object value)
        {
            owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(owner, value);
        }

        public void Dispose()
        {
            Hold();
            Game.Dispose();
        }
    }
}
