/*
 * Registers eight body parts: the turtle flipper and leg, crayfish tail, spike, earwig tail,
 * stabbing spike, fin and stabbing fin. Each define method fills the same BugManager fields and
 * then appends one PartChars built from them to partsChars. Every method follows the same broad
 * order: take the texture from textureList by its partOpts index and read its size, then build the
 * attack position arrays with matching radius and strength arrays, then set health, evolve
 * options, mass, scale, thrust, drag and sounds, and last construct the PartChars. Because the
 * fields are shared and reused, each value must be assigned again inside every method before the
 * Add, or the previous part's value is passed on. textureList must already hold a texture at each
 * index used, and the ContentManager supplies the sound effects.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

using System.Collections.Generic;

namespace EvolutionFightingForSurvival
{
    public partial class BugManager : DrawableGameComponent{
        #region Turtle image
        /// <summary>
        /// Builds the "Flippers" movement part with ten animation frames, two attacks of strength 2
        /// and flagellum and paddle as evolve options, then registers it in partsChars.
        /// </summary>
        void defineTurtleFlippers(ContentManager contentManager){
            partName = "Flippers";
            // The texture here and the second PartChars argument must name the same part option,
            // so the part's stats describe the image it is drawn with.
            thisAppTexture = textureList[(int)partOpts.turtleFlipper];
            // Width and height are read from the loaded texture rather than typed in, so PartChars
            // receives the image's real pixel size along with numFrames.
            textureWidth = thisAppTexture.Width;
            textureHeight = thisAppTexture.Height;
            numFrames = 10;

            // The first attack's array is sized by numFrames, giving one Vector2 for each index 0
            // to 9. Y stays at 0.25 in all ten, while X goes 0.1, 0.25, 0.25, 0.15, then 0 for
            // four entries, and back through 0.05 to 0.1.
            attackPosPerc = new Vector2[numFrames];
            attackPosPerc[0].X = 0.1f; attackPosPerc[0].Y = 0.25f;
            attackPosPerc[1].X = 0.25f; attackPosPerc[1].Y = 0.25f;
            attackPosPerc[2].X = 0.25f; attackPosPerc[2].Y = 0.25f;
            attackPosPerc[3].X = 0.15f; attackPosPerc[3].Y = 0.25f;
            attackPosPerc[4].X = 0f; attackPosPerc[4].Y = 0.25f;
            attackPosPerc[5].X = 0f; attackPosPerc[5].Y = 0.25f;
            attackPosPerc[6].X = 0f; attackPosPerc[6].Y = 0.25f;
            attackPosPerc[7].X = 0f; attackPosPerc[7].Y = 0.25f;
            attackPosPerc[8].X = 0.05f; attackPosPerc[8].Y = 0.25f;
            attackPosPerc[9].X = 0.1f; attackPosPerc[9].Y = 0.25f;
            // attackRadiusPerc and attackStrength are sized to the two arrays placed in
            // attackPosList, and index i in each lines up with the i-th array: radius 0.4 and 0.2,
            // both with strength 2.
            attackRadiusPerc = new float[2];
            attackRadiusPerc[0] = 0.4F;
            attackRadiusPerc[1] = 0.2F;
            attackStrength = new int[2];
            attackStrength[0] = 2;
            attackStrength[1] = 2;
            // The 20 here, and the 10 given to the evolveOpts lists, are only initial capacities,
            // so a part could still add more entries than that.
            attackPosList = new List<Vector2[]>(20);
            attackPosList.Add(attackPosPerc);

            // A new array is allocated instead of writing over the first one, because
            // attackPosList holds a reference to that first array; overwriting it would silently
            // change the first attack's positions as well.
            attackPosPerc = new Vector2[numFrames];
            // The second attack moves much more than the first: X goes from 0.1 up to 0.4, down to
            // -0.3 at indexes 6 and 7, and back to -0.05. Y moves between 0.45 and 0.75.
            attackPosPerc[0].X = 0.1f; attackPosPerc[0].Y = 0.75f;
            attackPosPerc[1].X = 0.35f; attackPosPerc[1].Y = 0.5f;
            attackPosPerc[2].X = 0.4f; attackPosPerc[2].Y = 0.5f;
            attackPosPerc[3].X = 0.2f; attackPosPerc[3].Y = 0.7f;
            attackPosPerc[4].X = -0.2f; attackPosPerc[4].Y = 0.75f;
            attackPosPerc[5].X = -0.25f; attackPosPerc[5].Y = 0.5f;
            attackPosPerc[6].X = -0.3f; attackPosPerc[6].Y = 0.45f;
            attackPosPerc[7].X = -0.3f; attackPosPerc[7].Y = 0.6f;
            attackPosPerc[8].X = 0.1f; attackPosPerc[8].Y = 0.65f;
            attackPosPerc[9].X = -0.05f; attackPosPerc[9].Y = 0.75f;
            attackPosList.Add(attackPosPerc);

            maxHealth = 10;

            // Evolve options name the part options passed by other define methods, such as fin
            // and stabbingFin for the two fins.
            evolveOpts = new List<int>(10);
            evolveOpts.Add((int)partOpts.flagellum);
            evolveOpts.Add((int)partOpts.paddle);

            // thrustDeg 90 is shared by both turtle parts and the earwig tail, while the crayfish
            // tail, spike and both fins pass 0. Among the parts here, the flipper has the highest
            // thrustCoef (2.2) and thrustRevCoef (2).
            nomMassPerPix = 0.8f;
            part2ImageScalar = 0.3f;
            imageScale = 1.4f;
            thrustCoef = 2.2f;
            thrustDeg = 90;
            thrustRevCoef = 2f;
            eatMeatRateCoef = 0f;
            framesPerSec = 10f;
            #region For Drag
            nomDragCoef = 0.1f;
            activatedDragCoef = 0f;
            #endregion
            symetrical = false;
            #region Sounds
            // ContentManager.Load returns its cached instance when an asset name is loaded again,
            // so the paddle and breakingIce sounds loaded by several of these methods are the same
            // shared objects.
            soundEffect = contentManager.Load<SoundEffect>(@"Sounds\paddle");
            // soundStartFrameInd 5 lies inside the frame range 0 to 9 set by numFrames. Every
            // method here keeps its start index below its own frame count.
            soundStartFrameInd = 5;
            destroySoundEffect = contentManager.Load<SoundEffect>(@"Sounds\breakingIce");
            #endregion
            isPlant = false;
            // The four booleans after imageScale sit in the slots that defineSpike fills from
            // attacks, defends, moves and eats. So false, false, true, false marks the flipper as
            // a moving part only. The arrays and lists passed here are not changed later by the
            // other define methods, which always allocate new ones.
            partsChars.Add(new PartChars((int)partTypes.movement, (int)partOpts.turtleFlipper, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth,
                framesPerSec, part2ImageScalar,imageScale, false, false, true, false,
                nomDragCoef, activatedDragCoef, soundEffect, soundStartFrameInd,destroySoundEffect,
                textureWidth, textureHeight, numFrames, 
                nomMassPerPix, thrustCoef, thrustDeg, thrustRevCoef,
                eatMeatRateCoef, symetrical, isPlant, partName));

        }
        /// <summary>
        /// Builds the "Heavy Paddles" movement part: seven frames, a single attack with radius 0.4
        /// and strength 3, and frogLeg as its only evolve option.
        /// </summary>
        void defineTurtleLeg(ContentManager contentManager){
            partName = "Heavy Paddles";
            thisAppTexture = textureList[(int)partOpts.turtleLeg];
            textureWidth = thisAppTexture.Width;
            textureHeight = thisAppTexture.Height;
            numFrames = 7;

            // Only indexes 0 to 6 are assigned, matching the seven frames. The remaining three
            // entries of this ten-slot array keep the default Vector2 value (0, 0).
            attackPosPerc = new Vector2[10];
            attackPosPerc[0].X = 0.1f; attackPosPerc[0].Y = 0.25f;
            attackPosPerc[1].X = 0.1f; attackPosPerc[1].Y = 0.3f;
            attackPosPerc[2].X = -0.1f; attackPosPerc[2].Y = 0.3f;
            attackPosPerc[3].X = -0.25f; attackPosPerc[3].Y = 0.25f;
            attackPosPerc[4].X = -0.25f; attackPosPerc[4].Y = 0.25f;
            attackPosPerc[5].X = 0f; attackPosPerc[5].Y = 0.3f;
            attackPosPerc[6].X = 0.2f; attackPosPerc[6].Y = 0.25f;
            // With one position array in the list, the radius and strength arrays each hold a
            // single entry.
            attackRadiusPerc = new float[1];
            attackRadiusPerc[0] = 0.4F;
            attackStrength = new int[1];
            attackStrength[0] = 3;
            attackPosList = new List<Vector2[]>(20);
            attackPosList.Add(attackPosPerc);



            maxHealth = 10;

            evolveOpts = new List<int>(10);
            evolveOpts.Add((int)partOpts.frogLeg);

            nomMassPerPix = 0.85f;
            part2ImageScalar = 0.3f;
            // imageScale 3 is the largest in this file. Its thrustCoef of 1.3 and thrustRevCoef of
            // 0.9 are below the flipper's 2.2 and 2, while its nominal mass and drag are slightly
            // higher.
            imageScale = 3f;
            thrustCoef = 1.3f;
            thrustDeg = 90;
            thrustRevCoef = 0.9f;
            eatMeatRateCoef = 0f;
            framesPerSec = 10f;
            #region For Drag
            nomDragCoef = 0.12f;
            activatedDragCoef = 0f;
            #endregion
            symetrical = false;

            #region Sounds
            soundEffect = contentManager.Load<SoundEffect>(@"Sounds\paddle");
            soundStartFrameInd = 5;
            destroySoundEffect = contentManager.Load<SoundEffect>(@"Sounds\breakingIce");
            #endregion
            isPlant = false;
            partsChars.Add(new PartChars((int)partTypes.movement, (int)partOpts.turtleLeg, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth,
                framesPerSec, part2ImageScalar, imageScale, false,false, true, false,
                nomDragCoef, activatedDragCoef, soundEffect, soundStartFrameInd, destroySoundEffect,
                textureWidth, textureHeight, numFrames, 
                nomMassPerPix, thrustCoef, thrustDeg, thrustRevCoef,
                eatMeatRateCoef, symetrical, isPlant, partName));

        }
        #endregion

        #region Crayfish image
        /// <summary>
        /// Builds the "Armored" crayfish tail. It has 30 health, five frames, and two attacks that
        /// both use radius 0.8 and strength 3. It can evolve into the flagellum.
        /// </summary>
        void defineCrayfishTail(ContentManager contentManager){
            partName = "Armored";
            thisAppTexture = textureList[(int)partOpts.crayfishTail];
            textureWidth = thisAppTexture.Width;
            textureHeight = thisAppTexture.Height;
            numFrames = 5;

            #region Attack Stuff
            // Here the list is created before the arrays, unlike the other methods. The order does
            // not matter as long as the list exists before the first Add.
            attackPosList = new List<Vector2[]>(20);

            // The first attack holds a single fixed position at (0, 0.3). The second holds nine
            // positions with X at 0: Y falls by 0.1 from 0.8 to 0.4 and then stays at 0.4 for the
            // last five. The two arrays therefore differ in length from each other and from
            // numFrames.
            attackPosPerc = new Vector2[1];
            attackPosPerc[0].X = 0f; attackPosPerc[0].Y = 0.3F;
            attackPosList.Add(attackPosPerc);

            attackPosPerc = new Vector2[9];
            attackPosPerc[0].X = 0f; attackPosPerc[0].Y = 0.8F;
            attackPosPerc[1].X = 0f; attackPosPerc[1].Y = 0.7F;
            attackPosPerc[2].X = 0f; attackPosPerc[2].Y = 0.6F;
            attackPosPerc[3].X = 0f; attackPosPerc[3].Y = 0.5F;
            attackPosPerc[4].X = 0f; attackPosPerc[4].Y = 0.4F;
            attackPosPerc[5].X = 0f; attackPosPerc[5].Y = 0.4F;
            attackPosPerc[6].X = 0f; attackPosPerc[6].Y = 0.4F;
            attackPosPerc[7].X = 0f; attackPosPerc[7].Y = 0.4F;
            attackPosPerc[8].X = 0f; attackPosPerc[8].Y = 0.4F;
            attackPosList.Add(attackPosPerc);

            // Collection initializers give the two radii and two strengths, one per array added
            // above.
            attackRadiusPerc = new float[2]{0.8f,0.8f};
            attackStrength = new int[2] { 3, 3 };
            #endregion
 
            maxHealth = 30;

            evolveOpts = new List<int>(10);
            evolveOpts.Add((int)partOpts.flagellum);

            nomMassPerPix = 1.2f;
            part2ImageScalar = 0.85f;
            imageScale = 1f;
            // thrustCoef 0.02 and thrustDeg 0 give this part only a tiny forward thrust, compared
            // with the turtle parts. Its reverse coefficient of 0.3 is larger than that.
            thrustCoef = 0.02f;
            thrustDeg = 0;
            thrustRevCoef = 0.3f;
            eatMeatRateCoef = 0f;
            framesPerSec = 20f;
            #region For Drag
            nomDragCoef = 0.1f;
            activatedDragCoef = 0f;
            #endregion
            // symetrical is true only here and in defineSpike; the other six parts pass false.
            symetrical = true;
            #region Sounds
            soundEffect = contentManager.Load<SoundEffect>(@"Sounds\paddle");
            // Together with the literals true, false, true, false in the constructor call, this
            // part is marked both as attacking and as moving.
            soundStartFrameInd = 2;
            destroySoundEffect = contentManager.Load<SoundEffect>(@"Sounds\breakingIce");
            #endregion
            isPlant = false;
            // The first argument is partTypes.movement here and for both turtle parts, while the
            // other parts shown pass partTypes.attack.
            partsChars.Add(new PartChars((int)partTypes.movement, (int)partOpts.crayfishTail, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth,
                framesPerSec, part2ImageScalar,imageScale, true, false, true,false,
                nomDragCoef, activatedDragCoef, soundEffect, soundStartFrameInd,destroySoundEffect, 
                textureWidth, textureHeight, numFrames, 
                nomMassPerPix, thrustCoef, thrustDeg, thrustRevCoef,
                eatMeatRateCoef, symetrical, isPlant, partName));

        }
        #endregion

        #region Sawfish image
        /// <summary>
        /// Builds the single-frame "Spike" attack part. Its two attacks are a position at (0, 1)
        /// with radius 0.3 and strength 10, and a position at (0, 0.3) with radius 0.8 and strength
        /// 6.
        /// </summary>
        void defineSpike(ContentManager contentManager){
            partName = "Spike";
            thisAppTexture = textureList[(int)partOpts.spike];
            textureWidth = thisAppTexture.Width;
            textureHeight = thisAppTexture.Height;
            numFrames = 1;

            #region Attack Stuff
            // With numFrames at 1, each attack array holds exactly one position.
            attackPosPerc = new Vector2[1];
            attackPosPerc[0].X = 0f; attackPosPerc[0].Y = 1F;
            attackPosList = new List<Vector2[]>(20);
            attackPosList.Add(attackPosPerc);

            attackPosPerc = new Vector2[1];
            attackPosPerc[0].X = 0f; attackPosPerc[0].Y = 0.3F;
            attackPosList.Add(attackPosPerc);

            attackRadiusPerc = new float[2] { 0.3f, 0.8f };
            attackStrength = new int[2] { 10, 6 };
            #endregion

            // maxHealth 8 is the lowest of the parts in this file.
            maxHealth = 8;

            evolveOpts = new List<int>(10);
            // The debugMode build offers a longer evolve list (eight options instead of five).
            // Both lists start with earwigTail and share fin, stabbingSpike and armor.
            if (!debugMode)
            {
                // This is the five-option list, in this order: earwigTail, fin, stabbingSpike,
                // armor, flagellum.
                evolveOpts.Add((int)partOpts.earwigTail);
                evolveOpts.Add((int)partOpts.fin);
                evolveOpts.Add((int)partOpts.stabbingSpike);
                evolveOpts.Add((int)partOpts.armor);
                evolveOpts.Add((int)partOpts.flagellum);
            }
            else
            {
                // In this branch flagellum is absent, and scorpionTail, scorpionTailBigSpike,
                // stabbingFin and bigCrabClaw are added.
                evolveOpts.Add((int)partOpts.earwigTail);
                evolveOpts.Add((int)partOpts.scorpionTail);
                evolveOpts.Add((int)partOpts.scorpionTailBigSpike);
                evolveOpts.Add((int)partOpts.fin);
                evolveOpts.Add((int)partOpts.stabbingFin);
                evolveOpts.Add((int)partOpts.stabbingSpike);
                evolveOpts.Add((int)partOpts.armor);
                evolveOpts.Add((int)partOpts.bigCrabClaw);
            }

            nomMassPerPix = 1.2f;
            part2ImageScalar = 0.5f;
            imageScale = 0.5f;
            thrustCoef = 0f;
            thrustDeg = 0f;
            thrustRevCoef = 0f;
            eatMeatRateCoef = 0f;
            // framesPerSec 50 is the highest here, though the part has only one frame.
            framesPerSec = 50f;
            #region For Drag
            nomDragCoef = 0.1f;
            // activatedDragCoef 3 is far above the 0 to 0.01 used by the other parts, while
            // nomDragCoef stays at the common 0.1.
            activatedDragCoef = 3f;
            #endregion
            symetrical = true;
            #region Sounds
            // The null must be assigned explicitly, because soundEffect would otherwise still hold
            // the previous part's sound. Only the destroy sound is loaded for the spike.
            soundEffect = null;
            soundStartFrameInd = 0;
            destroySoundEffect = contentManager.Load<SoundEffect>(@"Sounds\breakingStick2");
            #endregion
            // Only this method assigns the shared attacks, defends, moves and eats fields. The
            // others pass literals in those constructor slots, so these fields keep the values set
            // here.
            attacks = true; defends = false; moves = false; eats = false;
            isPlant = false;
            partsChars.Add(new PartChars((int)partTypes.attack, (int)partOpts.spike, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth,
                framesPerSec, part2ImageScalar, imageScale, attacks, defends, moves, eats,
                nomDragCoef, activatedDragCoef, soundEffect, soundStartFrameInd, destroySoundEffect,
                textureWidth, textureHeight, numFrames,
                nomMassPerPix, thrustCoef, thrustDeg, thrustRevCoef,
                eatMeatRateCoef, symetrical, isPlant, partName));
        }

        #endregion

        #region Earwig image
        /// <summary>
        /// Builds the "Swinging Spike" attack part. It has 60 health and six frames. Its first
        /// attack has radius 0.3 and strength 45, and its second has radius 1.0 and strength -1.
        /// </summary>
        void defineEarwigTail(ContentManager contentManager){
            partName = "Swinging Spike";
            thisAppTexture = textureList[(int)partOpts.earwigTail];
            textureWidth = thisAppTexture.Width;
            textureHeight = thisAppTexture.Height;
            numFrames = 6;
            #region Attacks
            // The first attack's X swings from 0.35 to -0.35 and back at a fixed Y of 0.8. Indexes
            // 3 and 8 step straight across zero, from 0.15 to -0.15 and from -0.15 to 0.15. The
            // array has eleven entries while numFrames is 6.
            attackPosPerc = new Vector2[11];
            attackPosPerc[0].X = 0.35f; attackPosPerc[0].Y = 0.8f;
            attackPosPerc[1].X = 0.25f; attackPosPerc[1].Y = 0.8f;
            attackPosPerc[2].X = 0.15f; attackPosPerc[2].Y = 0.8f;
            attackPosPerc[3].X = -0.15f; attackPosPerc[3].Y = 0.8f;
            attackPosPerc[4].X = -0.25f; attackPosPerc[4].Y = 0.8f;
            attackPosPerc[5].X = -0.35f; attackPosPerc[5].Y = 0.8f;
            attackPosPerc[6].X = -0.25f; attackPosPerc[6].Y = 0.8f;
            attackPosPerc[7].X = -0.15f; attackPosPerc[7].Y = 0.8f;
            attackPosPerc[8].X = 0.15f; attackPosPerc[8].Y = 0.8f;
            attackPosPerc[9].X = 0.25f; attackPosPerc[9].Y = 0.8f;
            attackPosPerc[10].X = 0.35f; attackPosPerc[10].Y = 0.8f;
            attackPosList = new List<Vector2[]>(20);
            attackPosList.Add(attackPosPerc);

            // The second attack mirrors that swing at Y 0.5, but X stays positive: it falls from
            // 0.3 to 0 at index 5 and climbs back to 0.3.
            attackPosPerc = new Vector2[11];
            attackPosPerc[0].X = 0.3f; attackPosPerc[0].Y = 0.5f;
            attackPosPerc[1].X = 0.25f; attackPosPerc[1].Y = 0.5f;
            attackPosPerc[2].X = 0.15f; attackPosPerc[2].Y = 0.5f;
            attackPosPerc[3].X = 0.1f; attackPosPerc[3].Y = 0.5f;
            attackPosPerc[4].X = 0.05f; attackPosPerc[4].Y = 0.5f;
            attackPosPerc[5].X = 0f; attackPosPerc[5].Y = 0.5f;
            attackPosPerc[6].X = 0.05f; attackPosPerc[6].Y = 0.5f;
            attackPosPerc[7].X = 0.1f; attackPosPerc[7].Y = 0.5f;
            attackPosPerc[8].X = 0.15f; attackPosPerc[8].Y = 0.5f;
            attackPosPerc[9].X = 0.25f; attackPosPerc[9].Y = 0.5f;
            attackPosPerc[10].X = 0.3f; attackPosPerc[10].Y = 0.5f;
            attackPosList.Add(attackPosPerc);

            attackRadiusPerc = new float[2];
            attackRadiusPerc[0] = 0.3F;
            attackRadiusPerc[1] = 1.0f;
            // The -1 is passed to PartChars unchanged. The stabbing spike and both fins also end
            // their strength arrays with -1.
            attackStrength = new int[2] { 45, -1 };
            #endregion


            maxHealth = 60;

            evolveOpts = new List<int>(10);
            // Evolve options spike and scorpionTail appear here, and scorpionTail is also offered
            // by the spike in debugMode.
            evolveOpts.Add((int)partOpts.spike);
            evolveOpts.Add((int)partOpts.scorpionTail);

            nomMassPerPix = 1f;
            // part2ImageScalar 0.05 is the smallest value in this file; the others range from 0.2
            // to 0.85.
            part2ImageScalar = 0.05f;
            imageScale = 2f;
            thrustCoef = 0f;
            thrustDeg = 90;
            thrustRevCoef = 0f;
            eatMeatRateCoef = 0f;
            framesPerSec = 40f;
            #region For Drag
            nomDragCoef = 0.1f;
            // This activated drag of 0.01 is shared with the stabbing spike and both fins.
            activatedDragCoef = 0.01f;
            #endregion
            symetrical = false;
            #region Sounds
            soundEffect = contentManager.Load<SoundEffect>(@"Sounds\paddle");
            soundStartFrameInd = 0;
            destroySoundEffect = contentManager.Load<SoundEffect>(@"Sounds\breakingIce");
            #endregion
            isPlant = false;
            // All four flag slots are false here, as they are for the stabbing spike and both
            // fins.
            partsChars.Add(new PartChars((int)partTypes.attack, (int)partOpts.earwigTail, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth,
                framesPerSec, part2ImageScalar, imageScale, false, false,false, false,
                nomDragCoef, activatedDragCoef, soundEffect, soundStartFrameInd, destroySoundEffect,
                textureWidth, textureHeight, numFrames,
                nomMassPerPix, thrustCoef, thrustDeg, thrustRevCoef,
                eatMeatRateCoef, symetrical, isPlant, partName));
        }
        #endregion

        #region Stabber image

        /// <summary>
        /// Builds the "Stabbing Spike" attack part. It has four frames, three attacks and 10
        /// health, and evolves only into the spike.
        /// </summary>
        void defineStabbingSpike(ContentManager contentManager){
            partName = "Stabbing Spike";
            thisAppTexture = textureList[(int)partOpts.stabbingSpike];
            textureWidth = thisAppTexture.Width;
            textureHeight = thisAppTexture.Height;
            numFrames = 4;
            #region Attacks
            // X is fixed at 0.5 in all three attacks. In the first, Y goes 0.5, 0.8, 1.0, 0.8. The
            // second follows the same shape at smaller values, 0.25, 0.4, 0.5, 0.4. The third
            // holds 0.75 for all four entries.
            attackPosPerc = new Vector2[4];
            attackPosPerc[0].X = 0.5f; attackPosPerc[0].Y = 0.5f;
            attackPosPerc[1].X = 0.5f; attackPosPerc[1].Y = 0.8f;
            attackPosPerc[2].X = 0.5f; attackPosPerc[2].Y = 1.0f;
            attackPosPerc[3].X = 0.5f; attackPosPerc[3].Y = 0.8f;
            attackPosList = new List<Vector2[]>(20);
            attackPosList.Add(attackPosPerc);

            attackPosPerc = new Vector2[4];
            attackPosPerc[0].X = 0.5f; attackPosPerc[0].Y = 0.25f;
            attackPosPerc[1].X = 0.5f; attackPosPerc[1].Y = 0.4f;
            attackPosPerc[2].X = 0.5f; attackPosPerc[2].Y = 0.5f;
            attackPosPerc[3].X = 0.5f; attackPosPerc[3].Y = 0.4f;
            attackPosList.Add(attackPosPerc);

            attackPosPerc = new Vector2[4];
            attackPosPerc[0].X = 0.5f; attackPosPerc[0].Y = 0.75f;
            attackPosPerc[1].X = 0.5f; attackPosPerc[1].Y = 0.75f;
            attackPosPerc[2].X = 0.5f; attackPosPerc[2].Y = 0.75f;
            attackPosPerc[3].X = 0.5f; attackPosPerc[3].Y = 0.75f;
            attackPosList.Add(attackPosPerc);

            // The radii and strengths pair by index with the three arrays: radius 0.2 with
            // strength 30, radius 0.5 with strength 1, and radius 0.5 with strength -1.
            attackRadiusPerc = new float[3];
            attackRadiusPerc[0] = 0.2F;
            attackRadiusPerc[1] = 0.5F;
            attackRadiusPerc[2] = 0.5F;

            attackStrength = new int[3];
            attackStrength[0] = 30;
            attackStrength[1] = 1;
            attackStrength[2] = -1;
            #endregion
            maxHealth = 10;
            evolveOpts = new List<int>(10);
            evolveOpts.Add((int)partOpts.spike);

            nomMassPerPix = 1f;
            part2ImageScalar = 0.5f;
            imageScale = 1f;
            thrustCoef = 0f;
            thrustDeg = 0f;
            thrustRevCoef = 0f;
            eatMeatRateCoef = 0f;
            framesPerSec = 10f;
            #region For Drag
            // nomDragCoef 0.04 is lower than the 0.1 or more of the movement parts, spike and
            // earwig tail, and higher than the fins' 0.02.
            nomDragCoef = 0.04f;
            activatedDragCoef = 0.01f;
            #endregion
            symetrical = false;
            #region Sounds
            // The stabbingSpike sound is also used by the stabbing fin, and both start it at frame
            // index 2.
            soundEffect = contentManager.Load<SoundEffect>(@"Sounds\stabbingSpike");
            soundStartFrameInd = 2;
            destroySoundEffect = contentManager.Load<SoundEffect>(@"Sounds\breakingIce");
            #endregion
            isPlant = false;
            partsChars.Add(new PartChars((int)partTypes.attack, (int)partOpts.stabbingSpike, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth,
                framesPerSec, part2ImageScalar, imageScale, false, false, false, false,
                nomDragCoef, activatedDragCoef, soundEffect, soundStartFrameInd,destroySoundEffect,
                textureWidth, textureHeight, numFrames,
                nomMassPerPix, thrustCoef, thrustDeg, thrustRevCoef,
                eatMeatRateCoef, symetrical, isPlant, partName));
        }
        #endregion

        #region Eel image
        /// <summary>
        /// Builds the "Fin" attack part. It has six frames, three attacks and 50 health, and can
        /// evolve into the spike or the stabbing fin.
        /// </summary>
        void defineFin(ContentManager contentManager){
            partName = "Fin";
            thisAppTexture = textureList[(int)partOpts.fin];
            textureWidth = thisAppTexture.Width;
            textureHeight = thisAppTexture.Height;
            numFrames = 6;

            #region Attacks
            // X stays negative in all three attacks. In the first, Y climbs from 0.4 to a peak of
            // 0.8 at index 3, then returns through 0.7 to 0.5.
            attackPosPerc = new Vector2[6];
            attackPosPerc[0].X = -0.40f; attackPosPerc[0].Y = 0.4F;
            attackPosPerc[1].X = -0.45f; attackPosPerc[1].Y = 0.5F;
            attackPosPerc[2].X = -0.40f; attackPosPerc[2].Y = 0.7F;
            attackPosPerc[3].X = -0.30f; attackPosPerc[3].Y = 0.8F;
            attackPosPerc[4].X = -0.40f; attackPosPerc[4].Y = 0.7F;
            attackPosPerc[5].X = -0.45f; attackPosPerc[5].Y = 0.5F;
            attackPosList = new List<Vector2[]>(20);
            attackPosList.Add(attackPosPerc);

            // In the second attack, index 3 moves furthest: to (-0.05, 0.6), from about -0.2 and
            // 0.4 on either side.
            attackPosPerc = new Vector2[6];
            attackPosPerc[0].X = -0.25f; attackPosPerc[0].Y = 0.2F;
            attackPosPerc[1].X = -0.20f; attackPosPerc[1].Y = 0.3F;
            attackPosPerc[2].X = -0.20f; attackPosPerc[2].Y = 0.4F;
            attackPosPerc[3].X = -0.05f; attackPosPerc[3].Y = 0.6F;
            attackPosPerc[4].X = -0.20f; attackPosPerc[4].Y = 0.4F;
            attackPosPerc[5].X = -0.20f; attackPosPerc[5].Y = 0.3F;
            attackPosList.Add(attackPosPerc);

            // The third attack holds (-0.25, 0.8) for every frame. It pairs with radius 0.4 and
            // strength -1 below.
            attackPosPerc = new Vector2[6];
            attackPosPerc[0].X = -0.25f; attackPosPerc[0].Y = 0.8F;
            attackPosPerc[1].X = -0.25f; attackPosPerc[1].Y = 0.8F;
            attackPosPerc[2].X = -0.25f; attackPosPerc[2].Y = 0.8F;
            attackPosPerc[3].X = -0.25f; attackPosPerc[3].Y = 0.8F;
            attackPosPerc[4].X = -0.25f; attackPosPerc[4].Y = 0.8F;
            attackPosPerc[5].X = -0.25f; attackPosPerc[5].Y = 0.8F;
            attackPosList.Add(attackPosPerc);

            attackRadiusPerc = new float[3];
            attackRadiusPerc[0] = 0.1F;
            attackRadiusPerc[1] = 0.1F;
            attackRadiusPerc[2] = 0.4F;

            attackStrength = new int[3];
            attackStrength[0] = 30;
            attackStrength[1] = 30;
            attackStrength[2] = -1;
            #endregion
 
            maxHealth = 50;  

            evolveOpts = new List<int>(10);
            evolveOpts.Add((int)partOpts.spike);
            // The fin offers stabbingFin, and the stabbing fin offers fin back, so each can evolve
            // into the other.
            evolveOpts.Add((int)partOpts.stabbingFin);

            // nomMassPerPix 0.1 is the lowest in this file and is shared with the stabbing fin;
            // the other parts use 0.8 to 1.2.
            nomMassPerPix = 0.1f;
            part2ImageScalar = 0.2f;
            imageScale = 0.7f;
            thrustCoef = 0f;
            thrustDeg = 0f;
            thrustRevCoef = 0f;
            eatMeatRateCoef = 0f;
            framesPerSec = 10f;
            #region For Drag
            nomDragCoef = 0.02f;
            activatedDragCoef = 0.01f;
            #endregion
            symetrical = false;
            #region Sounds
            // The asset name contains a space, which is loaded exactly as written.
            soundEffect = contentManager.Load<SoundEffect>(@"Sounds\fin expanding");
            soundStartFrameInd = 4;
            destroySoundEffect = contentManager.Load<SoundEffect>(@"Sounds\breakingIce");
            #endregion
            isPlant = false;
            partsChars.Add(new PartChars((int)partTypes.attack, (int)partOpts.fin, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth,
                framesPerSec, part2ImageScalar, imageScale, false, false, false, false,
                nomDragCoef, activatedDragCoef, soundEffect, soundStartFrameInd,destroySoundEffect,
                textureWidth, textureHeight, numFrames,
                nomMassPerPix, thrustCoef, thrustDeg, thrustRevCoef,
                eatMeatRateCoef, symetrical, isPlant, partName));
        }

        /// <summary>
        /// Builds the "Stabbing Fin" on the fin's layout, with stronger numbers: the first two
        /// attacks get radius 0.3 and strength 45, against 0.1 and 30 for the fin. It has 65
        /// health, imageScale 1.4 and 30 frames per second.
        /// </summary>
        void defineStabbingFin(ContentManager contentManager){
            partName = "Stabbing Fin";
            thisAppTexture = textureList[(int)partOpts.stabbingFin];
            textureWidth = thisAppTexture.Width;
            textureHeight = thisAppTexture.Height;
            numFrames = 6;

            #region Attacks
            // This matches the fin's first attack except at index 3, where Y reaches 0.9 instead
            // of 0.8.
            attackPosPerc = new Vector2[6];
            attackPosPerc[0].X = -0.40f; attackPosPerc[0].Y = 0.4F;
            attackPosPerc[1].X = -0.45f; attackPosPerc[1].Y = 0.5F;
            attackPosPerc[2].X = -0.40f; attackPosPerc[2].Y = 0.7F;
            attackPosPerc[3].X = -0.30f; attackPosPerc[3].Y = 0.9F;
            attackPosPerc[4].X = -0.40f; attackPosPerc[4].Y = 0.7F;
            attackPosPerc[5].X = -0.45f; attackPosPerc[5].Y = 0.5F;
            attackPosList = new List<Vector2[]>(20);
            attackPosList.Add(attackPosPerc);

            // This differs from the fin's second attack at index 2 (Y 0.5 rather than 0.4), at
            // index 3 (Y 0.9 rather than 0.6), and at index 4 ((-0.35, 0.5) rather than (-0.20,
            // 0.4)).
            attackPosPerc = new Vector2[6];
            attackPosPerc[0].X = -0.25f; attackPosPerc[0].Y = 0.2F;
            attackPosPerc[1].X = -0.20f; attackPosPerc[1].Y = 0.3F;
            attackPosPerc[2].X = -0.20f; attackPosPerc[2].Y = 0.5F;
            attackPosPerc[3].X = -0.05f; attackPosPerc[3].Y = 0.9F;
            attackPosPerc[4].X = -0.35f; attackPosPerc[4].Y = 0.5F;
            attackPosPerc[5].X = -0.20f; attackPosPerc[5].Y = 0.3F;
            attackPosList.Add(attackPosPerc);

            // The third attack is identical to the fin's: a fixed (-0.25, 0.8) with radius 0.4 and
            // strength -1.
            attackPosPerc = new Vector2[6];
            attackPosPerc[0].X = -0.25f; attackPosPerc[0].Y = 0.8F;
            attackPosPerc[1].X = -0.25f; attackPosPerc[1].Y = 0.8F;
            attackPosPerc[2].X = -0.25f; attackPosPerc[2].Y = 0.8F;
            attackPosPerc[3].X = -0.25f; attackPosPerc[3].Y = 0.8F;
            attackPosPerc[4].X = -0.25f; attackPosPerc[4].Y = 0.8F;
            attackPosPerc[5].X = -0.25f; attackPosPerc[5].Y = 0.8F;
            attackPosList.Add(attackPosPerc);

            attackRadiusPerc = new float[3];
            attackRadiusPerc[0] = 0.3F;
            attackRadiusPerc[1] = 0.3F;
            attackRadiusPerc[2] = 0.4F;

            attackStrength = new int[3];
            attackStrength[0] = 45;
            attackStrength[1] = 45;
            attackStrength[2] = -1;
            #endregion
            maxHealth = 65;

            // The fin appears here, and the spike offers stabbingFin only in its debugMode list.
            evolveOpts = new List<int>(10);
            evolveOpts.Add((int)partOpts.spike);
            evolveOpts.Add((int)partOpts.fin);

            nomMassPerPix = 0.1f;
            part2ImageScalar = 0.2f;
            imageScale = 1.4f;
            thrustCoef = 0f;
            thrustDeg = 0f;
            thrustRevCoef = 0f;
            eatMeatRateCoef = 0f;
            framesPerSec = 30f;
            #region For Drag
            nomDragCoef = 0.02f;
            activatedDragCoef = 0.01f;
            #endregion
            symetrical = false;
            #region Sounds
            // This part reuses the stabbing spike's sound and start index, not the fin expanding
            // sound.
            soundEffect = contentManager.Load<SoundEffect>(@"Sounds\stabbingSpike");
            soundStartFrameInd = 2;
            destroySoundEffect = contentManager.Load<SoundEffect>(@"Sounds\breakingIce");
            #endregion
            isPlant = false;
            partsChars.Add(new PartChars((int)partTypes.attack, (int)partOpts.stabbingFin, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth,
                framesPerSec, part2ImageScalar, imageScale, false, false, false,false,
                nomDragCoef, activatedDragCoef, soundEffect, soundStartFrameInd, destroySoundEffect,
                textureWidth, textureHeight, numFrames,
                nomMassPerPix, thrustCoef, thrustDeg, thrustRevCoef,
                eatMeatRateCoef, symetrical, isPlant, partName));

        }
        #endregion
    }
}
