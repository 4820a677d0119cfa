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

        /// <summary>From the menu's first row, Enter on Settings.</summary>
        public void OpenSettings()
        {
            Press(Keys.Up, Keys.Enter);
        }

        /// <summary>Down to Save &amp; Exit, Enter, then Down to New Game.</summary>
        public void LeaveSettings()
        {
            while (Start.gameSettingHighlighted != StartScreen.GameSettingOptions.exitGameSettings)
                Press(Keys.Down);
            Press(Keys.Enter, Keys.Down);
        }

        /// <summary>
        /// Sets food to 0, so the game removes these creatures. One that eats in the same frame
        /// keeps living, so this repeats until the condition holds.
        /// </summary>
        public void Starve(Func<IEnumerable<Bug>> creatures, Func<bool> done, int frames = 10)
        {
            for (int i = 0; i < frames && !done(); i++)
            {
                foreach (Bug bug in creatures())
                    bug.food = 0;
                Frames(1);
            }
        }

        /// <summary>
        /// Takes every rival animal out of the sea. A win counts only after the three seconds of
        /// grace that follow the last, so this goes on until the level rises.
        /// </summary>
        public void StarveRivals()
        {
            int level = Level;
            Starve(() => Bugs.bugs.Where(bug => bug.exists && bug.familyNum != 0 && !bug.isPlant), () => Level != level, 300);
        }

        /// <summary>
        /// Sets up what a minute of feeding leads to: the parent full grown with surplus food, and
        /// a rival starved away to free a slot. The grace time starts again, so no fight kills the
        /// parent or frees another slot meanwhile. Returns the baby, born into the first free slot
        /// after the player's: the freed one, or an earlier one where a creature died in play.
        /// </summary>
        public Bug GiveBirth(Bug parent)
        {
            Bugs.cumInvMilSecs = 0;
            Bug freed = Bugs.bugs.Last(bug => bug.exists && bug.familyNum != 0 && !bug.isPlant);
            Starve(() => new[] { freed }, () => !freed.exists);
            Bug slot = Bugs.bugs.Skip(1).First(bug => !bug.exists);
            parent.appendages[0].percGrown = 1;
            parent.food = parent.maxFood * 2;
            Frames(2);
            Assert.True(slot.exists);
            return slot;
        }

        public int Level => (int)Private(Bugs, "level");

        public bool Exiting => (int)Private(Private(Game, "Platform"), "_isExiting") > 0;

        public static object Private(object owner, string name) => Field(owner, name).GetValue(owner);

        public static void SetPrivate(object owner, string name, object value) => Field(owner, name).SetValue(owner, value);

        public static object CallPrivate(object owner, string name, params object[] args) =>
            owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);

        static FieldInfo Field(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return field;
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        public void Dispose()
        {
            Hold();
            Game.Dispose();
        }
    }
}
