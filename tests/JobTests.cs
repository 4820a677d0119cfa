/*
 * Drives the real game through GameHarness, one xUnit test per player-facing feature. Each test
 * builds a fresh Game1 at the start screen, reaches its state by key taps and frame steps, and
 * disposes the game at the end of its using block. Checks read public fields of StartScreen,
 * BugManager and Bug, and read private ones through the harness's reflection helpers. Some
 * situations take minutes of play to reach, so tests set food, alive, familyNum or percGrown
 * directly and then let frames run. Keyboard state is static for the whole process, so the
 * assembly attribute in GameHarness turns off test parallelism.
 */
using System;
using System.Linq;
using EvolutionFightingForSurvival;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace GameTests
{
    /// <summary>One test a job of ../shared/jobs.md, each reached from the start screen with keys.</summary>
    public class JobTests
    {
        [Fact]
        public void StartScreenMenuSkipsContinueWrapsAndQuits()
        {
            using (var h = new GameHarness())
            {
                // At launch the menu is the settings game state, with New Game highlighted.
                Assert.Equal(Game1.GameState.settings, h.Game.curGameState);
                Assert.Equal(StartScreen.menuOptions.newGame, h.Start.menuOptHighlighted);

                // Down from New Game lands on Quit, so the Continue row is passed over while no
                // world exists; the cycle runs New Game, Quit, Tutorial, Game Settings, and back
                // to New Game.
                h.Press(Keys.Down);
                Assert.Equal(StartScreen.menuOptions.quit, h.Start.menuOptHighlighted);
                h.Press(Keys.Down);
                Assert.Equal(StartScreen.menuOptions.tutorial, h.Start.menuOptHighlighted);
                h.Press(Keys.Down, Keys.Down);
                Assert.Equal(StartScreen.menuOptions.newGame, h.Start.menuOptHighlighted);
                // Up walks the same cycle backwards: New Game, Game Settings, Tutorial, Quit.
                h.Press(Keys.Up);
                Assert.Equal(StartScreen.menuOptions.gameSettings, h.Start.menuOptHighlighted);
                h.Press(Keys.Up, Keys.Up);
                Assert.Equal(StartScreen.menuOptions.quit, h.Start.menuOptHighlighted);

                // Stopping the intro stops the instance that loops.
                SoundEffectInstance intro = h.Start.introSoundInstance;
                // The intro is already playing after the harness's first frame.
                Assert.Equal(SoundState.Playing, intro.State);
                h.Start.playStopIntro(false);
                Assert.Equal(SoundState.Stopped, intro.State);

                Assert.False(h.Exiting);
                // Q quits from the menu; Exiting reads the platform's private exit flag.
                h.Press(Keys.Q);
                Assert.True(h.Exiting);
            }
        }

        [Fact]
        public void SettingsStepStopAtTheirLimitsAndBuildTheNextNewGame()
        {
            using (var h = new GameHarness())
            {
                h.OpenSettings();
                Assert.True(h.Start.gameSettingsMode);
                // Each row gives the value's getter, the change per key tap, and the lower and
                // upper limits, in the order Down visits them.
                var rows = new (Func<int> value, int step, int min, int max)[]
                {
                    (() => h.Start.maxNumBugs, 5, 10, 20),
                    (() => h.Start.plantProb, 5, 5, 50),
                    (() => h.Start.mutationProb, 5, 5, 90),
                    (() => h.Start.maxNumAppendages, 2, 6, 8),
                };
                foreach (var row in rows)
                {
                    // Right climbs to the maximum and Left then falls to the minimum, so every row
                    // ends at its minimum.
                    foreach (var (key, sign, limit) in new[] { (Keys.Right, 1, row.max), (Keys.Left, -1, row.min) })
                    {
                        while (row.value() != limit)
                        {
                            int before = row.value();
                            h.Press(key);
                            Assert.Equal(before + sign * row.step, row.value());
                        }
                        // One more tap past the limit must leave the value unchanged.
                        h.Press(key);
                        Assert.Equal(limit, row.value());
                    }
                    // Down moves to the next row; after the fourth row the highlight is on Save &
                    // Exit.
                    h.Press(Keys.Down);
                }
                Assert.Equal(StartScreen.GameSettingOptions.exitGameSettings, h.Start.gameSettingHighlighted);
                h.Press(Keys.Enter);
                Assert.False(h.Start.gameSettingsMode);

                // Leaving settings leaves Game Settings highlighted, and New Game is one Down from
                // it.
                h.Press(Keys.Down);
                h.NewGame();

                // The world is built from the minimums: 10 creatures, 5 for plant and mutation
                // chance, and at most 6 parts.
                Assert.Equal(10, h.Bugs.bugs.Count);
                Assert.Equal(5, h.Bugs.plantProb);
                Assert.Equal(5, h.Bugs.mutationProb);
                Assert.Equal(6, h.Bugs.maxNumAppendages);
                // At least the body exists on each creature, and the 6-part cap is never exceeded.
                Assert.All(h.Bugs.bugs, bug => Assert.InRange(bug.appendages.Count(app => app.exists), 1, 6));
            }
        }

        [Fact]
        public void TutorialStepsThroughFourPagesAndReturnsToTheMenu()
        {
            using (var h = new GameHarness())
            {
                // New Game, then Quit, then Tutorial; Enter opens the first help page.
                h.Press(Keys.Down, Keys.Down, Keys.Enter);
                Assert.Equal(Game1.GameState.tutorial, h.Game.curGameState);
                Assert.Equal(1, h.Start.helpInd);
                // Each Enter turns one page, so three taps reach page 4.
                h.Press(Keys.Enter, Keys.Enter, Keys.Enter);
                Assert.Equal(4, h.Start.helpInd);

                // Enter on the last page sets helpInd back to 0 and returns to the menu, with
                // Tutorial still highlighted.
                h.Press(Keys.Enter);
                Assert.Equal(0, h.Start.helpInd);
                Assert.Equal(Game1.GameState.settings, h.Game.curGameState);
                Assert.Equal(StartScreen.menuOptions.tutorial, h.Start.menuOptHighlighted);
            }
        }

        [Fact]
        public void NewGameBuildsTheWorldAndOpensTheDesignScreen()
        {
            using (var h = new GameHarness())
            {
                h.NewGame();

                // With default settings New Game makes 15 creatures. Each has 10 part slots, and
                // slot 0 is the body, which always exists.
                Assert.Equal(15, h.Bugs.bugs.Count);
                Assert.All(h.Bugs.bugs, bug => Assert.Equal(10, bug.appendages.Count));
                Assert.All(h.Bugs.bugs, bug => Assert.True(bug.appendages[0].exists));
                Assert.True(h.Bugs.askPlayerIfWantsNewBug);
                // The flag and the chooseBug state together open the design screen for the
                // player's first creature.
                Assert.Equal(Game1.GameState.chooseBug, h.Game.curGameState);

                // Checks one part's attack data as loaded by New Game, five sets per part.
                PartChars tongue = h.Bugs.partsChars.Single(part => part.partName == "Snapping Tongue");
                Assert.Equal(new[] { 20, -1, 35, 35, 35 }, tongue.attackStrength);
                Assert.Equal(new[] { 0.2f, 0.8f, 0.4f, 0.4f, 0.4f }, tongue.attackRadius);
            }
        }

        [Fact]
        public void DesignScreenReshapesAPartAndItsMirrorAndYOrXDecidesTheSpecies()
        {
            using (var h = new GameHarness())
            {
                h.NewGame();
                Bug player = h.Bugs.bugs[0];
                Appendage part = player.appendages[3], mirror = player.appendages[2];
                int original = part.appOpt;

                // Up, Up reaches the row that picks a part, and Right moves the pick to the pair
                // at slots 2 and 3.
                h.Press(Keys.Up, Keys.Up, Keys.Right);   // Selection: the pair at 2 and 3
                h.Press(Keys.Down);                      // Widen
                // Each Right adds 0.05 to the part's width scale, capped at 1. For example, 0.97
                // goes to 1 rather than 1.02.
                while (part.fullGrownScale.X < 1f)
                {
                    float before = part.fullGrownScale.X;
                    h.Press(Keys.Right);
                    Assert.Equal(Math.Min(1f, before + 0.05f), part.fullGrownScale.X, 4);
                }
                // The extra tap at the cap leaves the width at 1, and the mirror part follows
                // every change.
                h.Press(Keys.Right);
                Assert.Equal(1f, part.fullGrownScale.X);
                Assert.Equal(1f, mirror.fullGrownScale.X);

                h.Press(Keys.Down);                      // Lengthen
                for (int i = 0; i < 10; i++)
                    h.Press(Keys.Left);
                Assert.Equal(0.6f, part.fullGrownScale.Y, 4);
                Assert.Equal(0.6f, mirror.fullGrownScale.Y, 4);

                // Two Downs skip one row to reach Type.
                h.Press(Keys.Down, Keys.Down);           // Type
                h.Press(Keys.Right);
                // Right takes the first of the current type's evolve options; Left steps back to
                // the type it started from.
                Assert.Equal(h.Bugs.partsChars[original].evolveOpts[0], part.appOpt);
                Assert.Equal(part.appOpt, mirror.appOpt);
                h.Press(Keys.Left);
                Assert.Equal(original, part.appOpt);
                Assert.Equal(original, mirror.appOpt);

                // Y accepts the design; the designed creature stays in slot 0, the player's slot.
                h.Press(Keys.Y);
                Assert.Equal(Game1.GameState.runGame, h.Game.curGameState);
                Assert.Same(player, h.Bugs.bugs[0]);

                // A birth of the player's creature opens the screen again; Y takes the baby.
                Bug baby = h.GiveBirth(player);
                // newBugInd points at the baby while the screen is open.
                Assert.Equal(Game1.GameState.chooseBug, h.Game.curGameState);
                Assert.Same(baby, h.Bugs.bugs[h.Bugs.newBugInd]);
                // Y moves the baby into slot 0, and the parent goes on living in another slot.
                h.Press(Keys.Y);
                Assert.Same(baby, h.Bugs.bugs[0]);
                Assert.True(player.exists);

                // X keeps the creature the player has.
                Bug second = h.GiveBirth(baby);
                Assert.Equal(Game1.GameState.chooseBug, h.Game.curGameState);
                // X closes the screen, keeps the baby as the player's creature, and lets the
                // second-born live in family 0, the player's family.
                h.Press(Keys.X);
                Assert.Equal(Game1.GameState.runGame, h.Game.curGameState);
                Assert.Same(baby, h.Bugs.bugs[0]);
                Assert.True(second.exists);
                Assert.Equal(0, second.familyNum);
            }
        }

        [Fact]
        public void PlayMovesThePlayerFollowsItAndTouchingPartsBreak()
        {
            using (var h = new GameHarness())
            {
                h.NewGame();
                // Picks the pair at slots 2 and 3, moves four rows down, and changes that row
                // once, as the trailing comment names it.
                h.Press(Keys.Up, Keys.Up, Keys.Right, Keys.Down, Keys.Down, Keys.Down, Keys.Down, Keys.Right);   // paddles
                h.Press(Keys.Y);
                // 200 frames let the grace time run out, as in Play.
                h.Frames(200);
                Bug player = h.Bugs.bugs[0];

                Vector2 start = player.bodyPosVec;
                h.Hold(Keys.Up);
                h.Frames(30);
                // Heading 0 faces up the screen, so forward thrust makes Y velocity negative.
                Assert.True(player.bodyVel.Y < 0 && player.bodyPosVec.Y < start.Y, "Up swims toward the front, up the screen");
                // Moving straight ahead leaves X unchanged.
                Assert.Equal(start.X, player.bodyPosVec.X);
                h.Hold(Keys.Left);
                h.Frames(30);
                // Left turns counterclockwise, so the heading wraps below 0 and lands in 180 to
                // 360.
                Assert.InRange(player.rotationDeg, 180f, 359.99f);
                float turnedLeft = player.rotationDeg;
                h.Hold(Keys.Right);
                h.Frames(60);
                // Right turns back: the heading either grows past the left-turned value or wraps
                // into the range below 180.
                Assert.True(player.rotationDeg > turnedLeft || player.rotationDeg < 180f);
                // Keys are released and one more frame runs, so the camera values checked next
                // belong to the settled state.
                h.Hold();
                h.Frames(1);

                Viewport view = h.Game.GraphicsDevice.Viewport;
                Assert.Equal(player.bodyPosVec, h.Bugs.playerOnePos);
                // The camera keeps the player at the centre of the screen. For example, an 800 by
                // 480 viewport puts posAdj at the player's position minus (400, 240).
                Assert.Equal(player.bodyPosVec - new Vector2(view.Width / 2f, view.Height / 2f), h.Bugs.posAdj);

                // Zero food removes a rival, which frees its slot.
                Bug starved = h.Bugs.bugs.Last(bug => bug.familyNum != 0 && !bug.isPlant);
                h.Starve(() => new[] { starved }, () => !starved.exists);
                Assert.False(starved.exists);

                // The rival with the highest maxAttack is chosen so that the fight is close.
                Bug rival = h.Bugs.bugs.Where(bug => bug.exists && bug.familyNum != 0 && !bug.isPlant).OrderBy(bug => -bug.maxAttack).First();
                for (int i = 0; i < 60 && player.alive && rival.alive; i++)
                {
                    // Putting the rival onto the player each frame, for up to 60 frames, keeps
                    // their parts in contact until one of the two dies.
                    rival.bodyPosVec = player.bodyPosVec;
                    h.Frames(1);
                }
                Assert.False(player.alive && rival.alive, "one of two creatures lying on each other dies");
                // A part that still exists after a hit is shrunk below 0.3 grown, which is how a
                // broken part shows.
                Assert.Contains(player.appendages.Concat(rival.appendages), app => app.exists && app.percGrown < 0.3f);
            }
        }

        [Fact]
        public void BirthIntoASlotWhoseBodyWasBrokenPlacesTheBabyOnABody()
        {
            using (var h = new GameHarness())
            {
                h.Play();
                // Set up what a minute of play leads to: a rival whose body broke, then starved
                // away, and a grown rival with surplus food.
                var bugs = h.Bugs.bugs;
                // The last non-plant creature is the one whose slot the birth will reuse.
                Bug broken = bugs.Last(bug => !bug.isPlant);
                broken.appendages[0].curHealth = 0;
                // An update with zero elapsed time is enough to apply the zero health, so the body
                // drops to 0 grown.
                broken.appendages[0].update(TimeSpan.Zero);
                Assert.Equal(0, broken.appendages[0].percGrown);
                h.Starve(() => new[] { broken }, () => !broken.exists);
                // The parent is the first other animal after the player's slot, fully grown with
                // twice its maximum food.
                Bug parent = bugs.Skip(1).First(bug => bug != broken && !bug.isPlant);
                parent.appendages[0].percGrown = 1;
                parent.food = parent.maxFood * 2;

                h.Frames(2);

                // The emptied slot now holds the baby, in the parent's family, and the birth has
                // cost the parent food.
                Assert.True(broken.exists);
                Assert.Equal(parent.familyNum, broken.familyNum);
                Assert.True(parent.food < parent.maxFood * 2);
                // The baby's body starts at about 0.3 grown, on a fresh body rather than the
                // broken one at 0.
                Assert.InRange(broken.appendages[0].percGrown, 0.3f, 0.35f);
                // Positions of parts placed on a zero-sized body would be NaN; every existing part
                // must have a number.
                Assert.All(broken.appendages.Where(app => app.exists), app => Assert.False(float.IsNaN(app.rotPosVec.X)));
            }
        }

        [Fact]
        public void PossessHandsControlToTheNextFamilyMemberAndOnDeath()
        {
            using (var h = new GameHarness())
            {
                h.Play();
                Bug player = h.Bugs.bugs[0];
                // Set up a family: two rivals become members of the player's family, as births would make them.
                var family = h.Bugs.bugs.Where(bug => !bug.isPlant && bug != player).Take(2).ToList();
                // familyNum 0 marks the player's family.
                family.ForEach(bug => bug.familyNum = 0);

                // B hands control to another member of family 0, who is moved into slot 0.
                h.Press(Keys.B);
                Assert.Contains(h.Bugs.bugs[0], family);
                Assert.NotSame(player, h.Bugs.bugs[0]);

                Bug dying = h.Bugs.bugs[0];
                // When the controlled creature dies, one frame is enough for a living family
                // member to take slot 0.
                dying.alive = false;
                h.Frames(1);
                Assert.NotSame(dying, h.Bugs.bugs[0]);
                Assert.True(h.Bugs.bugs[0].alive);
                Assert.Equal(0, h.Bugs.bugs[0].familyNum);
            }
        }

        [Fact]
        public void DesignOffLetsThePlayersOffspringBeBornWithoutTheDesignScreen()
        {
            using (var h = new GameHarness())
            {
                h.Play();
                // The help line is a private StringBuilder that the game rewrites in place, so
                // this one reference shows every later change.
                var helpLine = (System.Text.StringBuilder)GameHarness.Private(h.Bugs, "helpString");
                Assert.EndsWith("Design: On (X:Off)", helpLine.ToString());
                // X during play toggles the design screen for births into the player's family.
                h.Press(Keys.X);
                Assert.EndsWith("Design: Off (X:On)", helpLine.ToString());

                Bug baby = h.GiveBirth(h.Bugs.bugs[0]);
                // With design off, the birth does not open the screen; the baby joins family 0
                // while play goes on.
                Assert.False(h.Bugs.askPlayerIfWantsNewBug);
                Assert.Equal(Game1.GameState.runGame, h.Game.curGameState);
                Assert.Equal(0, baby.familyNum);

                // A second X turns design back on.
                h.Press(Keys.X);
                Assert.EndsWith("Design: On (X:Off)", helpLine.ToString());
            }
        }

        [Theory]
        [InlineData(6)]
        [InlineData(8)]
        public void NineWinsInARowBuildEachLevelsRivalsFromItsPreset(int maxAppendages)
        {
            // The presets are indexed by the level just won, one less than the level the rivals
            // are built for; entry 0 is never read, because the loop starts at level 1.
            int[] presetBody = { 0, 23, 15, 21, 15, 18, 19, 18, 20, 19 };
            int[] presetHead = { 0, 8, 14, 41, 41, 40, 40, 37, 40, 37 };
            using (var h = new GameHarness())
            {
                h.OpenSettings();
                // Three Downs reach the part-count row, which starts at 8; one Left takes it to 6.
                h.Press(Keys.Down, Keys.Down, Keys.Down);
                if (maxAppendages == 6)
                    h.Press(Keys.Left);
                Assert.Equal(maxAppendages, h.Start.maxNumAppendages);
                h.LeaveSettings();
                h.Play();

                for (int level = 1; level <= 9; level++)
                {
                    Assert.Equal(level, h.Level);
                    // Starving every rival wins the level, and two more frames build the next
                    // level's rivals.
                    h.StarveRivals();
                    h.Frames(2);

                    Assert.Equal(level + 1, h.Level);
                    Assert.True(h.Bugs.bugs[0].alive);
                    var rivals = h.Bugs.bugs.Where(bug => bug.exists && bug.familyNum != 0 && !bug.isPlant).ToList();
                    // After the first win the rivals come from more than one family.
                    if (level == 1)
                        Assert.True(rivals.Select(bug => bug.familyNum).Distinct().Count() > 1, "rival families");
                    Assert.All(rivals, bug => Assert.Equal(presetBody[level], bug.appendages[0].appOpt));
                    Assert.All(rivals, bug => Assert.Equal(presetHead[level], bug.appendages[1].appOpt));
                    // Rivals are built with exactly the part count chosen in settings.
                    Assert.All(rivals, bug => Assert.Equal(maxAppendages, bug.appendages.Count(app => app.exists)));
                }
            }
        }

        [Fact]
        public void ExtinctionEndsTheGameForGood()
        {
            using (var h = new GameHarness())
            {
                h.Play();
                Assert.False((bool)GameHarness.Private(h.Bugs, "gameOver"));
                // Set up the death of the player's creature, the only member of its family.
                h.Bugs.bugs[0].alive = false;
                // Two frames are enough for the death to end the game.
                h.Frames(2);
                Assert.True((bool)GameHarness.Private(h.Bugs, "gameOver"));

                // The intro may loop once the player's creature is gone; stopping it stops that loop.
                h.Bugs.playStopIntro(true);
                var intro = (SoundEffectInstance)GameHarness.Private(h.Bugs, "introSoundInstance");
                Assert.Equal(SoundState.Playing, intro.State);
                h.Bugs.playStopIntro(false);
                Assert.Equal(SoundState.Stopped, intro.State);

                // B has no family member to pass control to, so after 30 frames the game is still
                // over, the creature is still dead and the level has not changed.
                h.Press(Keys.B);
                h.Frames(30);
                Assert.True((bool)GameHarness.Private(h.Bugs, "gameOver"));
                Assert.False(h.Bugs.bugs[0].alive);
                Assert.Equal(1, h.Level);
            }
        }

        [Fact]
        public void EscapePausesAndContinueReturnsToTheSameWorld()
        {
            using (var h = new GameHarness())
            {
                h.Play();
                BugManager world = h.Bugs;
                Bug player = world.bugs[0];

                // Escape returns to the menu and disables the world, so it stops updating while
                // the menu is shown.
                h.Press(Keys.Escape);
                Assert.Equal(Game1.GameState.settings, h.Game.curGameState);
                Assert.False(world.Enabled);
                // Two Downs from the highlight Escape leaves reach Continue, which is offered once
                // a world exists.
                h.Press(Keys.Down, Keys.Down);
                Assert.Equal(StartScreen.menuOptions.continueGame, h.Start.menuOptHighlighted);

                h.Press(Keys.Enter);
                Assert.Equal(Game1.GameState.runGame, h.Game.curGameState);
                // Continue re-enables the same BugManager instance rather than building a new one.
                Assert.Same(world, h.Bugs);
                Assert.Same(player, h.Bugs.bugs[0]);
                Assert.True(world.Enabled);
            }
        }

        [Fact]
        public void EnterOnQuitEndsTheGame()
        {
            using (var h = new GameHarness())
            {
                // Down from New Game is Quit; the extra frame lets the exit request reach the
                // platform flag.
                h.Press(Keys.Down, Keys.Enter);
                h.Frames(1);
                Assert.True(h.Exiting);
            }
        }
    }
}
