/*
 * Tests single game rules one at a time, below the level of key presses. Where a rule needs no
 * running game, the test builds PartChars, Bug and Brain objects directly with fixed arguments;
 * where it needs loaded parts or a whole world, it uses GameHarness. Private BugManager steps such
 * as reproduce and checkCollisions are called through reflection, so one step can be checked
 * without the frames around it.
 */
using System.Collections.Generic;
using System.Linq;
using EvolutionFightingForSurvival;
using Microsoft.Xna.Framework;
using Xunit;

namespace GameTests
{
    /// <summary>The rules the jobs rest on, each group through the first commit's own classes.</summary>
    public class RuleTests
    {
        /// <summary>
        /// Fixes every constructor argument except the attack strengths, contact point sets, radii
        /// and frame count. With four frames the frame height comes out as 64; with zero frames it
        /// is 0.
        /// </summary>
        static PartChars Part(int[] strength, List<Vector2[]> relPos, float[] radius, int numFrames) =>
            new PartChars(1, 0, new List<int>(), strength, relPos, radius, 10, 1, 1, 1, true, false, false, false, 0, 0,
                null, 0, null, 32, 256, numFrames, 1, 0, 0, 0, 0, true, false, "part");

        [Fact]
        public void PartCharsPadAttackSetsAndPointsWithTheirLastEntry()
        {
            Vector2 a = new Vector2(1, 2), b = new Vector2(3, 4), c = new Vector2(5, 6), d = new Vector2(7, 8);
            PartChars part = Part(new[] { 7, 9 }, new List<Vector2[]> { new[] { a, b, c }, new[] { d } }, new[] { 0.5f, 0.25f }, 4);

            // Short lists are padded to five entries with their last entry: {7, 9} becomes {7, 9,
            // 9, 9, 9}.
            Assert.Equal(new[] { 7, 9, 9, 9, 9 }, part.attackStrength);
            Assert.Equal(new[] { 0.5f, 0.25f, 0.25f, 0.25f, 0.25f }, part.attackRadius);
            Assert.Equal(5, part.attackRelPos.Count);
            // Each point set is padded to 20 points with its last point, so {a, b, c} gains 17
            // copies of c, and missing sets repeat the last set, {d}.
            Assert.All(part.attackRelPos, points => Assert.Equal(20, points.Count));
            Assert.Equal(new[] { a, b, c }.Concat(Enumerable.Repeat(c, 17)), part.attackRelPos[0]);
            Assert.All(part.attackRelPos.Skip(1), points => Assert.All(points, point => Assert.Equal(d, point)));
            // numAttackRelPos counts the sets given, capped at five.
            Assert.Equal(2, part.numAttackRelPos);
            Assert.Equal(64, part.frameHeight);

            Assert.Equal(0, Part(new[] { 1 }, new List<Vector2[]> { new[] { a } }, new[] { 1f }, 0).frameHeight);

            // More sets than the five kept count as the five.
            var six = Enumerable.Repeat(new[] { a }, 6).ToList();
            Assert.Equal(5, Part(new int[6], six, new float[6], 4).numAttackRelPos);
        }

        static Bug Creature(Vector2 pos, float rotationDeg, float maxAttack)
        {
            // A bare creature with no parts list to draw from; the Brain tests read only its
            // position, heading and maxAttack.
            var bug = new Bug(null, new Vector2(1000, 1000), new System.Random(1), 1, true, 0, 0, 8, new List<PartChars>());
            bug.bodyPosVec = pos;
            bug.rotationDeg = rotationDeg;
            bug.maxAttack = maxAttack;
            return bug;
        }

        [Fact]
        public void BrainChasesTheWeakerAndFleesTheStronger()
        {
            var brain = new Brain(new System.Random());
            // A creature with more attack than its target chases it and records the target's
            // position.
            brain.updateAction(Creature(Vector2.Zero, 0, 1), Creature(new Vector2(5, 5), 0, 0));
            Assert.Equal((int)Brain.actionOptions.chase, brain.curAction);
            Assert.Equal(new Vector2(5, 5), brain.thatBugPos);

            // With less attack than its target, the creature flees.
            brain.updateAction(Creature(Vector2.Zero, 0, 0), Creature(new Vector2(5, 5), 0, 1));
            Assert.Equal((int)Brain.actionOptions.flee, brain.curAction);
        }

        [Theory]
        [InlineData(Brain.actionOptions.chase, 34.2f, -94f, 0, Bug.moveOptions.Up, 0)]         // 20 degrees
        [InlineData(Brain.actionOptions.chase, 64.3f, -76.6f, 0, Bug.moveOptions.Right, 1)]    // 40
        [InlineData(Brain.actionOptions.chase, -64.3f, -76.6f, 0, Bug.moveOptions.Left, -1)]   // 320
        [InlineData(Brain.actionOptions.chase, -34.2f, -94f, 0, Bug.moveOptions.Up, 0)]        // 340
        [InlineData(Brain.actionOptions.chase, 100, 1, 90, Bug.moveOptions.Up, 0)]             // 90, facing it
        [InlineData(Brain.actionOptions.flee, 98.5f, -17.4f, 0, Bug.moveOptions.Left, -1)]     // 80
        [InlineData(Brain.actionOptions.flee, 98.5f, 17.4f, 0, Bug.moveOptions.Up, 0)]         // 100
        [InlineData(Brain.actionOptions.flee, -98.5f, 17.4f, 0, Bug.moveOptions.Up, 0)]        // 260
        [InlineData(Brain.actionOptions.flee, -98.5f, -17.4f, 0, Bug.moveOptions.Right, 1)]    // 280
        [InlineData(Brain.actionOptions.none, 34.2f, -94f, 0, Bug.moveOptions.None, 0)]
        public void BrainSteersByTheAngleToItsTarget(Brain.actionOptions action, float x, float y, float rotationDeg, Bug.moveOptions move, float torque)
        {
            var brain = new Brain(new System.Random());
            // updateAction sets the target; curAction is then forced, so each case tests only the
            // steering for that action.
            brain.updateAction(Creature(Vector2.Zero, rotationDeg, 1), Creature(new Vector2(x, y), 0, 1));
            brain.curAction = (int)action;
            // Torque is reset so that the assertion sees only what updateMoveOption sets.
            brain.rightTrqLevel = 0;

            brain.updateMoveOption();

            // A chaser goes straight on within about 20 degrees of its target and turns toward it
            // beyond that. A fleer turns away from a target ahead and goes straight on when the
            // target is behind it. With no action, it neither moves nor turns.
            Assert.Equal((int)move, brain.moveOption);
            Assert.Equal(torque, brain.rightTrqLevel);
        }

        [Fact]
        public void BodyCountsEachPartsMassOnceAndScalesEachPartsThrustByTheLevel()
        {
            using (var h = new GameHarness())
            {
                h.NewGame();
                Bug bug = h.Bugs.bugs[0];
                var parts = bug.appendages.Where(app => app.exists).ToList();

                bug.updateMassAndInertia();
                // The body's mass equals the sum of its existing parts' masses, so the ratio is 1.
                Assert.Equal(1f, (float)GameHarness.Private(bug, "mass") / parts.Sum(app => app.mass), 4);

                parts.ForEach(app => app.forwardThrustY = 1);
                bug.forwardThrustLevel = 0.5f;
                bug.updateThrustNTorque();
                // Each part's forward thrust of 1 is scaled by the 0.5 level and summed; forward
                // is negative Y. For example, 4 parts give -2.
                Assert.Equal(-0.5f * parts.Count, bug.thrustPotentialY, 4);
            }
        }

        [Fact]
        public void AReadyCreatureWithNoFreeSlotLeavesTheLivingCount()
        {
            using (var h = new GameHarness())
            {
                h.NewGame();
                BugManager world = h.Bugs;
                Assert.All(world.bugs, bug => Assert.True(bug.exists));
                Bug parent = world.bugs[1];
                parent.appendages[0].percGrown = 1;
                parent.food = parent.maxFood * 2;
                // Set up a living count below the number of slots, all of which are taken.
                GameHarness.SetPrivate(world, "livingBugCount", world.bugs.Count - 1);

                // One reproduce step is run on its own: no slot is found, so no birth happens.
                GameHarness.CallPrivate(world, "reproduce", new GameTime());

                Assert.Equal(world.bugs.Count - 1, (int)GameHarness.Private(world, "livingBugCount"));
                // No birth means the parent's food is not spent.
                Assert.Equal(parent.maxFood * 2, parent.food);
            }
        }

        [Fact]
        public void ContactsHitTheWholeBodyOutlineAndEachPointKeepsItsLastPosition()
        {
            using (var h = new GameHarness())
            {
                h.Play();
                BugManager world = h.Bugs;
                Bug attacker = world.bugs[0];
                Bug target = world.bugs.First(bug => bug.alive && bug.familyNum != 0 && !bug.isPlant);
                // Set the two apart from the rest, the target facing up, and only one contact point
                // of the attacker's part, inside the target's outline: at 0.8 of its half-height the
                // outline's half-width is 0.6 of the widest.
                Vector2 far = new Vector2(1e6f, 1e6f);
                attacker.bodyPosVec = target.bodyPosVec = far;
                target.rotationDeg = 0;
                foreach (Appendage app in attacker.appendages.Concat(target.appendages))
                    app.contactCenter = app.prevContactCenter = new Vector2[0];
                // The target's only body contact point is moved far off, so only the attacker's
                // point can touch.
                target.appendages[0].contactCenter = new[] { far * 2 };
                Appendage part = attacker.appendages.First(app => app.exists && app.attackStrength[0] > 0);
                // (0.5, 0.8) of the radii lies inside the ellipse, because 0.25 + 0.64 = 0.89 is
                // less than 1.
                Vector2 inside = far + new Vector2(0.5f * target.widthRadius, 0.8f * target.heightRadius);
                part.contactCenter = part.prevContactCenter = new[] { inside };
                float health = target.appendages[0].curHealth;
                // thisBugInd selects the attacker, slot 0, as the creature whose contacts are
                // checked.
                GameHarness.SetPrivate(world, "thisBugInd", 0);

                GameHarness.CallPrivate(world, "checkCollisions", new GameTime(), 0.02f, -1);

                // A hit on the outline away from the body's contact points still costs the body
                // health.
                Assert.True(target.appendages[0].curHealth < health);

                Vector2[] points = { new Vector2(1, 2), new Vector2(3, 4) };
                part.contactCenter = points;
                part.prevContactCenter = new Vector2[2];
                // An update copies each current contact point into prevContactCenter.
                part.update(System.TimeSpan.Zero);
                Assert.Equal(points, part.prevContactCenter);
            }
        }

        [Fact]
        public void PartsArePlacedOnTheBodyOutline()
        {
            using (var h = new GameHarness())
            {
                h.NewGame();
                Bug bug = h.Bugs.bugs[0];
                Appendage body = bug.appendages[0];
                // b and a are the body's half-height and half-width as drawn, after growth and
                // both scales.
                float b = body.textureHeight * body.percGrown * body.imageScale * body.fullGrownScale.Y / 2;
                float a = body.textureWidth * body.percGrown * body.imageScale * body.fullGrownScale.X / 2;

                // getAppPos returns the point on the body's ellipse at that height. At y = b/2, X
                // = a * sqrt(0.75), about 0.866a.
                Vector2 side = bug.getAppPos(b / 2, false);
                Assert.Equal(b / 2, side.Y, 3);
                Assert.Equal(1f, side.X * side.X / (a * a) + side.Y * side.Y / (b * b), 3);
                // At height 0 the point is the widest one, X = a.
                Assert.Equal(a, bug.getAppPos(0, false).X, 3);

                // A height beyond the body clamps to -b, the end of the ellipse, where X is 0.
                Vector2 pastTheEnd = bug.getAppPos(-3 * b, false);
                Assert.Equal(-b, pastTheEnd.Y, 3);
                Assert.Equal(0f, pastTheEnd.X, 2);
            }
        }

        [Fact]
        public void PartTypeCyclesThroughTheOriginalsEvolveOptionsBothWays()
        {
            using (var h = new GameHarness())
            {
                h.NewGame();
                Bug original = h.Bugs.bugs[0];
                Bug offspring = h.Bugs.bugs.First(bug => bug != original && !bug.isPlant);
                int start = original.appendages[2].appOpt;
                List<int> options = original.appendages[2].evolveOpts;
                // The offspring starts from the original's type, so every step is taken from the
                // original's list.
                offspring.appendages[2].appOpt = start;

                var forward = new List<int>();
                var back = new List<int>();
                for (int i = 0; i <= options.Count; i++)
                {
                    // Each call moves one step through the original's evolve options, wrapping
                    // back to the start type. For options {4, 7} starting at 2, forward gives 4,
                    // 7, 2 and back gives 7, 4, 2.
                    offspring.modAppType(1, original, 2);
                    forward.Add(offspring.appendages[2].appOpt);
                }
                for (int i = 0; i <= options.Count; i++)
                {
                    offspring.modAppType(-1, original, 2);
                    back.Add(offspring.appendages[2].appOpt);
                }

                Assert.Equal(options.Append(start), forward);
                Assert.Equal(Enumerable.Reverse(options).Append(start), back);
                // Stepping the offspring never changes the original's part.
                Assert.Equal(start, original.appendages[2].appOpt);
            }
        }
    }
}
