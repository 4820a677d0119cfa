/*
 * Runs the per-frame game rules and rendering for a population of bugs stored in the bugs array,
 * where slot 0 is always the player-controlled bug and control moves by swapping array entries.
 * Plants gain food in alternating on/off periods, well-fed grown bugs copy themselves into free
 * slots, and a rotating cursor spreads collision, combat, eating and brain updates over several
 * frames. Keyboard and gamepad drive the first existing bug while every other bug follows its
 * brain. Draw shows either the new-bug choice screen or the running world, minimap, win/level
 * transition, extinction text and credits. Fields such as babyBugInd, thisBugInd, crashVel and
 * collisionOverlapDist carry results from one method to the next, so findBugInd must run before
 * its slot is used and checkCollisions fills the values collisionPhysics reads.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EvolutionFightingForSurvival
{
    public partial class BugManager : Microsoft.Xna.Framework.DrawableGameComponent
    {
        /// <summary>
        /// Makes a different family-0 bug the controlled one by swapping it into slot 0. The
        /// swapped-out bug keeps its state in the vacated slot. This happens in two ways: on
        /// release of B, or automatically whenever bug 0 is dead and another living family-0 bug
        /// exists.
        /// </summary>
        private void possess()
        {
            int nextLiveInd;
            //*** Code below handles replacing bug 0.  Reassigns next live bug with the index of 0.
            KeyboardState currentKeyState = Keyboard.GetState();
            // The gamepad is read for playerInd only. Either device can start or finish the B
            // press.
            GamePadState currentPadState = GamePad.GetState(playerInd);
            // B acts on release, not on press. The press only sets bWasPressed, so holding the key
            // switches once instead of once per frame.
            if (currentKeyState.IsKeyDown(Keys.B) | currentPadState.IsButtonDown(Buttons.B)) //first time key is down/pressed
            {
                bWasPressed = true;
            }
            else if (bWasPressed & (currentKeyState.IsKeyUp(Keys.B) | currentPadState.IsButtonUp(Buttons.B))) //key was released
            {
                bWasPressed = false; 
                // Keeps lastGoodInd within the table by wrapping it back to 0 once it passes
                // bugCount.
                if (lastGoodInd + 1 > bugCount)
                {
                    lastGoodInd = 0; //reinitialize this to prevent overflow of variable
                }
                // The search resumes after the last bug taken, so repeated B releases cycle
                // through the family instead of returning the same bug.
                nextLiveInd = findNextLiveInd();
                if (nextLiveInd == -1)
                {
                    // With no candidate the index becomes 0, so the swap below exchanges bug 0
                    // with itself and control stays where it is.
                    nextLiveInd = 0; //just hang around near viewport pan if no 'good' bug otherwise move on
                }
                if (nextLiveInd != -1)
                {
                    lastGoodInd = nextLiveInd;
                    Bug tempBug;
                    // Three-step swap through tempBug. Every other array holding indices
                    // (newBugInd, reproduceInd, closest-bug indices) still points at slots, not
                    // bugs, so after a swap those slots hold different bugs.
                    tempBug = bugs[0];
                    bugs[0] = bugs[nextLiveInd];
                    bugs[nextLiveInd] = tempBug;
                    keyStillDown = true;
                    // playerWasAlive stops playStopIntro from restarting the looping intro music
                    // once the player has controlled a bug.
                    playerWasAlive = true;
                }
            }
            // Automatic handoff when the controlled bug dies. If no living family-0 bug is found,
            // bug 0 stays dead and Draw then shows the extinction screen.
            if (!bugs[0].alive)
            {
                nextLiveInd = findNextLiveInd();
                if (nextLiveInd != -1)
                {
                    Bug tempBug;
                    tempBug = bugs[0];
                    bugs[0] = bugs[nextLiveInd];
                    bugs[nextLiveInd] = tempBug;
                    // The draw offset is rebased on the new bug's position, so the view jumps to
                    // it instead of staying where the dead bug was.
                    posAdj = bugs[0].bodyPosVec - vpAdj; 
                }
            }
        }
        /// <summary>
        /// Round-robin search over slots 1 to bugCount-1 for an existing, living family-0 bug. Slot
        /// 0 is never returned. The search starts after lastPossesedInd and wraps from bugCount-1
        /// back to 1, checking at most bugCount-1 slots. Example: bugCount 5 and lastPossesedInd 3
        /// check 4, 1, 2, 3 in that order. On a match it stores the slot in lastPossesedInd. It
        /// returns -1 when nothing matches or when bugCount is 1 or less, because the loop then
        /// never runs.
        /// </summary>
        private int findNextLiveInd()
        {
            int foundInd = -1;
            bool notFound = true;
            int searchInd = lastPossesedInd;
            for (int i = 1; notFound & i < bugCount; i++)
            {
                searchInd++;
                if (searchInd > bugCount -1)
                {
                    searchInd = 1;
                }
                if (bugs[searchInd].familyNum == 0 & bugs[searchInd].alive & bugs[searchInd].exists)
                {
                    foundInd = searchInd;
                    notFound = false;
                    lastPossesedInd = searchInd;
                }
            }
            return foundInd;
        }
        /// <summary>
        /// Predicate over Bug for LINQ queries: true only for a living member of family 0. Existing
        /// but dead members return false.
        /// </summary>
        private bool isMyFamAlive(Bug thisBug)
        //function for linq to detect player's bug family- all alive
        {
            if(thisBug.alive & thisBug.familyNum == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Predicate comparing a family's kills with the maxKills field, so maxKills must be
        /// computed before the query runs. With a tie, every tied family matches.
        /// </summary>
        private bool mostKills(familyStats thisfam)
        //function for linq to detect family with most kills
        {
            if(thisfam.kills == maxKills)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Predicate over the currentCount values that interact rebuilds each frame. Those counts
        /// include dead bugs that still exist, so a family of corpses counts as living here.
        /// </summary>
        private bool livingFams(familyStats thisfam)
        //function for linq to detect families with living members
        {
            if(thisfam.currentCount > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// The appendage-count test comes first, so a bug with an empty appendage list is rejected
        /// before any other field is read. The alive flag is not checked, so an existing dead
        /// non-plant bug outside family 0 still counts as an animal.
        /// </summary>
        private bool isAnimal(Bug thisBug) //non-plant, non-player family and existing bugs only
        //function for linq to count living animals i.e. non-plants
        {
            if(thisBug.appendages.Count == 0)
            {
                return false;
            }
            else if (thisBug.isPlant | thisBug.familyNum == 0 | !thisBug.exists)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Plants gain food only during every other period of plantGrowPeriodSec seconds.
        /// growthSecs accumulates frame time, and each time it passes the period, the growing flag
        /// flips and the timer restarts.
        /// </summary>
        private void growPlants(GameTime gameTime)
        {
            int i;
            // TimeSpan.Milliseconds is the millisecond component of the frame time, converted here
            // to seconds. A 16 ms frame adds 0.016.
            growthSecs = growthSecs + (gameTime.ElapsedGameTime.Milliseconds / 1000f);
            if (growthSecs > plantGrowPeriodSec)
            {
                growthSecs = 0;
                if (growing)
                {
                    growing = false;
                }
                else
                {
                    growing = true;
                }
            }
            // Example: with a period of 5 s and growing initially false, plants rest for the first
            // 5 s, feed for the next 5 s, and so on.
            if (growing)
            {
                for (i = 0; i < maxNumBugs; i++)
                {
                    // A bug counts as a plant by its first appendage, so every existing bug must
                    // have at least one appendage here.
                    if (bugs[i].exists && bugs[i].appendages[0].isPlant)
                    {
                        // Food rises by elapsed milliseconds times plantFoodPerMilSec and is
                        // capped at 1000, whatever the plant's maxFood. Example: rate 0.01 and a
                        // 16 ms frame add 0.16.
                        bugs[i].food = Math.Min(bugs[i].food + (gameTime.ElapsedGameTime.Milliseconds * plantFoodPerMilSec), 1000f);
                    }
                }
            }
        }
        /// <summary>
        /// Creates at most one offspring per call, and only while livingBugCount is below
        /// maxNumBugs. The parent is the lowest-index bug that is alive, holds more food than
        /// maxFood and is fully grown (percGrown at least 1). Because the scan is in index order,
        /// the controlled bug in slot 0 gets priority.
        /// </summary>
        private void reproduce(GameTime gameTime)
        {
            if (livingBugCount < maxNumBugs)
            {
                bool readyToReporduce = false;
                for (int i = 0; i < maxNumBugs; i++)
                {
                    if (bugs[i].alive && bugs[i].food > bugs[i].maxFood && bugs[i].appendages[0].percGrown >= 1f)
                    {
                        reproduceInd = i;
                        readyToReporduce = true;
                        break;
                    }
                }
                if (readyToReporduce)
                {
                    // findBugInd leaves the chosen free slot in babyBugInd. If every slot from 1
                    // up is in use, nothing is created and the parent keeps its food.
                    bool foundOpenBug = findBugInd();
                    if (foundOpenBug)
                    {
                        livingBugCount++;
                        bugs[babyBugInd].unInitalized = true;
                        // While a choice screen for the player's bug is already pending, a further
                        // offspring of bug 0 gets createBug with false as its second argument
                        // instead of true.
                        if(reproduceInd == 0 & askPlayerIfWantsNewBug)
                        {
                            bugs[babyBugInd].createBug(bugs[reproduceInd], false, false, false);
                        }
                        else
                        {
                            bugs[babyBugInd].createBug(bugs[reproduceInd], true, false, false);
                        }
                        // The offspring's food is a fraction of the parent's maxFood, taken from
                        // the parent. Example: maxFood 100, cloneFoodFrac 0.4 and parent food 120
                        // give the baby 40 and leave the parent 80, below maxFood, so it cannot
                        // reproduce again until it refills.
                        float reproductFrac = bugs[reproduceInd].cloneFoodFrac;

                        float babyFood = reproductFrac * bugs[reproduceInd].maxFood;
                        // The newborn starts at 30 % grown with zero velocity, and its maxFood is
                        // copied from the parent after createBug.
                        bugs[babyBugInd].appendages[0].percGrown = 0.3f;
                        bugs[babyBugInd].exists = true;
                        bugs[babyBugInd].appendages[0].exists = true;

                        bugs[babyBugInd].food = babyFood;
                        bugs[reproduceInd].food = bugs[reproduceInd].food - babyFood;

                        bugs[babyBugInd].maxFood = bugs[reproduceInd].maxFood;
                        bugs[babyBugInd].bodyVel = Vector2.Zero;
                        // A single Update gives the new bug a consistent state before it is drawn
                        // or collided with.
                        bugs[babyBugInd].Update(gameTime);
                        // When the player's own bug reproduces in intelligent-design mode and no
                        // choice is open yet, the game pauses for the new-bug screen.
                        // askPlayerIfWantsNewBug switches Draw to modifyNewBug and stops
                        // updateMovement. newBugInd and newPlayerBug mark the offspring that
                        // cancelNewBug later clears.
                        if (reproduceInd == 0 & !askPlayerIfWantsNewBug & !gameOver & intelDesignOn)
                        {                            
                            askPlayerIfWantsNewBug = true;
                            bugs[babyBugInd].dispForChoice = true;
                            bugs[babyBugInd].grownOnce = false;
                            newBugInd = babyBugInd;
                            bugs[babyBugInd].newPlayerBug = true;
                            eggShellSound.Play();
                            bugs[0].idMode = true;
                            bugs[babyBugInd].idMode = true;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Linear search from slot 1 for the first slot whose bug does not exist. Slot 0 is skipped
        /// so the controlled bug is never overwritten. On failure babyBugInd is left equal to
        /// bugCount and false is returned.
        /// </summary>
        private bool findBugInd()
        {
            bool foundOpenBug = false;
            babyBugInd = 1; //exclude player for now until level change
            while (!foundOpenBug && babyBugInd < bugCount)
            {
                if (!bugs[babyBugInd].exists)
                {
                    foundOpenBug = true;
                }
                else
                {
                    babyBugInd++;
                }
            }
            return foundOpenBug;
        }
        /// <summary>
        /// Rebuilds each family's currentCount from scratch, then runs this frame's share of
        /// collision checks. famStats is indexed by familyNum, so every familyNum must be below the
        /// famStats length. Plants use high family numbers up to maxNumBugs-1.
        /// </summary>
        private void interact(GameTime gameTime)
        {            
            float elapseSec = gameTime.ElapsedGameTime.Milliseconds / 1000f;            
            int invincibleBugInd;
            for (int i = 0; i < maxNumBugs; i++) //clear living count
            {
                famStats[i].currentCount = 0;
            }
            for (int i = 0; i < maxNumBugs; i++)
            {
                if (bugs[i].exists)
                {
                    // Every existing bug is counted, alive or not, so corpses still waiting to be
                    // eaten keep their family in the count.
                    famStats[bugs[i].familyNum].currentCount = famStats[bugs[i].familyNum].currentCount + 1;
                }
            }
            // invincibleBugInd is 0 when invincible mode is on or only one bug remains, and -1
            // otherwise.
            if(invincible | bugCount == 1) //everybody gets invincible status if only 1 bug left
            {
                invincibleBugInd = 0;
            }
            else
            {
                invincibleBugInd = -1;
            }
            checkCollisions(gameTime, elapseSec, invincibleBugInd);            
        }
        /// <summary>
        /// Handles numCollisUpdatesPerCyc-1 bugs per call, starting at the cursor thisBugInd, which
        /// persists between frames and wraps at bugCount. The pairwise work is spread over frames
        /// this way. Example: with numCollisUpdatesPerCyc 11 and bugCount 40, ten bugs are handled
        /// per frame and each bug is revisited every four frames. For each living bug it scans
        /// every existing bug of another family, remembers the nearest, and tests contacts against
        /// those inside interactionRadius.
        /// </summary>
        private void checkCollisions(GameTime gameTime, float elapseSec, int invincibleBugInd)
        {
            int closestBugInd;
            for (int kk = 1; kk < numCollisUpdatesPerCyc; kk++)
            {
                if (thisBugInd >= bugCount)
                {
                    thisBugInd = 0;
                }
                if (bugs[thisBugInd].alive)
                {
                    closestBugInd = 0;
                    // Bugs farther than 10000 units are never chosen as nearest. With no closer
                    // rival, closestBugInd stays 0: the player's bug, or the bug itself when the
                    // cursor is at 0.
                    float minBugDist = 10000;
                    for (int i = 0; i < maxNumBugs; i++)
                    {
                        float bugDist;
                        if (bugs[i].exists & bugs[i].familyNum != bugs[thisBugInd].familyNum)
                        {                             
                            bugDist = Vector2.Distance(bugs[i].bodyPosVec, bugs[thisBugInd].bodyPosVec);
                            if (bugDist < minBugDist)
                            {
                                closestBugInd = i;
                                minBugDist = bugDist;                              
                            }
                            if (bugDist < interactionRadius)
                            {                                
                                //deploy appendages
                                int numAppendages = bugs[thisBugInd].appendages.Count;
                                for (int j = 0; j < numAppendages; j++)
                                {
                                    if (bugs[thisBugInd].appendages[j].exists)
                                    {
                                        //collision stuff
                                        int contactPointInd = 0;
                                        float outlineHalfWidth;
                                        // contactPointInd counts along with this foreach so the
                                        // same index selects the matching entry in attackStrength,
                                        // contactRadius and prevContactCenter.
                                        foreach (Vector2 contactCenter in bugs[thisBugInd].appendages[j].contactCenter)                                       
                                        {
                                            relPos = contactCenter - bugs[i].bodyPosVec;
                                            apptype = bugs[thisBugInd].appendages[j].appType;
                                            // The contact point is rotated by minus the other
                                            // bug's rotation about its center, which puts it in
                                            // that bug's unrotated body frame. appCheckPos is then
                                            // the center minus that point, so its sign is flipped,
                                            // which the symmetric ellipse test below does not
                                            // mind.
                                            appRotPos = rotatePos(bugs[i].bodyPosVec, -bugs[i].rotationDeg, relPos);
                                            appCheckPos = bugs[i].bodyPosVec - appRotPos;
                                            // Half-width of the other bug's ellipse at height Y:
                                            // widthRadius times sqrt(1 - Y²/heightRadius²).
                                            // Example: widthRadius 20, heightRadius 40 and Y 20
                                            // give about 17.3, so the point is inside if |X| <
                                            // 17.3. For |Y| beyond heightRadius the root is NaN,
                                            // the comparison is false, and the point counts as
                                            // outside.
                                            outlineHalfWidth = (float)Math.Sqrt(
                                                (bugs[i].widthRadius * bugs[i].widthRadius) * 
                                                (1 - appCheckPos.Y * appCheckPos.Y / (bugs[i].heightRadius * bugs[i].heightRadius)));
                                            //should work for eyes too even though not circular because in body reference frame
                                            if (Math.Abs(appCheckPos.X) < outlineHalfWidth)
                                            {
                                                // Meat-eating or mouth appendages start their
                                                // animation on any body contact, even if they deal
                                                // no damage.
                                                if (bugs[thisBugInd].appendages[j].eatMeatRateCoef > 0 |
                                                    bugs[thisBugInd].appendages[j].appType == (int)partTypes.mouth)
                                                {
                                                    bugs[thisBugInd].appendages[j].cyclingAnimation = true;                                                   
                                                }
                                                // Body hit: the target's body (appendage 0) loses
                                                // this contact point's attack strength, clamped at
                                                // 0. The attacking appendage loses the target body's
                                                // first attack strength, with no clamp.
                                                if (bugs[thisBugInd].appendages[j].attackStrength[contactPointInd] > 0)
                                                {
                                                    bugs[i].appendages[0].curHealth = Math.Max(bugs[i].appendages[0].curHealth - //fights accumulated damage
                                                        bugs[thisBugInd].appendages[j].attackStrength[contactPointInd], 0);
                                                    bugs[thisBugInd].appendages[j].curHealth = bugs[thisBugInd].appendages[j].curHealth - 
                                                        bugs[i].appendages[0].attackStrength[0];

                                                    // crashPt, crashVel, collisionOverlapDist,
                                                    // collisionDirVec and the two contact centers are
                                                    // shared fields. They keep only the most recent
                                                    // contact of the frame, and collisionPhysics reads
                                                    // them.
                                                    crashPt = Vector2.Lerp(contactCenter, bugs[i].appendages[0].contactCenter[0], 0.5f);
                                                    // Relative velocity estimate: how far the contact
                                                    // point moved since last frame, minus the target's
                                                    // body velocity, scaled down by 10000.
                                                    crashVel = ((bugs[thisBugInd].appendages[j].prevContactCenter[contactPointInd] - 
                                                        bugs[thisBugInd].appendages[j].contactCenter[contactPointInd]) - bugs[i].bodyVel) / 10000; //delat x over delta t
                                                    collisionOverlapDist = outlineHalfWidth - Math.Abs(appCheckPos.X); 
                                                    collisionDirVec = relPos;
                                                    thisContactCenter = contactCenter;
                                                    thatContactCenter = bugs[i].bodyPosVec;

                                                    if (bugs[thisBugInd].appendages[j].eatMeatRateCoef > 0)
                                                    {
                                                        // Food taken is the eater's per-second meat rate
                                                        // times frame seconds, capped by what the target
                                                        // holds, so this step never drives the target's food
                                                        // below zero. Example: 50 per second over 0.016 s
                                                        // takes 0.8.
                                                        foodAdd = Math.Min(bugs[i].food, bugs[thisBugInd].eatMeatPerSec * elapseSec);
                                                        bugs[thisBugInd].food = bugs[thisBugInd].food + foodAdd; //food add
                                                        bugs[i].food = bugs[i].food - foodAdd;
                                                        // The alive check makes sure a starved target is
                                                        // counted as a kill and a death only once, even if
                                                        // several contact points reach it in the same frame.
                                                        if (bugs[i].food <= 0 & bugs[i].alive)
                                                        {
                                                            famStats[bugs[thisBugInd].familyNum].kills = 
                                                                famStats[bugs[thisBugInd].familyNum].kills + 1;
                                                            famStats[bugs[i].familyNum].deaths = famStats[bugs[i].familyNum].deaths + 1;
                                                            bugs[i].alive = false;
                                                        }
                                                    }
                                                }
                                            }
                                            // This test runs for every contact point, touching or
                                            // not. The alive guard again limits the kill and death
                                            // to a single count.
                                            if (bugs[i].appendages[0].curHealth <= 0 & bugs[i].alive)
                                            {
                                                famStats[bugs[thisBugInd].familyNum].kills = //doesn't account killer being killed in that 
                                                //one set but individual management instead on a per appendage basis
                                                    famStats[bugs[thisBugInd].familyNum].kills + 1;                                                
                                                famStats[bugs[i].familyNum].deaths = famStats[bugs[i].familyNum].deaths + 1;
                                                bugs[i].alive = false;
                                            }
                                            

                                            // Appendage-against-appendage contacts: every contact
                                            // circle of this appendage against every circle of
                                            // each existing appendage of the other bug. Pairs
                                            // involving a movement-type appendage are skipped.
                                            int numThatAppends = bugs[i].appendages.Count;
                                            for (int k = 0; k < numThatAppends; k++)
                                            {
                                                if (bugs[i].appendages[k].exists)
                                                {
                                                    // thatContInd counts along with the inner foreach so
                                                    // it indexes the other appendage's contactRadius,
                                                    // attackStrength and prevContactCenter at the same
                                                    // position.
                                                    thatContInd = 0;
                                                    foreach (Vector2 otherContactCenter in bugs[i].appendages[k].contactCenter)
                                                    {
                                                        if (!(bugs[thisBugInd].appendages[j].appType == (int)partTypes.movement) &
                                                            !(bugs[i].appendages[k].appType == (int)partTypes.movement))
                                                        {
                                                            thisFam = bugs[thisBugInd].familyNum;
                                                            thatFam = bugs[i].familyNum;
                                                            originDist = Vector2.Distance(contactCenter, otherContactCenter);
                                                            contactDist = bugs[thisBugInd].appendages[j].contactRadius[contactPointInd] + bugs[i].appendages[k].contactRadius[thatContInd];
                                                            // Circles overlap when their center distance is less
                                                            // than the sum of their radii. Example: radii 5 and
                                                            // 3 with centers 6 apart overlap by 2, which becomes
                                                            // collisionOverlapDist.
                                                            if (originDist < contactDist)
                                                            {
                                                                if (bugs[thisBugInd].appendages[j].eatMeatRateCoef > 0 |
                                                                    bugs[thisBugInd].appendages[j].appType == (int)partTypes.mouth)
                                                                {
                                                                    bugs[thisBugInd].appendages[j].cyclingAnimation = true;                                                                   
                                                                }
                                                                // Damage is traded only when both contact points
                                                                // have positive attack strength. Otherwise an
                                                                // overlap only triggers animation and the appendage
                                                                // updates.
                                                                if (bugs[thisBugInd].appendages[j].attackStrength[contactPointInd] > 0 &
                                                                    bugs[i].appendages[k].attackStrength[thatContInd] > 0)
                                                                {
                                                                    // The lerp amount is the ratio of the two radii.
                                                                    // Radii 3 and 6 give 0.5, the midpoint, while a
                                                                    // larger first radius gives an amount above 1,
                                                                    // placing the point beyond the other center.
                                                                    crashPt = Vector2.Lerp(contactCenter, otherContactCenter, bugs[thisBugInd].appendages[j].contactRadius[contactPointInd] / bugs[i].appendages[k].contactRadius[thatContInd]);
                                                                    crashVel = ((bugs[thisBugInd].appendages[j].prevContactCenter[contactPointInd] - bugs[thisBugInd].appendages[j].contactCenter[contactPointInd]) -
                                                                        (bugs[i].appendages[k].prevContactCenter[thatContInd] - bugs[i].appendages[k].contactCenter[thatContInd])) / 10000; //delat x over delta t
                                                                    // This appendage takes damage and records the crash
                                                                    // only while the other bug is alive. The other
                                                                    // appendage is hit in either case.
                                                                    if (bugs[i].alive)
                                                                    {
                                                                        bugs[thisBugInd].appendages[j].curHealth = bugs[thisBugInd].appendages[j].curHealth - //fights accumulated damage
                                                                            bugs[i].appendages[k].attackStrength[thatContInd];
                                                                        bugs[thisBugInd].appendages[j].crashPt = crashPt;
                                                                        bugs[thisBugInd].appendages[j].crashVel = crashVel;
                                                                        collisionOverlapDist = contactDist - originDist;
                                                                        collisionDirVec = contactCenter - otherContactCenter;
                                                                        thisContactCenter = contactCenter;
                                                                        thatContactCenter = otherContactCenter;
                                                                    }
                                                                    bugs[i].appendages[k].curHealth = bugs[i].appendages[k].curHealth - //fights accumulated damage
                                                                        bugs[thisBugInd].appendages[j].attackStrength[contactPointInd];
                                                                    bugs[i].appendages[k].crashPt = crashPt;
                                                                    bugs[i].appendages[k].crashVel = crashVel;
                                                                }
                                                                // Both appendages are updated for every overlapping
                                                                // pair, so an appendage touching several circles is
                                                                // updated several times in one frame.
                                                                bugs[thisBugInd].appendages[j].update(gameTime.ElapsedGameTime);
                                                                bugs[i].appendages[k].update(gameTime.ElapsedGameTime);
                                                            }
                                                        }
                                                        thatContInd++;
                                                    }
                                                }
                                            }
                                            contactPointInd++;
                                        }
                                    }
                                }
                            }
                        }
                    }


                    // The brain gets the bug itself and its nearest rival, or slot 0 when no rival
                    // was within 10000 units.
                    bugs[thisBugInd].brain.updateAction(bugs[thisBugInd], bugs[closestBugInd]);                    
                }
                // The cursor advances past dead bugs too, so each pass of the outer loop uses up
                // one slot of the per-frame budget.
                thisBugInd++;
            }
                // Stores where the cursor stopped after this frame's share of bugs.
                lastBugInd = thisBugInd;
        }
        /// <summary>
        /// Turns the last contact recorded by checkCollisions into push and spin on both bugs. It
        /// reads the shared fields collisionOverlapDist, crashVel and collisionDirVec, so it is
        /// only meaningful after a contact has set them. Pairs involving a plant get no response.
        /// </summary>
        private void collisionPhysics(Bug thisBug,
            Bug thatBug, ref Vector2 thisContactCenter, ref Vector2 thatContactCenter)
        {
            if (!thisBug.isPlant && !thatBug.isPlant) //had problem can't rotate before pos with these thrust torques
            {
                // Force grows with overlap, relative speed and both bugs' grown masses. Example:
                // overlap 2, |crashVel| 0.001 and two bugs of mass 100 fully grown give 2 × 0.001
                // × 0.00001 × 10000 = 0.0002.
                collisionForce = collisionOverlapDist * crashVel.Length() * 0.00001f *
                    (thisBug.fullGrownMass * thisBug.appendages[0].percGrown * //perc grown fcator obsolete but 'active mass'
                    (thatBug.fullGrownMass * thatBug.appendages[0].percGrown));
                // Only the part of the force along the line from the contact center to this bug's
                // center becomes thrust. The other bug gets exactly the opposite thrust.
                Vector2 normVec = Vector2.Normalize(thisBug.bodyPosVec - thisContactCenter);
                Vector2 thisTraceVec = collisionForce * Vector2.Normalize(collisionDirVec);
                float newThrustDotVec = Vector2.Dot(thisTraceVec, normVec);
                thisBug.collisionThrust = newThrustDotVec * normVec;
                thatBug.collisionThrust = -thisBug.collisionThrust;

                body2AttackerAppVec = thisBug.bodyPosVec - thatContactCenter;
                var tempVec = thisBug.bodyPosVec - thisContactCenter;
                // Math.Sign of Atan2 follows the Y component of the difference: +1 for positive Y,
                // -1 for negative Y, and for zero Y +1 with negative X, else 0. That sign is
                // multiplied by the force left over after the thrust part and by the lever arm
                // from body center to contact center.
                thisBug.collisionTorque = Math.Sign(Math.Atan2(body2AttackerAppVec.Y - thisContactCenter.Y, body2AttackerAppVec.X - thisContactCenter.X)) *
                    (collisionForce - newThrustDotVec) * tempVec.Length();

                // The other bug's torque uses the same formula with the two contact centers
                // exchanged.
                body2AttackerAppVec = thatBug.bodyPosVec - thisContactCenter;
                tempVec = thatBug.bodyPosVec - thatContactCenter;
                thatBug.collisionTorque = Math.Sign(Math.Atan2(body2AttackerAppVec.Y - thatContactCenter.Y, body2AttackerAppVec.X - thatContactCenter.X)) *
                    (collisionForce - newThrustDotVec) * tempVec.Length();
            }
        }

        /// <summary>
        /// Slot 0 is never removed. Given operator precedence, an existing bug is removed when its
        /// food is at or below zero, or when it is dead and bugCount equals maxNumBugs. Otherwise
        /// dead bugs stay as food until eaten down.
        /// </summary>
        private void removeDeadBugs()
        {
            for (int i = 1; i < bugCount; i++) //exclude player for now
            {
                if (bugs[i].exists && bugs[i].food <= 0 | (!bugs[i].alive & bugCount == maxNumBugs))
                {
                    bugs[i].exists = false;
                    // updateInd is clamped to the last valid slot whenever a bug is removed.
                    updateInd = Math.Min(updateInd, bugCount - 1);
                    livingBugCount--;
                }
            }
        }
        /// <summary>
        /// Returns the nearest existing bug of another family within 10000 units that is alive or
        /// still holds food, so corpses remain targets until eaten. If none qualifies, the
        /// passed-in index is returned unchanged.
        /// </summary>
        private int findClosestNonFam(int closestBugInd, Bug thisBug)
        {
            float tempDist;
            float minBugDist = 10000;
            for (int i = 0; i < maxNumBugs; i++)
            {
                if (bugs[i].exists)
                {
                    tempDist = Vector2.Distance(thisBug.bodyPosVec, bugs[i].bodyPosVec);
                    if (tempDist < minBugDist & thisBug.familyNum != bugs[i].familyNum 
                        & (bugs[i].alive | bugs[i].food > 0)) //so corpes have their own strategies pursued
                    {
                        minBugDist = tempDist;
                        closestBugInd = i;
                    }
                }
            }
            return closestBugInd;
        }
        /// <summary>
        /// The first existing bug in index order takes keyboard and gamepad input, normally bug 0.
        /// Every later existing bug copies its move option and thrust and torque levels from its
        /// brain. Nothing moves while the new-bug choice is pending.
        /// </summary>
        private void updateMovement()
        {
            bool firstTimeThrough = true;
            for (int i = 0; i < maxNumBugs; i++)
            {
                if (bugs[i].exists & !askPlayerIfWantsNewBug)
                {
                    if (firstTimeThrough)
                    {
                        leftThumbVec = GamePad.GetState(playerInd).ThumbSticks.Left;
                        rightThumbVec = GamePad.GetState(playerInd).ThumbSticks.Right;
                        KeyboardState keystate = Keyboard.GetState();
                        if (keystate.IsKeyDown(Keys.R))
                        {
                            // Holding R revives the bug and raises its food by 2 % per frame up to
                            // maxFood. Example: 50 becomes 51. Food at 0 stays 0 even though alive
                            // is set.
                            bugs[i].food = Math.Min(bugs[i].maxFood, bugs[i].food * 1.02f);
                            bugs[i].alive = true;
                        }
                        if (keystate.IsKeyDown(Keys.Up) | leftThumbVec.Y > 0 | rightThumbVec.Y > 0| GamePad.GetState(playerInd).DPad.Up == ButtonState.Pressed)
                        {
                            bugs[i].curThrustDir = (int)Bug.moveOptions.Up; //accel forward
                            // Only the left stick scales thrust. Keys, D-pad and right stick give
                            // full strength: 1 forward, -1 in reverse. The stick's negative Y in
                            // reverse matches the -1 used for keys.
                            if (leftThumbVec.Y > 0) //if using thumb stick modulate thrust by pressure
                            {
                                bugs[i].forwardThrustLevel = leftThumbVec.Y;
                            }
                            else
                            {
                                bugs[i].forwardThrustLevel = 1;
                            }
                        }
                        else if (keystate.IsKeyDown(Keys.Down) | leftThumbVec.Y < 0 | rightThumbVec.Y < 0 | GamePad.GetState(playerInd).DPad.Down == ButtonState.Pressed)
                        {
                            bugs[i].curThrustDir = (int)Bug.moveOptions.Down; //accel reverse
                            if (leftThumbVec.Y < 0) //if using thumb stick modulate thrust by pressure
                            {
                                bugs[i].forwardThrustLevel = leftThumbVec.Y;
                            }
                            else
                            {
                                bugs[i].forwardThrustLevel = -1;
                            }
                        }
                        else
                        {
                            bugs[i].forwardThrustLevel = 0;
                        }
                        // Turning is decided separately from thrust and overwrites curThrustDir. A
                        // bug moving forward and turning at once ends with Left or Right.
                        if (keystate.IsKeyDown(Keys.Left) | leftThumbVec.X < 0 | rightThumbVec.X < 0 | GamePad.GetState(playerInd).DPad.Left == ButtonState.Pressed)
                        {
                            bugs[i].curThrustDir = (int)Bug.moveOptions.Left; //turn left
                            // Left turns give rightTrqLevel a negative value: the stick's X, or -1
                            // from keys and D-pad.
                            if (leftThumbVec.X < 0) //if using thumb stick modulate torque by pressure
                            {
                                bugs[i].rightTrqLevel = leftThumbVec.X;
                            }
                            else
                            {
                                bugs[i].rightTrqLevel = -1;
                            }
                        }
                        else if (keystate.IsKeyDown(Keys.Right) | leftThumbVec.X > 0 | rightThumbVec.X > 0 | GamePad.GetState(playerInd).DPad.Right == ButtonState.Pressed)
                        {
                            bugs[i].curThrustDir = (int)Bug.moveOptions.Right; //turn right
                            if (leftThumbVec.X > 0) //if using thumb stick modulate torque by pressure
                            {
                                bugs[i].rightTrqLevel = leftThumbVec.X;
                            }
                            else
                            {
                                bugs[i].rightTrqLevel = 1;
                            }
                        }
                        else
                        {
                            // With no turn input, curThrustDir becomes None even while Up or Down
                            // is held, so forwardThrustLevel alone carries the thrust in that
                            // case.
                            bugs[i].curThrustDir = (int)Bug.moveOptions.None; //stop turn
                            bugs[i].rightTrqLevel = 0;
                        }
                        firstTimeThrough = false;
                    }
                    else
                    {
                        bugs[i].brain.updateMoveOption();
                        bugs[i].curThrustDir = bugs[i].brain.moveOption;
                        bugs[i].rightTrqLevel = bugs[i].brain.rightTrqLevel;
                        bugs[i].forwardThrustLevel = bugs[i].brain.forwardThrustLevel;
                    }
                }
            }
        }
        /// <summary>
        /// Adding and then subtracting rotOrigin cancels out, so the result is rotOrigin plus the
        /// relative offset rotated by rotationDeg, as an absolute position. Example: origin (10,
        /// 0), offset (1, 0) and 90° give (10, 1).
        /// </summary>
        private Vector2 rotatePos(Vector2 rotOrigin, float rotationDeg, Vector2 posRelToOrigin)
        {
            //not relative to the rotation origin
            Vector2 beforeRotatePos;
            Vector2 afterRotatePos;
            float radRot = MathHelper.ToRadians(rotationDeg);
            Matrix matrot = Matrix.CreateRotationZ(radRot);
            beforeRotatePos = rotOrigin + posRelToOrigin;
            afterRotatePos = Vector2.Transform(beforeRotatePos - rotOrigin, matrot) + rotOrigin;
            return afterRotatePos;
        }
        /// <summary>
        /// The first call after start only clears firstTimeStep. Later calls find the first bug
        /// below bugCount flagged newPlayerBug, store its slot in newBugInd (or -1 if none) and
        /// clear that one flag, so several flagged bugs need several calls.
        /// </summary>
        public void cancelNewBug()
        {
            if (firstTimeStep)
            {
                firstTimeStep = false;
            }
            else
            {
                bool found = false;
                for (int i = 0; !found & i < bugCount; i++)
                {
                    if (bugs[i].newPlayerBug)
                    {
                        newBugInd = i;
                        found = true;
                    }
                }
                if (!found)
                {
                    newBugInd = -1;
                }
                if (newBugInd != -1)
                {
                    bugs[newBugInd].newPlayerBug = false;
                }
            }
        }
        /// <summary>
        /// Static predicate returning the bug's newPlayerBug flag, in the same form as the other
        /// LINQ predicates.
        /// </summary>
        public static bool newBug(Bug bug)
        {
            if (bug.newPlayerBug)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Draws one frame in one of three modes: the new-bug choice screen, one reinitializing
        /// call of modifyNewBug on the first frame after the choice closes, or the running game.
        /// The running mode also detects winning and losing. Win handling rebuilds the population
        /// for the next level here, inside Draw.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            spriteBatch.Begin();
            getModifyBugUserInput(gameTime);
            Vector2 fadeTextPos = new Vector2();
            // The level-up message fades by multiplying its colors by nextLevTextFade. The value
            // drops 0.001 per frame, so from 1 it takes 1000 frames, about 16.7 s at 60 frames per
            // second.
            if (nextLevTextFade > 0)
            {
                string tempDispString = "Next level reached";
                fadeTextPos.X = (viewportSize.X / 2) - spriteFont.MeasureString(tempDispString).X / 2;
                fadeTextPos.Y = (viewportSize.Y / 4);
                spriteBatch.DrawString(spriteFont, tempDispString, fadeTextPos, Color.Blue * nextLevTextFade);
                tempDispString = "Your family reproduced and split into rival factions";
                fadeTextPos.Y = fadeTextPos.Y + 40;
                fadeTextPos.X = (viewportSize.X / 2) - spriteFont.MeasureString(tempDispString).X / 2;
                spriteBatch.DrawString(spriteFont, tempDispString, fadeTextPos, Color.Black * nextLevTextFade);
                nextLevTextFade = nextLevTextFade - 0.001f;
            }
            if (askPlayerIfWantsNewBug)
            {
                if (noBackgroundYet)
                {
                    spriteBatch.Draw(tempStartBackground, tempStartBackRec, Color.White);
                }
                modifyNewBug(out textDrawPos, out textString, gameTime, false);
                prevAskPlayerIfWantsNewBug = true;
            }
            else if (prevAskPlayerIfWantsNewBug) //here need to reinit vars
            {
                prevAskPlayerIfWantsNewBug = false;
                modifyNewBug(out textDrawPos, out textString, gameTime, true);
            }
            else //run game
            {
                //draw instructions
                showGameRunningText(gameTime.ElapsedGameTime.Milliseconds / 1000f, out textDrawPos);
                for (int i = 0; i < maxNumBugs; i++)
                {
                    if (bugs[i].exists)
                    {
                        // Bugs more than 2000 units from the controlled bug are not drawn.
                        float tempBugDist = Vector2.Distance(bugs[i].bodyPosVec, bugs[0].bodyPosVec);
                        if (tempBugDist < 2000) //75% of diagonal length of screen at low zoom out level
                        {
                            bugs[i].draw(spriteBatch, posAdj, -1, false, textureList, i, gameTime, -1);
                        }

                    }
                }
                //draw minimap
                spriteBatch.Draw(miniMapBackground, miniMapBackgroundRectangle, Color.Gray);
                Vector2 relMiniMapShiftVec;
                for (int i = 0; i < maxNumBugs; i++)
                {
                    if (bugs[i].exists)
                    {
                        // The shift moves the controlled bug to the minimap center. Its position
                        // plus the shift equals worldSize, and divided by twice worldSize that
                        // gives 0.5. Example: world width 1000, player at 300 and bug at 800 give
                        // (800 + 700) / 2000 = 0.75 of the minimap width.
                        relMiniMapShiftVec.X = worldSize.X - bugs[0].bodyPosVec.X; //first is world center X
                        relMiniMapShiftVec.Y = worldSize.Y - bugs[0].bodyPosVec.Y;
                        //scale X and Y positions by minimap rectangle width and Y//first term is location of relative minimap rectangle
                        miniMapBugPosVec.X = miniMapRectangle.X + (((bugs[i].bodyPosVec.X + relMiniMapShiftVec.X) /
                            (worldSize.X * 2)) * miniMapRectangle.Width);
                        miniMapBugPosVec.Y = miniMapRectangle.Y + (((bugs[i].bodyPosVec.Y + relMiniMapShiftVec.Y) /
                            (worldSize.Y * 2)) * miniMapRectangle.Height);

                        // Family 0 is drawn white, plants green and all others red. A plant in
                        // family 0 would show white.
                        if (bugs[i].familyNum == 0)
                        {
                            spriteBatch.Draw(dot, miniMapBugPosVec, Color.White);
                        }
                        else if (bugs[i].isPlant)
                        {
                            spriteBatch.Draw(dot, miniMapBugPosVec, Color.Green);
                        }
                        else
                        {
                            spriteBatch.Draw(dot, miniMapBugPosVec, Color.Red);
                        }
                    }
                }
                // The level is won when numOtherAnimals is zero while the controlled bug lives.
                // winRecorded makes the level-up steps below run once.
                if (numOtherAnimals == 0 & bugs[0].alive) // winning
                {
                    if (!winRecorded)
                    {
                        winRecorded = true;
                        score = level;
                        winSound.Play();
                        // Keeps up to eight existing plants. Every further existing plant and
                        // every empty slot is overwritten with a copy of bug 0 at a random world
                        // position, with its food set to maxFood times its grown fraction. The
                        // table therefore ends full.
                        int maxNumPlants = 8;
                        int plantInd;
                        plantInd = 0;
                        for (int j = 0; j < maxNumBugs; j++)
                        {
                            if (bugs[j].exists & bugs[j].isPlant & plantInd < maxNumPlants)
                            {
                                plantInd++;
                            }
                            else if ((bugs[j].exists & bugs[j].isPlant & plantInd == maxNumPlants) | !bugs[j].exists)
                            {
                                bugs[j].unInitalized = true;
                                bugs[j].createBug(bugs[0], true, false, false);
                                bugs[j].maxFood = bugs[0].maxFood;
                                bugs[j].food = bugs[j].maxFood * bugs[j].appendages[0].percGrown;
                                bugs[j].Update(gameTime);
                                bugs[j].isPlant = false;
                                bugs[j].bodyPosVec.X = randNum.Next(0, (int)worldSize.X);
                                bugs[j].bodyPosVec.Y = randNum.Next(0, (int)worldSize.Y);
                            }
                        }
                        int famInd;
                        famInd = 0;
                        newFamPlantInd = maxNumBugs - 1;
                        cumNewFamBugs = 0;
                        // Families are reassigned in slot order. Plants get descending numbers
                        // starting at maxNumBugs-1. Animals fill family 0 with playerStartBugs
                        // members, then families 1, 2 and so on with otherNumStartBugs each.
                        // Example: 3 and 4 put the first three animals in family 0 and the next
                        // four in family 1.
                        for (int j = 0; j < maxNumBugs; j++)
                        {
                            if (bugs[j].exists)
                            {
                                if (bugs[j].isPlant)
                                {
                                    bugs[j].familyNum = newFamPlantInd;
                                    newFamPlantInd = newFamPlantInd - 1; //needs further work for larger num plants than original initial plants
                                }
                                else //only if not plant
                                {
                                    bugs[j].familyNum = famInd;
                                    if (famInd != 0)
                                    {
                                        // Only rival families are adjusted to the new level.
                                        // Family 0 keeps copies of the player's bug unchanged.
                                        bugs[j].changeToLevelBug(level);
                                    }
                                    cumNewFamBugs++;
                                    if ((famInd == 0 & cumNewFamBugs >= playerStartBugs) || (!(famInd == 0) & cumNewFamBugs >= otherNumStartBugs))
                                    {
                                        famInd++;
                                        cumNewFamBugs = 0; //starts over
                                    }
                                }
                            }
                        }
                        // Level advances and the fade text restarts at full opacity.
                        prevLev = level;
                        level++;
                        nextLevTextFade = 1;
                        levelString.Replace(Convert.ToString(prevLev), Convert.ToString(level));
                        cumInvMilSecs = 0;
                        // Each level gives the player one fewer starting bug, down to 1, and
                        // rivals one more, up to maxNumBugs.
                        if (playerStartBugs > 1)
                        {
                            playerStartBugs--;
                        }
                        if (otherNumStartBugs < maxNumBugs)
                        {
                            otherNumStartBugs++;
                        }
                    }
                }
                else
                {
                    // winSecs accumulates time on every running frame without a win.
                    winSecs = winSecs + gameTime.ElapsedGameTime.Milliseconds / 1000f;
                }
                if (!bugs[0].alive)
                {
                    // Checking gameOver before setting it plays the loss sound only on the frame
                    // where the player's bug is first found dead.
                    if (!gameOver)
                    {
                        lossSound.Play();
                    }
                    gameOver = true;
                    textDrawPos.Y = (viewportSize.Y / 2) - 120;
                    textString = "Your Species is Extinct";
                    // Centering uses the text width multiplied by the 1.2 draw scale, so the
                    // larger title is centered correctly.
                    textDrawPos.X = (viewportSize.X / 2) - (1.2f * spriteFont.MeasureString(textString).X / 2);
                    spriteBatch.DrawString(spriteFont, textString, textDrawPos, Color.Black, 0, Vector2.Zero, 1.2f, SpriteEffects.None, 0.1f);
                    textDrawPos.Y = textDrawPos.Y + 60;
                    textString = "Start";
                    textDrawPos.X = (viewportSize.X / 2) - spriteFont.MeasureString(textString).X / 2;
                    spriteBatch.DrawString(spriteFont, textString, textDrawPos, Color.Black, 0, Vector2.Zero, 1, SpriteEffects.None, 0.1f);
                }
                if (gameOver)
                {
                    // Credits are drawn on every frame after the game ends. showCredits returns
                    // its last credit line into textString.
                    textString = showCredits(gameTime, textString);
                }
                newBugInit = true;
            }
            spriteBatch.End();
            base.Draw(gameTime);
            // On the very first frame the choice flag is set after drawing, so the new-bug screen
            // appears from the next frame.
            if (firstTimeStep)
            {
                askPlayerIfWantsNewBug = true;
            }
        }
        /// <summary>
        /// A new sound instance is made only to play, so Stop acts on the instance that plays. The
        /// intro loops only if it is not already playing and the player has never had a live bug.
        /// </summary>
        public void playStopIntro(bool playIntro)
        {
            // The intro starts only when asked, not already looping and before the player has
            // controlled a bug. Repeated calls with true do not stack instances.
            if (playIntro & !introPlaying & !playerWasAlive)
            {
                introSoundInstance = introSound.CreateInstance();
                introSoundInstance.IsLooped = true;
                introSoundInstance.Play();
                introPlaying = true;
            }
            else if (!playIntro)
            {
                // Looping is turned off before Stop on the current instance.
                introPlaying = false;
                introSoundInstance.IsLooped = false;
                introSoundInstance.Stop();
            }
        }
        /// <summary>
        /// Draws two fixed white lines, a Credits heading and one rotating credit line. The credit
        /// line is picked by creditSecs, which grows with frame time. Each of ten entries shows for
        /// creditChangeSec seconds. Example: with 3 s per entry, the third shows from 6 to 9 s.
        /// After ten periods the timer resets.
        /// </summary>
        private string showCredits(GameTime gameTime, string textString)
        {
            Vector2 textDrawPos = new Vector2();
            textDrawPos.Y = (viewportSize.Y * 0.8f) - 100;
            textString = "Watch for an improved and expanded PC version.";
            textDrawPos.X = (viewportSize.X / 2) - spriteFont.MeasureString(textString).X / 2;
            spriteBatch.DrawString(spriteFont, textString, textDrawPos, Color.White);
            textDrawPos.Y = textDrawPos.Y + 40;
            textString = "Available soon at: www.bugsgame.example";
            textDrawPos.X = (viewportSize.X / 2) - spriteFont.MeasureString(textString).X / 2;
            spriteBatch.DrawString(spriteFont, textString, textDrawPos, Color.White);
            textString = "Credits";
            textDrawPos.X = (viewportSize.X / 2) - (spriteFont.MeasureString(textString).X / 2);
            textDrawPos.Y = viewportSize.Y * 0.8f - 0;
            spriteBatch.DrawString(spriteFont, textString, textDrawPos, Color.Black, 0, Vector2.Zero, 1, SpriteEffects.None, 0.1f);
            creditSecs = creditSecs + gameTime.ElapsedGameTime.Milliseconds / 1000f;
            if (creditSecs < creditChangeSec * 1)
            {
                textString = "Music: Arteria3d";
            }
            else if (creditSecs < creditChangeSec * 2)
            {
                textString = "Most crab images: Dana Ellis, ODFW";
            }
            else if (creditSecs < creditChangeSec * 3)
            {
                textString = "Significant advice on colors & other things: Jamie Holt";
            }
            else if (creditSecs < creditChangeSec * 4)
            {
                textString = "Turtle limbs (Lee Parker): shutterstock";
            }
            else if (creditSecs < creditChangeSec * 5)
            {
                textString = "Sea Anemones (photouser01): shutterstock";
            }
            else if (creditSecs < creditChangeSec * 6)
            {
                textString = "Yellow sea plant (photouser02): shutterstock";
            }
            else if (creditSecs < creditChangeSec * 7)
            {
                textString = "Frog legs (photouser03): shutterstock";
            }
            else if (creditSecs < creditChangeSec * 8)
            {
                textString = "Beetle mandible (Alex Morgan): shutterstock";
            }
            else if (creditSecs < creditChangeSec * 9)
            {
                textString = "Space Images: NASA";
            }
            else if (creditSecs < creditChangeSec * 10)
            {
                textString = "Everything else: Sam Carter";
            }
            else
            {
                // On the reset frame no entry is chosen, so textString still holds the heading
                // text and that is drawn once in the credit line's place.
                creditSecs = 0;
            }
            textDrawPos.X = (viewportSize.X / 2) - (spriteFont.MeasureString(textString).X / 2);
            textDrawPos.Y = (viewportSize.Y * 0.8f) + 40;
            spriteBatch.DrawString(spriteFont, textString, textDrawPos, Color.Black, 0, Vector2.Zero, 1, SpriteEffects.None, 0.1f);
            // The returned string is whatever was drawn on the credit line this frame.
            return textString;
        }
    }
}
