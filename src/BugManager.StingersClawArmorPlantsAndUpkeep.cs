using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;


namespace EvolutionFightingForSurvival
{
    public partial class BugManager : DrawableGameComponent
    {

        #region define static parts

        /// <summary>
        /// Builds the Stinger entry and appends it to partsChars. It writes shared scratch fields,
        /// so every value passed to PartChars must be set before the Add at the end, or the
        /// previous part's value is reused.
        /// </summary>
        private void defineScorpionTail(ContentManager contentManager)
        {
            partName = "Stinger";
            thisAppTexture = textureList[(Int32)partOpts.scorpionTail];
            textureWidth = thisAppTexture.Width;
            textureHeight = thisAppTexture.Height;
            numFrames = 12;

            // set the attack array (can be different for different animations of the bug to split up where the damage occurs)
            attackPosPerc = new Vector2[12];
            attackPosPerc[0].X = -0.45f;
            attackPosPerc[0].Y = 0.1f;
            attackPosPerc[1].X = -0.40f;
            attackPosPerc[1].Y = 0.05f;
            attackPosPerc[2].X = -0.30f;
            attackPosPerc[2].Y = 0.05f;
            attackPosPerc[3].X = -0.25f;
            attackPosPerc[3].Y = 0.50f;
            attackPosPerc[4].X = -0.25f;
            attackPosPerc[4].Y = 0.50f;
            attackPosPerc[5].X = 0.10f;
            attackPosPerc[5].Y = 0.90f;
            attackPosPerc[6].X = 0.40f;
            attackPosPerc[6].Y = 0.50f;
            attackPosPerc[7].X = 0.45f;
            attackPosPerc[7].Y = 0.20f;
            attackPosPerc[8].X = 0.30f;
            attackPosPerc[8].Y = 0.05f;
            attackPosPerc[9].X = 0.25f;
            attackPosPerc[9].Y = 0.30f;
            attackPosPerc[10].X = -0.40f;
            attackPosPerc[10].Y = 0.50f;
            attackPosPerc[11].X = -0.45f;
            attackPosPerc[11].Y = 0.1f;


            // Outer list index matches the attack radius index: entry 0 goes with
            // attackRadiusPerc[0], entry 1 with [1], entry 2 with [2].
            attackPosList = new List<Vector2[]>(20);
            attackPosList.Add(attackPosPerc);

            // Second circle follows the tail through the same 12 frames but stays closer to the
            // body.
            attackPosPerc = new Vector2[12];
            attackPosPerc[0].X = -0.2f;
            attackPosPerc[0].Y = 0.2f;
            attackPosPerc[1].X = -0.15f;
            attackPosPerc[1].Y = 0.3f;
            attackPosPerc[2].X = -0.1f;
            attackPosPerc[2].Y = 0.35f;
            attackPosPerc[3].X = 0f;
            attackPosPerc[3].Y = 0.5f;
            attackPosPerc[4].X = 0f;
            attackPosPerc[4].Y = 0.45f;
            attackPosPerc[5].X = 0.2f;
            attackPosPerc[5].Y = 0.40f;
            attackPosPerc[6].X = 0.2f;
            attackPosPerc[6].Y = 0.40f;
            attackPosPerc[7].X = 0.2f;
            attackPosPerc[7].Y = 0.30f;
            attackPosPerc[8].X = 0.2f;
            attackPosPerc[8].Y = 0.30f;
            attackPosPerc[9].X = 0f;
            attackPosPerc[9].Y = 0.40f;
            attackPosPerc[10].X = -0.2f;
            attackPosPerc[10].Y = 0.40f;
            attackPosPerc[11].X = -0.2f;
            attackPosPerc[11].Y = 0.20f;
            attackPosList.Add(attackPosPerc);

            // Third circle holds still at (0.2, 0.6) on every frame, so the holding area does not
            // move while the tail swings.
            attackPosPerc = new Vector2[12];
            attackPosPerc[0].X = 0.2f;
            attackPosPerc[0].Y = 0.6f;
            attackPosPerc[1].X = 0.2f;
            attackPosPerc[1].Y = 0.6f;
            attackPosPerc[2].X = 0.2f;
            attackPosPerc[2].Y = 0.6f;
            attackPosPerc[3].X = 0.2f;
            attackPosPerc[3].Y = 0.6f;
            attackPosPerc[4].X = 0.2f;
            attackPosPerc[4].Y = 0.6f;
            attackPosPerc[5].X = 0.2f;
            attackPosPerc[5].Y = 0.6f;
            attackPosPerc[6].X = 0.2f;
            attackPosPerc[6].Y = 0.6f;
            attackPosPerc[7].X = 0.2f;
            attackPosPerc[7].Y = 0.6f;
            attackPosPerc[8].X = 0.2f;
            attackPosPerc[8].Y = 0.6f;
            attackPosPerc[9].X = 0.2f;
            attackPosPerc[9].Y = 0.6f;
            attackPosPerc[10].X = 0.2f;
            attackPosPerc[10].Y = 0.6f;
            attackPosPerc[11].X = 0.2f;
            attackPosPerc[11].Y = 0.6f;
            attackPosList.Add(attackPosPerc);



            // One radius per attack circle, as a fraction of the part size. Keep this the same
            // length as attackPosList and attackStrength.
            attackRadiusPerc = new float[3];
            attackRadiusPerc[0] = 0.1f;
            attackRadiusPerc[1] = 0.2f;
            attackRadiusPerc[2] = 0.7f;

            // Damage for each circle, in the same order as the radii: 60 for the tip circle and 40
            // for the middle one.
            attackStrength = new Int32[3];
            attackStrength[0] = 60;
            attackStrength[1] = 40;
            attackStrength[2] = -1;  // third (inner) radius is for helping and holding has no damage

            maxHealth = 80;




            evolveOpts = new List<Int32>(10);  // no need to set the capacity, lists dynamically update size as they go
            

            // The parts this one can evolve into. scorpionTailBigSpike is the Big Stinger, so the
            // two stinger parts can evolve into each other.
            evolveOpts.Add((Int32)partOpts.spike); // the evolve options that this base part can evolve into
            evolveOpts.Add((Int32)partOpts.earwigTail);
            evolveOpts.Add((Int32)partOpts.scorpionTailBigSpike);




            nomMassPerPix = 0.1f;
            part2ImageScalar = 0.1f;
            imageScale = 1f;
            // With thrust at zero, thrustDeg and thrustRevCoef have nothing to act on for this
            // part.
            thrustCoef = 0f; // this part doesn't move by itself
            thrustDeg = 0f;
            thrustRevCoef = 0f;
            eatMeatRateCoef = 0f;
            framesPerSec = 25f;

            nomDragCoef = 0.02f;
            activatedDragCoef = 0.01f;
            symetrical = false;


            // Sound is loaded from Content/Sounds, so the asset name must match a built content
            // item or Load throws.
            soundEffect = contentManager.Load<SoundEffect>("Sounds\\bigScorpion"); // must put sounds in Modern cotent and build for windows
            // Must be below numFrames (12), or the sound frame is never reached. 11 fires it on
            // the last frame.
            soundStartFrameInd = 11; // choose the frame that it should fire the sound at


            destroySoundEffect = contentManager.Load<SoundEffect>("Sounds\\breakingIce");



            isPlant = false;


            // Slot type is partTypes.attack while the part option is scorpionTail. The four bools are
            // passed in the same order for every part, so keep that order when editing.
            partsChars.Add(new PartChars((Int32)partTypes.attack, (Int32)partOpts.scorpionTail, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth,
                                         framesPerSec, part2ImageScalar, imageScale, false, false, false, false,
                                         nomDragCoef, activatedDragCoef,
                                         soundEffect, soundStartFrameInd, destroySoundEffect,
                                         textureWidth, textureHeight, numFrames,
                                         nomMassPerPix, thrustCoef, thrustDeg, thrustRevCoef, eatMeatRateCoef, symetrical, isPlant, partName));




        



        }


        /// <summary>
        /// Same layout as the Stinger, with a bigger image (1.3), a wider and stronger tip circle,
        /// more health, and the sound firing early, on frame 2.
        /// </summary>
        private void defineScorpionTailBigSpike(ContentManager contentManager)
        {
            partName = "Big Stinger";
            thisAppTexture = textureList[(Int32)partOpts.scorpionTailBigSpike];
            textureWidth = thisAppTexture.Width;
            textureHeight = thisAppTexture.Height;
            numFrames = 12;

            // set the attack array (can be different for different animations of the bug to split up where the damage occurs)
            attackPosPerc = new Vector2[12];
            attackPosPerc[0].X = -0.45f;
            attackPosPerc[0].Y = 0.1f;
            attackPosPerc[1].X = -0.40f;
            attackPosPerc[1].Y = 0.05f;
            attackPosPerc[2].X = -0.30f;
            attackPosPerc[2].Y = 0.05f;
            attackPosPerc[3].X = -0.25f;
            attackPosPerc[3].Y = 0.50f;
            attackPosPerc[4].X = -0.25f;
            attackPosPerc[4].Y = 0.50f;
            attackPosPerc[5].X = 0.10f;
            attackPosPerc[5].Y = 0.90f;
            attackPosPerc[6].X = 0.40f;
            attackPosPerc[6].Y = 0.50f;
            attackPosPerc[7].X = 0.45f;
            attackPosPerc[7].Y = 0.20f;
            attackPosPerc[8].X = 0.30f;
            attackPosPerc[8].Y = 0.05f;
            attackPosPerc[9].X = 0.25f;
            attackPosPerc[9].Y = 0.30f;
            attackPosPerc[10].X = -0.40f;
            attackPosPerc[10].Y = 0.50f;
            attackPosPerc[11].X = -0.45f;
            attackPosPerc[11].Y = 0.1f;

            attackPosList = new List<Vector2[]>(20);
            attackPosList.Add(attackPosPerc);

            attackPosPerc = new Vector2[12];
            attackPosPerc[0].X = -0.2f;
            attackPosPerc[0].Y = 0.2f;
            attackPosPerc[1].X = -0.15f;
            attackPosPerc[1].Y = 0.3f;
            attackPosPerc[2].X = -0.1f;
            attackPosPerc[2].Y = 0.35f;
            attackPosPerc[3].X = 0f;
            attackPosPerc[3].Y = 0.5f;
            attackPosPerc[4].X = 0f;
            attackPosPerc[4].Y = 0.45f;
            attackPosPerc[5].X = 0.2f;
            attackPosPerc[5].Y = 0.40f;
            attackPosPerc[6].X = 0.2f;
            attackPosPerc[6].Y = 0.40f;
            attackPosPerc[7].X = 0.2f;
            attackPosPerc[7].Y = 0.30f;
            attackPosPerc[8].X = 0.2f;
            attackPosPerc[8].Y = 0.30f;
            attackPosPerc[9].X = 0f;
            attackPosPerc[9].Y = 0.40f;
            attackPosPerc[10].X = -0.2f;
            attackPosPerc[10].Y = 0.40f;
            attackPosPerc[11].X = -0.2f;
            attackPosPerc[11].Y = 0.20f;
            attackPosList.Add(attackPosPerc);

            attackPosPerc = new Vector2[12];
            attackPosPerc[0].X = 0.2f;
            attackPosPerc[0].Y = 0.6f;
            attackPosPerc[1].X = 0.2f;
            attackPosPerc[1].Y = 0.6f;
            attackPosPerc[2].X = 0.2f;
            attackPosPerc[2].Y = 0.6f;
            attackPosPerc[3].X = 0.2f;
            attackPosPerc[3].Y = 0.6f;
            attackPosPerc[4].X = 0.2f;
            attackPosPerc[4].Y = 0.6f;
            attackPosPerc[5].X = 0.2f;
            attackPosPerc[5].Y = 0.6f;
            attackPosPerc[6].X = 0.2f;
            attackPosPerc[6].Y = 0.6f;
            attackPosPerc[7].X = 0.2f;
            attackPosPerc[7].Y = 0.6f;
            attackPosPerc[8].X = 0.2f;
            attackPosPerc[8].Y = 0.6f;
            attackPosPerc[9].X = 0.2f;
            attackPosPerc[9].Y = 0.6f;
            attackPosPerc[10].X = 0.2f;
            attackPosPerc[10].Y = 0.6f;
            attackPosPerc[11].X = 0.2f;
            attackPosPerc[11].Y = 0.6f;
            attackPosList.Add(attackPosPerc);


            attackRadiusPerc = new float[3];
            // The tip circle is wider than the middle circle (0.3 against 0.2), the reverse of the
            // small Stinger's 0.1 and 0.2.
            attackRadiusPerc[0] = 0.3f;  // define the first radius as 30%
            attackRadiusPerc[1] = 0.2f;
            attackRadiusPerc[2] = 0.7f;

            attackStrength = new Int32[3];
            attackStrength[0] = 70;
            attackStrength[1] = 30;
            attackStrength[2] = -1;  // third (inner) radius is for helping and holding has no damage

            maxHealth = 90;




            evolveOpts = new List<Int32>(10);  // no need to set the capacity, lists dynamically update size as they go
            


            evolveOpts.Add((Int32)partOpts.spike); // the evolve options that this base part can evolve into
            evolveOpts.Add((Int32)partOpts.earwigTail);
            // scorpionTail is the Stinger, so the big stinger can evolve back into the small one.
            evolveOpts.Add((Int32)partOpts.scorpionTail);



            
            nomMassPerPix = 0.1f;
            part2ImageScalar = 0.1f;
            imageScale = 1.3f;
            thrustCoef = 0f; // this part doesn't move by itself
            thrustDeg = 0f;
            thrustRevCoef = 0f;
            eatMeatRateCoef = 0f;
            framesPerSec = 20f;

            nomDragCoef = 0.02f;
            activatedDragCoef = 0.01f;
            symetrical = false;


            soundEffect = contentManager.Load<SoundEffect>("Sounds\\bigScorpion"); // must put sounds in Modern cotent and build for windows
            // The sound fires on frame 2 of 12, early in the strike, where the small stinger fires
            // on its last frame.
            soundStartFrameInd = 2; // choose the frame that it should fire the sound at

            destroySoundEffect = contentManager.Load<SoundEffect>("Sounds\\breakingIce");

            isPlant = false;


            partsChars.Add(new PartChars((Int32)partTypes.attack, (Int32)partOpts.scorpionTailBigSpike, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth,
                                         framesPerSec, part2ImageScalar, imageScale, false, false, false, false,
                                         nomDragCoef, activatedDragCoef,
                                         soundEffect, soundStartFrameInd, destroySoundEffect,
                                         textureWidth, textureHeight, numFrames,
                                         nomMassPerPix, thrustCoef, thrustDeg, thrustRevCoef, eatMeatRateCoef, symetrical, isPlant, partName));




        }


        /// <summary>
        /// Armour is a partTypes.defend part with one frame, so it needs a single attack position in one list
        /// entry. It is heavy, with mass per pixel 3.
        /// </summary>
        private void defineArmor(ContentManager contentManager)
        {
            partName = "Armor";
            thisAppTexture = textureList[(Int32)partOpts.armor];
            textureWidth = thisAppTexture.Width;
            textureHeight = thisAppTexture.Height;
            numFrames = 1;

            // set the attack array (can be different for different animations of the bug to split up where the damage occurs)
            attackPosPerc = new Vector2[1];
            attackPosPerc[0].X = 0f;
            attackPosPerc[0].Y = 0.5f;


            attackPosList = new List<Vector2[]>(20);
            attackPosList.Add(attackPosPerc);

            attackRadiusPerc = new float[1];
            // A single wide circle, 0.9 of the part size, that does light damage (10) anywhere on
            // the plate.
            attackRadiusPerc[0] = 0.9f;
            

            attackStrength = new Int32[1];
            attackStrength[0] = 10;
            

            maxHealth = 60;




            evolveOpts = new List<Int32>(10);  // no need to set the capacity, lists dynamically update size as they go
            

            evolveOpts.Add((Int32)partOpts.spike); // the evolve options that this base part can evolve into
            evolveOpts.Add((Int32)partOpts.bigCrabClaw);



            nomMassPerPix = 3f;
            part2ImageScalar = 0.8f;
            imageScale = 0.8f;
            thrustCoef = 0f; // this part doesn't move by itself
            thrustDeg = 0f;
            thrustRevCoef = 0f;
            eatMeatRateCoef = 0f;
            framesPerSec = 10f;

            nomDragCoef = 0.2f;
            // Activated drag (3) is well above the nominal 0.2, so the part brakes hard when
            // activated.
            activatedDragCoef = 3f; 
            symetrical = true;


            // A null soundEffect means nothing is played on animation; soundStartFrameInd is
            // ignored then.
            soundEffect = null; // no sound
            soundStartFrameInd = 0;



            destroySoundEffect = contentManager.Load<SoundEffect>("Sounds\\breakingIce");

            isPlant = false;


            partsChars.Add(new PartChars((Int32)partTypes.defend, (Int32)partOpts.armor, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth,
                                         framesPerSec, part2ImageScalar, imageScale, false, false, false, false,
                                         nomDragCoef, activatedDragCoef,
                                         soundEffect, soundStartFrameInd, destroySoundEffect,
                                         textureWidth, textureHeight, numFrames,
                                         nomMassPerPix, thrustCoef, thrustDeg, thrustRevCoef, eatMeatRateCoef, symetrical, isPlant, partName));




        }


        

        /// <summary>
        /// Claw with two attack circles: a strong grip near the pincer (30) and a weak wide sweep
        /// (3). Each circle has a single fixed position for all 9 frames.
        /// </summary>
        private void defineBigCrabClaw(ContentManager contentManager)
        {
            partName = "Claw";
            thisAppTexture = textureList[(Int32)partOpts.bigCrabClaw];
            textureWidth = thisAppTexture.Width;
            textureHeight = thisAppTexture.Height;
            numFrames = 9;

            // set the attack array (can be different for different animations of the bug to split up where the damage occurs)
            attackPosList = new List<Vector2[]>(20);
            // animation 0
            attackPosPerc = new Vector2[1];
            attackPosPerc[0].X = 0.3f;
            attackPosPerc[0].Y = 0.65f;
            attackPosList.Add(attackPosPerc); 
            // animation 1
            attackPosPerc = new Vector2[1];
            attackPosPerc[0].X = 0.1f;
            attackPosPerc[0].Y = 0.2f;
            attackPosList.Add(attackPosPerc); 
                
            attackRadiusPerc = new float[2];
            attackRadiusPerc[0] = 0.5f;
            attackRadiusPerc[1] = 0.8f;

            attackStrength = new Int32[2];
            attackStrength[0] = 30;
            attackStrength[1] = 3;

            maxHealth = 40;




            evolveOpts = new List<Int32>(10);  // no need to set the capacity, lists dynamically update size as they go
            

            evolveOpts.Add((Int32)partOpts.spike); // the evolve options that this base part can evolve into
            evolveOpts.Add((Int32)partOpts.armor);



            nomMassPerPix = 4f;
            part2ImageScalar = 0.4f;
            imageScale = 1.6f;
            thrustCoef = 0f; // this part doesn't move by itself
            // thrustDeg is set but thrustCoef is 0, so no thrust results.
            thrustDeg = 90f;
            thrustRevCoef = 0f;
            eatMeatRateCoef = 0f;
            framesPerSec = 20f;

            nomDragCoef = 0.3f;
            activatedDragCoef = 00f;
            symetrical = false;


            soundEffect = contentManager.Load<SoundEffect>("Sounds\\paddle"); // must put sounds in Modern cotent and build for windows
            soundStartFrameInd = 2; // choose the frame that it should fire the sound at

            destroySoundEffect = contentManager.Load<SoundEffect>("Sounds\\breakingIce");

            isPlant = false;


            // Unlike the other parts, the first and third bools are true here. Their meaning is
            // defined by the PartChars constructor.
            partsChars.Add(new PartChars((Int32)partTypes.attack, (Int32)partOpts.bigCrabClaw, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth,
                                         framesPerSec, part2ImageScalar, imageScale, true, false, true, false,
                                         nomDragCoef, activatedDragCoef,
                                         soundEffect, soundStartFrameInd, destroySoundEffect,
                                         textureWidth, textureHeight, numFrames,
                                         nomMassPerPix, thrustCoef, thrustDeg, thrustRevCoef, eatMeatRateCoef, symetrical, isPlant, partName));




        }



        /// <summary>
        /// Plants share one template: a single circle centred on the part, covering 100% of it,
        /// with zero damage, 200 health, and isPlant set.
        /// </summary>
        private void definePlant1(ContentManager contentManager)
        {
            partName = "Plant1";
            thisAppTexture = textureList[(Int32)partOpts.Plant1];
            textureWidth = thisAppTexture.Width;
            textureHeight = thisAppTexture.Height;
            numFrames = 1;

            // set the attack array (can be different for different animations of the bug to split up where the damage occurs)
            attackPosPerc = new Vector2[1];
            attackPosPerc[0].X = 0f;
            attackPosPerc[0].Y = 0f;


            attackPosList = new List<Vector2[]>(20);
            attackPosList.Add(attackPosPerc);

            attackRadiusPerc = new float[1];
            // The trailing comment is carried over from the stinger template. For plants this is
            // the only radius.
            attackRadiusPerc[0] = 1f;  // define the 3rd radius as 100%

            attackStrength = new Int32[1];
            // Zero strength, so a plant never damages anything it touches.
            attackStrength[0] = 0;  // third (inner) radius is for helping and holding has no damage

            maxHealth = 200;




            evolveOpts = new List<Int32>(10);  // no need to set the capacity, lists dynamically update size as they go
            
            
            // A plant's only evolve option is its own part option, so it stays the same plant.
            evolveOpts.Add((Int32)partOpts.Plant1); // the evolve options that this base part can evolve into



            nomMassPerPix = 1f;
            part2ImageScalar = 0.85f;
            // Plant sizes vary only through imageScale (2 here, up to 20 for Other Blue Plant).
            // The collision circle scales with it.
            imageScale = 2;
            thrustCoef = 0f; // this part doesn't move by itself
            thrustDeg = 0f;
            thrustRevCoef = 0f;
            eatMeatRateCoef = 0;
            framesPerSec = 50f;

            nomDragCoef = 0.1f;
            activatedDragCoef = 0.15f;
            symetrical = true;


            soundEffect = null; // no sound
            soundStartFrameInd = 0;

            destroySoundEffect = contentManager.Load<SoundEffect>("Sounds\\breakingIce");

            isPlant = true; // note that this is a plant so it can be set correctly with plants


            // The last bool is true only for plants, together with isPlant and partTypes.body.
            partsChars.Add(new PartChars((Int32)partTypes.body, (Int32)partOpts.Plant1, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth,
                                         framesPerSec, part2ImageScalar, imageScale, false, false, false, true,
                                         nomDragCoef, activatedDragCoef,
                                         soundEffect, soundStartFrameInd, destroySoundEffect,
                                         textureWidth, textureHeight, numFrames,
                                         nomMassPerPix, thrustCoef, thrustDeg, thrustRevCoef, eatMeatRateCoef, symetrical, isPlant, partName));




        }

        /// <summary>
        /// Same as Plant1 but with the Algae1 texture and a smaller image.
        /// </summary>
        private void defineAlgae1(ContentManager contentManager)
        {
            partName = "Algae";
            thisAppTexture = textureList[(Int32)partOpts.Algae1];
            textureWidth = thisAppTexture.Width;
            textureHeight = thisAppTexture.Height;
            numFrames = 1;

            // set the attack array (can be different for different animations of the bug to split up where the damage occurs)
            attackPosPerc = new Vector2[1];
            attackPosPerc[0].X = 0f;
            attackPosPerc[0].Y = 0f;


            attackPosList = new List<Vector2[]>(20);
            attackPosList.Add(attackPosPerc);

            attackRadiusPerc = new float[1];
            attackRadiusPerc[0] = 1f;  // define the 3rd radius as 100%

            attackStrength = new Int32[1];
            attackStrength[0] = 0;  // third (inner) radius is for helping and holding has no damage

            maxHealth = 200;




            evolveOpts = new List<Int32>(10);  // no need to set the capacity, lists dynamically update size as they go
            
            
            evolveOpts.Add((Int32)partOpts.Algae1); // the evolve options that this base part can evolve into



            nomMassPerPix = 1f;
            part2ImageScalar = 0.85f;
            imageScale = 1.5f;
            thrustCoef = 0f; // this part doesn't move by itself
            thrustDeg = 0f;
            thrustRevCoef = 0f;
            eatMeatRateCoef = 0;
            framesPerSec = 50f;

            nomDragCoef = 0.1f;
            activatedDragCoef = 0.15f;
            symetrical = true;


            soundEffect = null; // no sound
            soundStartFrameInd = 0;

            destroySoundEffect = contentManager.Load<SoundEffect>("Sounds\\breakingIce");

            isPlant = true; // note that this is a plant so it can be set correctly with plants


            // A literal 0f is passed for thrustDeg; the value is the same as the field.
            partsChars.Add(new PartChars((Int32)partTypes.body, (Int32)partOpts.Algae1, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth,
                                         framesPerSec, part2ImageScalar, imageScale, false, false, false, true,
                                         nomDragCoef, activatedDragCoef,
                                         soundEffect, soundStartFrameInd, destroySoundEffect,
                                         textureWidth, textureHeight, numFrames,
                                         nomMassPerPix, thrustCoef, 0f, thrustRevCoef, eatMeatRateCoef, symetrical, isPlant, partName));




        }


        /// <summary>
        /// Six-frame animated plant drawn at 10x scale. It evolves to Algae1, not to its own part
        /// option.
        /// </summary>
        private void defineStrangePlant1(ContentManager contentManager)
        {
            partName = "Strange Plant1";
            thisAppTexture = textureList[(Int32)partOpts.strangePlant1]; 
            textureWidth = thisAppTexture.Width;
            textureHeight = thisAppTexture.Height;
            numFrames = 6;

            // set the attack array (can be different for different animations of the bug to split up where the damage occurs)
            attackPosPerc = new Vector2[1];
            attackPosPerc[0].X = 0f;
            attackPosPerc[0].Y = 0f;


            attackPosList = new List<Vector2[]>(20);
            attackPosList.Add(attackPosPerc);

            attackRadiusPerc = new float[1];
            attackRadiusPerc[0] = 1f;  // define the 3rd radius as 100%

            attackStrength = new Int32[1];
            attackStrength[0] = 0;  // third (inner) radius is for helping and holding has no damage

            maxHealth = 200;




            evolveOpts = new List<Int32>(10);  // no need to set the capacity, lists dynamically update size as they go
            
            
            evolveOpts.Add((Int32)partOpts.Algae1); // the evolve options that this base part can evolve into



            nomMassPerPix = 1f;
            part2ImageScalar = 0.85f;
            imageScale = 10;
            thrustCoef = 0f; // this part doesn't move by itself
            thrustDeg = 0f;
            thrustRevCoef = 0f;
            eatMeatRateCoef = 0;
            framesPerSec = 5f;

            nomDragCoef = 0.1f;
            activatedDragCoef = 0.15f;
            symetrical = true;


            soundEffect = null; // no sound
            soundStartFrameInd = 0;

            destroySoundEffect = contentManager.Load<SoundEffect>("Sounds\\breakingIce");

            isPlant = true; // note that this is a plant so it can be set correctly with plants


            partsChars.Add(new PartChars((Int32)partTypes.body, (Int32)partOpts.strangePlant1, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth,
                                         framesPerSec, part2ImageScalar, imageScale, false, false, false, true,
                                         nomDragCoef, activatedDragCoef,
                                         soundEffect, soundStartFrameInd, destroySoundEffect,
                                         textureWidth, textureHeight, numFrames,
                                         nomMassPerPix, thrustCoef, 0f, thrustRevCoef, eatMeatRateCoef, symetrical, isPlant, partName));




        }

        /// <summary>
        /// Eleven-frame plant at 8x scale; its evolve option points back to itself.
        /// </summary>
        private void defineYellowPlant(ContentManager contentManager)
        {
            partName = "Yellow Plant";
            thisAppTexture = textureList[(Int32)partOpts.yellowPlant];
            textureWidth = thisAppTexture.Width;
            textureHeight = thisAppTexture.Height;
            numFrames = 11;

            // set the attack array (can be different for different animations of the bug to split up where the damage occurs)
            attackPosPerc = new Vector2[1];
            attackPosPerc[0].X = 0f;
            attackPosPerc[0].Y = 0f;


            attackPosList = new List<Vector2[]>(20);
            attackPosList.Add(attackPosPerc);

            attackRadiusPerc = new float[1];
            attackRadiusPerc[0] = 1f;  // define the 3rd radius as 100%

            attackStrength = new Int32[1];
            attackStrength[0] = 0;  // third (inner) radius is for helping and holding has no damage

            maxHealth = 200;




            evolveOpts = new List<Int32>(10);  // no need to set the capacity, lists dynamically update size as they go
            
            
            evolveOpts.Add((Int32)partOpts.yellowPlant); // the evolve options that this base part can evolve into



            nomMassPerPix = 1f;
            part2ImageScalar = 0.85f;
            imageScale = 8f;
            thrustCoef = 0f; // this part doesn't move by itself
            thrustDeg = 0f;
            thrustRevCoef = 0f;
            eatMeatRateCoef = 0;
            framesPerSec = 7f;

            nomDragCoef = 0.1f;
            activatedDragCoef = 0.15f;
            symetrical = true;


            soundEffect = null; // no sound
            soundStartFrameInd = 0;

            destroySoundEffect = contentManager.Load<SoundEffect>("Sounds\\breakingIce");

            isPlant = true; // note that this is a plant so it can be set correctly with plants


            partsChars.Add(new PartChars((Int32)partTypes.body, (Int32)partOpts.yellowPlant, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth,
                                         framesPerSec, part2ImageScalar, imageScale, false, false, false, true,
                                         nomDragCoef, activatedDragCoef,
                                         soundEffect, soundStartFrameInd, destroySoundEffect,
                                         textureWidth, textureHeight, numFrames,
                                         nomMassPerPix, thrustCoef, 0f, thrustRevCoef, eatMeatRateCoef, symetrical, isPlant, partName));




        }

        /// <summary>
        /// Twelve-frame plant at 12x scale; evolving to itself.
        /// </summary>
        private void defineBluePlant(ContentManager contentManager)
        {
            partName = "Blue Plant";
            thisAppTexture = textureList[(Int32)partOpts.bluePlant];
            textureWidth = thisAppTexture.Width;
            textureHeight = thisAppTexture.Height;
            numFrames = 12;

            // set the attack array (can be different for different animations of the bug to split up where the damage occurs)
            attackPosPerc = new Vector2[1];
            attackPosPerc[0].X = 0f;
            attackPosPerc[0].Y = 0f;


            attackPosList = new List<Vector2[]>(20);
            attackPosList.Add(attackPosPerc);

            attackRadiusPerc = new float[1];
            attackRadiusPerc[0] = 1f;  // define the 3rd radius as 100%

            attackStrength = new Int32[1];
            attackStrength[0] = 0;  // third (inner) radius is for helping and holding has no damage

            maxHealth = 200;




            evolveOpts = new List<Int32>(10);  // no need to set the capacity, lists dynamically update size as they go
            
            
            evolveOpts.Add((Int32)partOpts.bluePlant); // the evolve options that this base part can evolve into



            nomMassPerPix = 1f;
            part2ImageScalar = 0.85f;
            imageScale = 12f;
            thrustCoef = 0f; // this part doesn't move by itself
            thrustDeg = 0f;
            thrustRevCoef = 0f;
            eatMeatRateCoef = 0;
            framesPerSec = 7f;

            nomDragCoef = 0.1f;
            activatedDragCoef = 0.15f;
            symetrical = true;


            soundEffect = null; // no sound
            soundStartFrameInd = 0;

            destroySoundEffect = contentManager.Load<SoundEffect>("Sounds\\breakingIce");

            isPlant = true; // note that this is a plant so it can be set correctly with plants


            partsChars.Add(new PartChars((Int32)partTypes.body, (Int32)partOpts.bluePlant, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth,
                                         framesPerSec, part2ImageScalar, imageScale, false, false, false, true,
                                         nomDragCoef, activatedDragCoef,
                                         soundEffect, soundStartFrameInd, destroySoundEffect,
                                         textureWidth, textureHeight, numFrames,
                                         nomMassPerPix, thrustCoef, 0f, thrustRevCoef, eatMeatRateCoef, symetrical, isPlant, partName));




        }

        /// <summary>
        /// The largest plant, at 20x scale, with six frames; evolving to itself.
        /// </summary>
        private void defineOtherBluePlant(ContentManager contentManager)
        {
            partName = "Other Blue Plant";
            thisAppTexture = textureList[(Int32)partOpts.otherBluePlant];
            textureWidth = thisAppTexture.Width;
            textureHeight = thisAppTexture.Height;
            numFrames = 6;

            // set the attack array (can be different for different animations of the bug to split up where the damage occurs)
            attackPosPerc = new Vector2[1];
            attackPosPerc[0].X = 0f;
            attackPosPerc[0].Y = 0f;


            attackPosList = new List<Vector2[]>(20);
            attackPosList.Add(attackPosPerc);

            attackRadiusPerc = new float[1];
            attackRadiusPerc[0] = 1f;  // define the 3rd radius as 100%

            attackStrength = new Int32[1];
            attackStrength[0] = 0;  // third (inner) radius is for helping and holding has no damage

            maxHealth = 200;




            evolveOpts = new List<Int32>(10);  // no need to set the capacity, lists dynamically update size as they go
            
            
            evolveOpts.Add((Int32)partOpts.otherBluePlant); // the evolve options that this base part can evolve into



            nomMassPerPix = 1f;
            part2ImageScalar = 0.85f;
            imageScale = 20f;
            thrustCoef = 0f; // this part doesn't move by itself
            thrustDeg = 0f;
            thrustRevCoef = 0f;
            eatMeatRateCoef = 0;
            framesPerSec = 7f;

            nomDragCoef = 0.1f;
            activatedDragCoef = 0.15f;
            symetrical = true;


            soundEffect = null; // no sound
            soundStartFrameInd = 0;

            destroySoundEffect = contentManager.Load<SoundEffect>("Sounds\\breakingIce");

            isPlant = true; // note that this is a plant so it can be set correctly with plants


            partsChars.Add(new PartChars((Int32)partTypes.body, (Int32)partOpts.otherBluePlant, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth,
                                         framesPerSec, part2ImageScalar, imageScale, false, false, false, true,
                                         nomDragCoef, activatedDragCoef,
                                         soundEffect, soundStartFrameInd, destroySoundEffect,
                                         textureWidth, textureHeight, numFrames,
                                         nomMassPerPix, thrustCoef, 0f, thrustRevCoef, eatMeatRateCoef, symetrical, isPlant, partName));




        }
        #endregion





        #region Vibration

        /// <summary>
        /// Turns rumble off once it has run longer than vibrationSecs. Time is added only while
        /// vibration is on, so the timer stays frozen at zero otherwise.
        /// </summary>
        private void updateVibration(GameTime gameTime)
        {

            if (vibrationOn)
            {
                // Uses the Milliseconds component, which is 0 to 999, so a frame of 1s or more
                // adds less than its real time. At 60 fps each frame adds about 0.016.
                vibrationElapseSec = vibrationElapseSec + (gameTime.ElapsedGameTime.Milliseconds / 1000f);

                if (vibrationElapseSec > vibrationSecs)
                { // turn off vibration
                    // Both motors must be zeroed explicitly; XNA keeps the last set level until it
                    // is changed.
                    GamePad.SetVibration(playerInd, 0f, 0f);
                    vibrationOn = false;
                    vibrationElapseSec = 0f;
                    // Set when rumble ends, so the next vibration trigger sees the player as alive
                    // again.
                    playerWasAlive = true;
                }


            }


        }



        
        #endregion




        /// <summary>
        /// Finds the family with the most kills. Ties keep the lower id because the test is a
        /// strict greater-than. Requires famStats to have at least maxNumBugs entries.
        /// </summary>
        private void getLeadKillsFam()  // updates the lead kills family id
        {

            leadKillsFamId = 0;
            for (Int32 a = 0; a < maxNumBugs; a++)
            {
                if (famStats[a].kills > famStats[leadKillsFamId].kills)
                {
                    leadKillsFamId = a;
                }
            }

        }



        /// <summary>
        /// Clears the choice display and grown flags on the player and on the offered bug once the
        /// player is no longer being asked.
        /// </summary>
        private void resetNewBugSettings() // call load appendage to check if new appendage should be loaded, then reset this to false after done
        {

            if (!askPlayerIfWantsNewBug)
            {
                bugs[0].dispForChoice = false;
                bugs[0].grownOnce = false;

                // Only touches newBugInd when it is within the current bug count, so a stale index
                // is ignored.
                if (bugCount - 1 >= newBugInd)
                {
                    bugs[newBugInd].dispForChoice = false;
                    bugs[newBugInd].grownOnce = false;
                }
            }
        }


        private void resetPlayerPos()
        {
        }

        /// <summary>
        /// Moves each other bug by one full wrap span so it sits on the side nearest the player.
        /// For example, with worldSize.X = 1000, a bug 1500 to the right of the player is moved
        /// 2000 left, to 500 left of the player.
        /// </summary>
        private void scrollBugs()
        {
            // prescroll bug positions around the player so that they are not colliding at wrong times
            for (Int32 a = 0; a < maxNumBugs; a++)
            {
                // Compares references so the player is skipped even if the loop reaches it.
                if (bugs[a].exists && bugs[a] != bugs[0])
                {
                    if ((bugs[a].bodyPosVec.X - bugs[0].bodyPosVec.X) > worldSize.X)
                    {
                        // The world spans 2 × worldSize along each axis, so worldSize is half the
                        // wrap period.
                        bugs[a].bodyPosVec.X = bugs[a].bodyPosVec.X - (worldSize.X * 2f);
                    }
                    else if ((bugs[a].bodyPosVec.X - bugs[0].bodyPosVec.X) < -worldSize.X)
                    {
                        bugs[a].bodyPosVec.X = bugs[a].bodyPosVec.X + (worldSize.X * 2f);
                    }

                    if ((bugs[a].bodyPosVec.Y - bugs[0].bodyPosVec.Y) > worldSize.Y)
                    {
                        bugs[a].bodyPosVec.Y = bugs[a].bodyPosVec.Y - (worldSize.Y * 2f);
                    }
                    else if ((bugs[a].bodyPosVec.Y - bugs[0].bodyPosVec.Y) < -worldSize.Y)
                    {
                        bugs[a].bodyPosVec.Y = bugs[a].bodyPosVec.Y + (worldSize.Y * 2f);
                    }
                }
            }
        }



        /// <summary>
        /// Sets the volume of each appendage of bugs[updateInd] from its distance to the player.
        /// Volume falls linearly to zero at maxDist4Sound; for example, with a max of 1000 and a
        /// distance of 250, the scale is 0.75.
        /// </summary>
        private void setAppendageSoundLevel()
        {
            Single distanceFromPlayer = Vector2.Distance(bugs[updateInd].bodyPosVec, bugs[0].bodyPosVec);
            Single dist2Scaler;
            if (distanceFromPlayer < maxDist4Sound)
            {
                dist2Scaler = (maxDist4Sound - distanceFromPlayer) / maxDist4Sound;
            }
            else
            {
                // Beyond the limit the level is exactly zero, never negative.
                dist2Scaler = 0;
            }

            Int32 count = bugs[updateInd].appendages.Count;
            for (Int32 b = 0; b < count; b++)
            {
                if (bugs[updateInd].appendages[b].exists)
                {
                    // Bigger and more fully grown parts sound louder: the level is the distance
                    // scale × soundScaler × growth × the mean of the X and Y full-grown scale.
                    bugs[updateInd].appendages[b].soundLev = (dist2Scaler * soundScaler * bugs[updateInd].appendages[b].percGrown * ((bugs[updateInd].appendages[b].fullGrownScale.X + bugs[updateInd].appendages[b].fullGrownScale.Y) / 2));
                }

            }
        }


        #region Public Methods

        /// <summary>
        /// Gives the player control of the chosen bug by swapping array slots. Other code treats
        /// bugs[0] as the player, so the old player body moves to newBugInd and keeps existing.
        /// </summary>
        public void possessNewBug()
        {
            Bug tempBug = bugs[0];
            bugs[0] = bugs[newBugInd];
            bugs[newBugInd] = tempBug;
        }

        #endregion
    }
}
