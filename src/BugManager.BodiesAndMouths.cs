/*
 * Builds the catalogue of body and mouth parts by appending one PartChars record per part option
 * to partsChars. Each define method fills the same set of instance fields (name, texture size read
 * from textureList, attack arrays, health, evolution options, mass, drag, sounds) and then passes
 * them in a fixed order to a new PartChars. Every method overwrites each value it passes, so no
 * value carries over from one call to the next, and each call adds one entry. textureList,
 * partsChars and debugMode must be ready before any method runs. The evolveOpts lists link parts
 * by their partOpts values into a graph of options, and debugMode widens two of those lists.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EvolutionFightingForSurvival
{
    public partial class BugManager : DrawableGameComponent
    {

        #region Define Crab Body Functions

        /// <summary>
        /// Defines the "Exoskeleton" body. Of the twelve other body methods here, all but one list
        /// waterbugBody among their options. That makes this body the common point the body graph
        /// returns to.
        /// </summary>
        void defineWaterbugBody(ContentManager contentManager)
        {
            partName = "Exoskeleton";
            // The texture read here and the second PartChars argument further down must name the
            // same part option. Changing one without the other ties the part to a different texture.
            thisAppTexture = textureList[(int)partOpts.waterbugBody];
            // Width and height come from the whole texture as loaded. Nothing in these methods
            // divides them by numFrames.
            textureWidth = thisAppTexture.Width;
            textureHeight = thisAppTexture.Height;
            numFrames = 1;
            // Each attack array is sized by numFrames, so with one frame each array holds a single
            // entry at index 0. If numFrames is raised, the added entries start at zero (0, 0
            // positions, 0 radius, 0 strength) unless they are filled in here.
            attackPosPerc = new Vector2[numFrames];
            attackPosPerc[0].X = 0.0f;
            attackPosPerc[0].Y = 0.0f;
            // The list holds one Vector2 array per call. The capacity of 20 only presizes the list
            // and does not limit it.
            attackPosList = new List<Vector2[]>(20);
            attackPosList.Add(attackPosPerc);
            attackRadiusPerc = new float[numFrames];
            attackRadiusPerc[0] = 1.0f;
            attackStrength = new int[numFrames];
            attackStrength[0] = 1;
            // A maxHealth of 4 is the lowest of every body and mouth here. The skimmer's 8 is
            // next.
            maxHealth = 4;
            // The entries are the part options this one can evolve into, each one defined by
            // another define method in this file.
            evolveOpts = new List<int>(20);
            // debugMode is read each time this runs, so its value at that moment decides which
            // list is stored. Outside debug mode only four bodies are offered from here.
            if (!debugMode)
            {
                evolveOpts.Add((int)partOpts.skimmerBody);
                evolveOpts.Add((int)partOpts.pillBugBody);
                evolveOpts.Add((int)partOpts.oregonHairCrab);
                evolveOpts.Add((int)partOpts.purpleShoreCrab);
            }
            else
            {
                // The debug list names eleven bodies, every other body defined in this file except
                // pacificRockCrab. The capacity of 20 covers that count, and a List grows past its
                // capacity anyway.
                evolveOpts.Add((int)partOpts.skimmerBody);
                evolveOpts.Add((int)partOpts.seaSlaterBody);
                evolveOpts.Add((int)partOpts.pillBugBody);
                evolveOpts.Add((int)partOpts.crayfishBody);
                evolveOpts.Add((int)partOpts.snappingTurtleBody);
                evolveOpts.Add((int)partOpts.oregonHairCrab);
                evolveOpts.Add((int)partOpts.gracefulKelpCrab);
                evolveOpts.Add((int)partOpts.spinyKingCrabBody);
                evolveOpts.Add((int)partOpts.purpleShoreCrab);
                evolveOpts.Add((int)partOpts.chineseMittenCrab);
                evolveOpts.Add((int)partOpts.kelpCrabBody);

            }
            // A mass per pixel of 1.0 sits low in the body range, which runs from 0.7 (skimmer) to
            // 15 (snapping turtle).
            nomMassPerPix = 1.0f; // hard coding acounting for shape of body currently 
            // part2ImageScalar and imageScale are separate factors. Across the bodies, imageScale
            // ranges from 0.4 to 1.5, while part2ImageScalar stays between 0.75 and 0.9.
            part2ImageScalar = 0.85f;
            imageScale = 0.4f;
            // All three thrust values are zero for every body and mouth in this file, so none of
            // these parts passes any thrust to PartChars.
            thrustCoef = 0.0f;
            thrustDeg = 0.0f;
            thrustRevCoef = 0.0f;
            // eatMeatRateCoef is zero on every body. Only the two mouths set it: 1.0 for the
            // sabertooth and 10.0 for the mandible.
            eatMeatRateCoef = 0.0f;
            // Every body here uses 50 frames per second with a single frame. The mouths use 20 and
            // 40 with more frames.
            framesPerSec = 50.0f;
            // Activated drag (0.15) is above nominal drag (0.1) here. Several of the crab bodies
            // further down reverse that order.
            nomDragCoef = 0.1f;
            activatedDragCoef = 0.15f;
            // symetrical is true for every part defined in this file.
            symetrical = true;
            // Bodies carry no action sound, so soundEffect is null and soundStartFrameInd is 0.
            // Only the destroy sound is loaded.
            soundEffect = null;
            // ContentManager caches assets by name, so after the first call each load of
            // "Sounds\breakingIce" returns the asset already loaded rather than reading the file
            // again.
            destroySoundEffect = contentManager.Load<SoundEffect>(@"Sounds\breakingIce");
            soundStartFrameInd = 0;
            // isPlant is false for every part in this file.
            isPlant = false;
            // partTypes.body is passed by every body method and partTypes.mouth by every mouth
            // method. The literal flags and their order must match the PartChars constructor's
            // parameters.
            partsChars.Add(new PartChars((int)partTypes.body, (int)partOpts.waterbugBody, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth, framesPerSec,
                                        part2ImageScalar, imageScale, false, false, false, true, nomDragCoef, activatedDragCoef, soundEffect, soundStartFrameInd, destroySoundEffect, textureWidth, textureHeight, numFrames, 
                                        nomMassPerPix, thrustCoef, thrustDeg, thrustRevCoef, eatMeatRateCoef, symetrical, isPlant, partName));

 

        }

        /// <summary>
        /// Of the bodies here, this one has the highest health (40) after "Light Armor" (50) and
        /// "Heavy Armor" (50). Its two options, crayfishBody and waterbugBody, lead to "Light Armor" and "Exoskeleton".
        /// </summary>
        void definePillBugBody(ContentManager contentManager)
        {
            partName = "Very Light Armor";
            thisAppTexture = textureList[(int)partOpts.pillBugBody];
            textureWidth = thisAppTexture.Width;
            textureHeight = thisAppTexture.Height;
            numFrames = 1;
            attackPosPerc = new Vector2[numFrames];
            attackPosPerc[0].X = 0.0f;
            attackPosPerc[0].Y = 0.0f;
            attackPosList = new List<Vector2[]>(20);
            attackPosList.Add(attackPosPerc);
            attackRadiusPerc = new float[numFrames];
            attackRadiusPerc[0] = 1.0f;
            attackStrength = new int[numFrames];
            // Attack strength 2 puts this body just above the Exoskeleton and skimmer (1) and
            // level with purpleShoreCrab.
            attackStrength[0] = 2;
            maxHealth = 40;
            // The capacity of 10 only presizes the list, which holds two entries here.
            evolveOpts = new List<int>(10);
            evolveOpts.Add((int)partOpts.crayfishBody);
            evolveOpts.Add((int)partOpts.waterbugBody);
            // A mass per pixel of 5.0 is five times the Exoskeleton's. Among bodies, only crayfish
            // (7) and snapping turtle (15) are heavier per pixel.
            nomMassPerPix = 5.0f; // hard coding acounting for shape of body currently 
            part2ImageScalar = 0.85f;
            imageScale = 0.6f;
            thrustCoef = 0.0f;
            thrustDeg = 0.0f;
            thrustRevCoef = 0.0f;
            eatMeatRateCoef = 0.0f;
            framesPerSec = 50.0f;
            // A nominal drag of 0.08 is lower than every body except the skimmer and sea slater
            // (0.05).
            nomDragCoef = 0.08f;
            // Activated drag 0.25 is about three times the nominal 0.08. Among the bodies, only
            // the sea slater's jump from 0.05 to 0.19 is wider.
            activatedDragCoef = 0.25f;
            symetrical = true;
            soundEffect = null;
            soundStartFrameInd = 0;
            destroySoundEffect = contentManager.Load<SoundEffect>(@"Sounds\breakingIce");
            isPlant = false;
            partsChars.Add(new PartChars((int)partTypes.body, (int)partOpts.pillBugBody, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth, framesPerSec,
                                        part2ImageScalar, imageScale, false, false, false, true, nomDragCoef, activatedDragCoef, soundEffect, soundStartFrameInd, destroySoundEffect, textureWidth, textureHeight, numFrames, 
                                        nomMassPerPix, thrustCoef, thrustDeg, thrustRevCoef, eatMeatRateCoef, symetrical, isPlant,partName));

        }

        /// <summary>
        /// Uses crayfishBody, the option offered by "Very Light Armor" and
        /// "Exoskeleton" (debug).
        /// </summary>
        void defineCrayfishBody(ContentManager contentManager)
        {
            partName = "Light Armor";
            thisAppTexture = textureList[(int)partOpts.crayfishBody];
            textureWidth = thisAppTexture.Width;
            textureHeight = thisAppTexture.Height;
            numFrames = 1;
            attackPosPerc = new Vector2[numFrames];
            attackPosPerc[0].X = 0.0f;
            attackPosPerc[0].Y = 0.0f;
            attackPosList = new List<Vector2[]>(20);
            attackPosList.Add(attackPosPerc);
            attackRadiusPerc = new float[numFrames];
            attackRadiusPerc[0] = 1.0f;
            attackStrength = new int[numFrames];
            attackStrength[0] = 3;
            // maxHealth 50 ties with snappingTurtleBody as the highest of any body or mouth here.
            maxHealth = 50;
            evolveOpts = new List<int>(10);
            evolveOpts.Add((int)partOpts.waterbugBody);
            evolveOpts.Add((int)partOpts.pillBugBody);
            // pillBugBody and snappingTurtleBody both list crayfishBody back. waterbugBody lists
            // it only in debug mode.
            evolveOpts.Add((int)partOpts.snappingTurtleBody);
            // Mass per pixel 7.0 is second only to the snapping turtle's 15.
            nomMassPerPix = 7.0f; // hard coding acounting for shape of body currently 
            part2ImageScalar = 0.85f;
            imageScale = 0.6f;
            thrustCoef = 0.0f;
            thrustDeg = 0.0f;
            thrustRevCoef = 0.0f;
            eatMeatRateCoef = 0.0f;
            framesPerSec = 50.0f;
            nomDragCoef = 0.11f;
            // Activated drag 0.2 against a nominal 0.11 keeps the usual pattern of the early
            // bodies, with activated above nominal.
            activatedDragCoef = 0.2f;
            symetrical = true;
            soundEffect = null;
            soundStartFrameInd = 0;
            destroySoundEffect = contentManager.Load<SoundEffect>(@"Sounds\breakingIce");
            isPlant = false;
            partsChars.Add(new PartChars((int)partTypes.body, (int)partOpts.crayfishBody, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth, framesPerSec,
                                        part2ImageScalar, imageScale, false, false, false, true, nomDragCoef, activatedDragCoef, soundEffect, soundStartFrameInd, destroySoundEffect, textureWidth, textureHeight, numFrames,
                                        nomMassPerPix, thrustCoef, thrustDeg, thrustRevCoef, eatMeatRateCoef, symetrical, isPlant,partName));

        }

        /// <summary>
        /// This shares the name "Heavy Armor" with the pacificRockCrab body, so the name alone does
        /// not tell the two apart.
        /// </summary>
        void defineSnappingTurtleBody(ContentManager contentManager)
        {
            partName = "Heavy Armor";
            thisAppTexture = textureList[(int)partOpts.snappingTurtleBody];
            textureWidth = thisAppTexture.Width;
            textureHeight = thisAppTexture.Height;
            numFrames = 1;
            attackPosPerc = new Vector2[numFrames];
            attackPosPerc[0].X = 0.0f;
            attackPosPerc[0].Y = 0.0f;
            attackPosList = new List<Vector2[]>(20);
            attackPosList.Add(attackPosPerc);
            attackRadiusPerc = new float[numFrames];
            attackRadiusPerc[0] = 1.0f;
            attackStrength = new int[numFrames];
            attackStrength[0] = 3;
            maxHealth = 50;
            evolveOpts = new List<int>(10);
            evolveOpts.Add((int)partOpts.waterbugBody);
            evolveOpts.Add((int)partOpts.pillBugBody);
            evolveOpts.Add((int)partOpts.crayfishBody);
            // 15.0 is the highest mass per pixel of all parts here, about twice the crayfish's 7.
            nomMassPerPix = 15.0f; // hard coding acounting for shape of body currently 
            part2ImageScalar = 0.85f;
            // The two "Heavy Armor" bodies share attackStrength 3 but differ in health (50 against
            // 20), mass per pixel (15 against 3), imageScale (1.0 against 0.4) and drag (0.1/0.19
            // against 0.3/0.2).
            imageScale = 1.0f;
            thrustCoef = 0.0f;
            thrustDeg = 0.0f;
            thrustRevCoef = 0.0f;
            eatMeatRateCoef = 0.0f;
            framesPerSec = 50.0f;
            nomDragCoef = 0.1f;
            // Activated drag 0.19 is just under twice the nominal 0.1.
            activatedDragCoef = 0.19f;
            symetrical = true;
            soundEffect = null;
            soundStartFrameInd = 0;
            destroySoundEffect = contentManager.Load<SoundEffect>(@"Sounds\breakingIce");
            isPlant = false;
            partsChars.Add(new PartChars((int)partTypes.body, (int)partOpts.snappingTurtleBody, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth, framesPerSec,
                                        part2ImageScalar, imageScale, false, false, false, true, nomDragCoef, activatedDragCoef, soundEffect, soundStartFrameInd, destroySoundEffect, textureWidth, textureHeight, numFrames, 
                                        nomMassPerPix, thrustCoef, thrustDeg, thrustRevCoef, eatMeatRateCoef, symetrical, isPlant,partName));

        }

        /// <summary>
        /// Defines the "Light and Fast" body. Its mass per pixel of 0.7 is the lowest of all parts
        /// here, and its nominal drag of 0.05, shared with the sea slater, is also the lowest.
        /// Health is 8 and attack is 1.
        /// </summary>
        void defineSkimmerBody(ContentManager contentManager)
        {
            partName = "Light and Fast";
            thisAppTexture = textureList[(int)partOpts.skimmerBody];
            textureWidth = thisAppTexture.Width;
            textureHeight = thisAppTexture.Height;
            numFrames = 1;
            attackPosPerc = new Vector2[numFrames];
            attackPosPerc[0].X = 0.0f;
            attackPosPerc[0].Y = 0.0f;
            attackPosList = new List<Vector2[]>(20);
            attackPosList.Add(attackPosPerc);
            attackRadiusPerc = new float[numFrames];
            attackRadiusPerc[0] = 1.0f;
            attackStrength = new int[numFrames];
            attackStrength[0] = 1;
            // Health 8 is the second lowest here, above only the Exoskeleton's 4.
            maxHealth = 8;
            evolveOpts = new List<int>(10);
            evolveOpts.Add((int)partOpts.waterbugBody);
            // seaSlaterBody lists skimmerBody back, so the pair can switch either way.
            // waterbugBody offers seaSlaterBody only in debug mode.
            evolveOpts.Add((int)partOpts.seaSlaterBody);
            nomMassPerPix = 0.7f; // hard coding acounting for shape of body currently 
            // part2ImageScalar 0.75 is the lowest among bodies. The mouths go lower, to 0.5 and
            // 0.3.
            part2ImageScalar = 0.75f;
            imageScale = 0.5f;
            thrustCoef = 0.0f;
            thrustDeg = 0.0f;
            thrustRevCoef = 0.0f;
            eatMeatRateCoef = 0.0f;
            framesPerSec = 50.0f;
            nomDragCoef = 0.05f;
            // Activated drag 0.1 doubles the nominal 0.05 and is still the lowest activated drag
            // of any body.
            activatedDragCoef = 0.1f;
            symetrical = true;
            soundEffect = null;
            soundStartFrameInd = 0;
            destroySoundEffect = contentManager.Load<SoundEffect>(@"Sounds\breakingIce");
            isPlant = false;
            // The second-to-last argument is the literal false rather than isPlant. It matches the
            // field set just above, but editing isPlant alone would not change what this part
            // stores.
            partsChars.Add(new PartChars((int)partTypes.body, (int)partOpts.skimmerBody, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth, framesPerSec,
                                        part2ImageScalar, imageScale, false, false, false, true, nomDragCoef, activatedDragCoef, soundEffect, soundStartFrameInd, destroySoundEffect, textureWidth, textureHeight, numFrames, 
                                        nomMassPerPix, thrustCoef, thrustDeg, thrustRevCoef, eatMeatRateCoef, symetrical, false,partName));
            
        }

        /// <summary>
        /// Uses seaSlaterBody, which "Light and Fast" offers as an option.
        /// </summary>
        void defineSeaSlater(ContentManager contentManager)
        {
            partName = "Fast Armor";
            thisAppTexture = textureList[(int)partOpts.seaSlaterBody];
            textureWidth = thisAppTexture.Width;
            textureHeight = thisAppTexture.Height;
            numFrames = 1;
            attackPosPerc = new Vector2[numFrames];
            attackPosPerc[0].X = 0.0f;
            attackPosPerc[0].Y = 0.0f;
            attackPosList = new List<Vector2[]>(20);
            attackPosList.Add(attackPosPerc);
            attackRadiusPerc = new float[numFrames];
            attackRadiusPerc[0] = 1.0f;
            attackStrength = new int[numFrames];
            // Attack 3 and health 20 both rise from the skimmer's 1 and 8, while mass per pixel
            // stays low at 0.8.
            attackStrength[0] = 3;
            maxHealth = 20;
            evolveOpts = new List<int>(10);
            evolveOpts.Add((int)partOpts.waterbugBody);
            evolveOpts.Add((int)partOpts.skimmerBody);
            nomMassPerPix = 0.8f; // hard coding acounting for shape of body currently 
            part2ImageScalar = 0.8f;
            // imageScale 1.0 doubles the skimmer's 0.5.
            imageScale = 1.0f;
            thrustCoef = 0.0f;
            thrustDeg = 0.0f;
            thrustRevCoef = 0.0f;
            eatMeatRateCoef = 0.0f;
            framesPerSec = 50.0f;
            nomDragCoef = 0.05f;
            // Activated drag 0.19 is 3.8 times the nominal 0.05, the largest jump among the bodies
            // here.
            activatedDragCoef = 0.19f;
            symetrical = true;
            soundEffect = null;
            soundStartFrameInd = 0;
            destroySoundEffect = contentManager.Load<SoundEffect>(@"Sounds\breakingIce");
            isPlant = false;
            partsChars.Add(new PartChars((int)partTypes.body, (int)partOpts.seaSlaterBody, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth, framesPerSec,
                                        part2ImageScalar, imageScale, false, false, false, true, nomDragCoef, activatedDragCoef, soundEffect, soundStartFrameInd, destroySoundEffect, textureWidth, textureHeight, numFrames, 
                                        nomMassPerPix, thrustCoef, thrustDeg, thrustRevCoef, eatMeatRateCoef, symetrical, isPlant,partName));

        }

        /// <summary>
        /// Uses purpleShoreCrab, the option offered by "Exoskeleton", "Heavy Armor"
        /// (pacificRockCrab), "Very Heavy" and "Heavy Armor Low Drag".
        /// </summary>
        void definePurpleShoreCrab(ContentManager contentManager)
        {
            partName = "Heavy Low Drag";
            thisAppTexture = textureList[(int)partOpts.purpleShoreCrab];
            textureWidth = thisAppTexture.Width;
            textureHeight = thisAppTexture.Height;
            numFrames = 1;
            attackPosPerc = new Vector2[numFrames];
            attackPosPerc[0].X = 0.0f;
            attackPosPerc[0].Y = 0.0f;
            attackPosList = new List<Vector2[]>(20);
            attackPosList.Add(attackPosPerc);
            attackRadiusPerc = new float[numFrames];
            attackRadiusPerc[0] = 1.0f;
            attackStrength = new int[numFrames];
            attackStrength[0] = 2;
            // Health 10 is the third lowest among bodies, after the Exoskeleton (4) and the
            // skimmer (8).
            maxHealth = 10;
            evolveOpts = new List<int>(10);
            evolveOpts.Add((int)partOpts.waterbugBody);
            // chineseMittenCrab lists purpleShoreCrab back, so these two can swap in either
            // direction.
            evolveOpts.Add((int)partOpts.chineseMittenCrab);
            // Mass per pixel 2.5 is between the 2.0 of the mitten and hair crabs and the 3.0 of
            // pacificRockCrab and kelpCrabBody.
            nomMassPerPix = 2.5f; // hard coding acounting for shape of body currently 
            part2ImageScalar = 0.85f;
            imageScale = 0.8f;
            thrustCoef = 0.0f;
            thrustDeg = 0.0f;
            thrustRevCoef = 0.0f;
            eatMeatRateCoef = 0.0f;
            framesPerSec = 50.0f;
            nomDragCoef = 0.1f;
            // Activated drag 0.19 against a nominal 0.1 keeps activated above nominal, as in the
            // bodies defined before this one.
            activatedDragCoef = 0.19f;
            symetrical = true;
            soundEffect = null;
            soundStartFrameInd = 0;
            destroySoundEffect = contentManager.Load<SoundEffect>(@"Sounds\breakingIce");
            isPlant = false;
            partsChars.Add(new PartChars((int)partTypes.body, (int)partOpts.purpleShoreCrab, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth, framesPerSec,
                                        part2ImageScalar, imageScale, false, false, false, true, nomDragCoef, activatedDragCoef, soundEffect, soundStartFrameInd, destroySoundEffect, textureWidth, textureHeight, numFrames,
                                        nomMassPerPix, thrustCoef, thrustDeg, thrustRevCoef, eatMeatRateCoef, symetrical, isPlant,partName));

        }

        /// <summary>
        /// This is the only body whose options do not include waterbugBody.
        /// </summary>
        void definePacificRockCrabBody(ContentManager contentManager)
        {
            partName = "Heavy Armor";
            thisAppTexture = textureList[(int)partOpts.pacificRockCrab];
            textureWidth = thisAppTexture.Width;
            textureHeight = thisAppTexture.Height;
            numFrames = 1;
            attackPosPerc = new Vector2[numFrames];
            attackPosPerc[0].X = 0.0f;
            attackPosPerc[0].Y = 0.0f;
            attackPosList = new List<Vector2[]>(20);
            attackPosList.Add(attackPosPerc);
            attackRadiusPerc = new float[numFrames];
            attackRadiusPerc[0] = 1.0f;
            attackStrength = new int[numFrames];
            attackStrength[0] = 3;
            // Health 20 is less than half of the 50 held by the other "Heavy Armor" body,
            // snappingTurtleBody.
            maxHealth = 20;
            evolveOpts = new List<int>(10);
            // Both options, chineseMittenCrab and purpleShoreCrab, list each other. Leaving this
            // body therefore lands in a pair that can swap between itself.
            evolveOpts.Add((int)partOpts.chineseMittenCrab);
            evolveOpts.Add((int)partOpts.purpleShoreCrab);
            nomMassPerPix = 3.0f; // hard coding acounting for shape of body currently 
            part2ImageScalar = 0.85f;
            // imageScale 0.4 ties with the Exoskeleton as the smallest body scale here.
            imageScale = 0.4f;
            thrustCoef = 0.0f;
            thrustDeg = 0.0f;
            thrustRevCoef = 0.0f;
            eatMeatRateCoef = 0.0f;
            framesPerSec = 50.0f;
            // Nominal drag 0.3 is above activated drag 0.2 here. That reverses the order used by
            // every body from waterbugBody through purpleShoreCrab above.
            nomDragCoef = 0.3f;
            activatedDragCoef = 0.2f;
            symetrical = true;
            soundEffect = null;
            soundStartFrameInd = 0;
            destroySoundEffect = contentManager.Load<SoundEffect>(@"Sounds\breakingIce");
            isPlant = false;
            partsChars.Add(new PartChars((int)partTypes.body, (int)partOpts.pacificRockCrab, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth, framesPerSec,
                                        part2ImageScalar, imageScale, false, false, false, true, nomDragCoef, activatedDragCoef, soundEffect, soundStartFrameInd, destroySoundEffect, textureWidth, textureHeight, numFrames, 
                                        nomMassPerPix, thrustCoef, thrustDeg, thrustRevCoef, eatMeatRateCoef, symetrical, isPlant,partName));

        }

        /// <summary>
        /// Uses chineseMittenCrab, which "Heavy Low Drag", "Heavy Armor" (pacificRockCrab) and "Heavy Armor Low
        /// Drag" offer as an option.
        /// </summary>
        void defineChineseMittenCrabBody(ContentManager contentManager)
        {
            partName = "Very Heavy";
            thisAppTexture = textureList[(int)partOpts.chineseMittenCrab];
            textureWidth = thisAppTexture.Width;
            textureHeight = thisAppTexture.Height;
            numFrames = 1;
            attackPosPerc = new Vector2[numFrames];
            attackPosPerc[0].X = 0.0f;
            attackPosPerc[0].Y = 0.0f;
            attackPosList = new List<Vector2[]>(20);
            attackPosList.Add(attackPosPerc);
            attackRadiusPerc = new float[numFrames];
            attackRadiusPerc[0] = 1.0f;
            attackStrength = new int[numFrames];
            attackStrength[0] = 3;
            // Health 25 ties with oregonHairCrab. Attack 3 matches pacificRockCrab, which offers
            // this body.
            maxHealth = 25;
            evolveOpts = new List<int>(10);
            evolveOpts.Add((int)partOpts.waterbugBody);
            evolveOpts.Add((int)partOpts.purpleShoreCrab);
            // kelpCrabBody and purpleShoreCrab both list chineseMittenCrab back, so each option
            // here can be undone in one step. waterbugBody returns here only in debug mode.
            evolveOpts.Add((int)partOpts.kelpCrabBody);
            nomMassPerPix = 2.0f; // hard coding acounting for shape of body currently 
            part2ImageScalar = 0.85f;
            imageScale = 0.8f;
            thrustCoef = 0.0f;
            thrustDeg = 0.0f;
            thrustRevCoef = 0.0f;
            eatMeatRateCoef = 0.0f;
            framesPerSec = 50.0f;
            // Nominal drag 0.2 sits just above activated 0.19, a gap of only 0.01.
            nomDragCoef = 0.2f;
            activatedDragCoef = 0.19f;
            symetrical = true;
            soundEffect = null;
            soundStartFrameInd = 0;
            destroySoundEffect = contentManager.Load<SoundEffect>(@"Sounds\breakingIce");
            isPlant = false;
            partsChars.Add(new PartChars((int)partTypes.body, (int)partOpts.chineseMittenCrab, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth, framesPerSec,
                                        part2ImageScalar, imageScale, false, false, false, true, nomDragCoef, activatedDragCoef, soundEffect, soundStartFrameInd, destroySoundEffect, textureWidth, textureHeight, numFrames, 
                                        nomMassPerPix, thrustCoef, thrustDeg, thrustRevCoef, eatMeatRateCoef, symetrical, isPlant, partName));

        }

        /// <summary>
        /// Uses oregonHairCrab, offered by "Exoskeleton", "High Attack and Drag" and "Very Heavy
        /// Armor".
        /// </summary>
        void defineOregonHairCrabBody(ContentManager contentManager)
        {
            partName = "Heavy Armor High Drag";
            thisAppTexture = textureList[(int)partOpts.oregonHairCrab];
            textureWidth = thisAppTexture.Width;
            textureHeight = thisAppTexture.Height;
            numFrames = 1;
            attackPosPerc = new Vector2[numFrames];
            attackPosPerc[0].X = 0.0f;
            attackPosPerc[0].Y = 0.0f;
            attackPosList = new List<Vector2[]>(20);
            attackPosList.Add(attackPosPerc);
            attackRadiusPerc = new float[numFrames];
            attackRadiusPerc[0] = 1.0f;
            attackStrength = new int[numFrames];
            // Attack 4 ties with kelpCrabBody and gracefulKelpCrab. Among bodies, only
            // spinyKingCrabBody (10) is higher.
            attackStrength[0] = 4;
            maxHealth = 25;
            evolveOpts = new List<int>(10);
            evolveOpts.Add((int)partOpts.waterbugBody);
            // gracefulKelpCrab and spinyKingCrabBody both list oregonHairCrab. This body does not
            // list spinyKingCrabBody, so reaching it takes two steps through gracefulKelpCrab.
            evolveOpts.Add((int)partOpts.gracefulKelpCrab);
            nomMassPerPix = 2.0f; // hard coding acounting for shape of body currently 
            // part2ImageScalar 0.8 matches seaSlaterBody and kelpCrabBody, below the 0.85 most
            // bodies use.
            part2ImageScalar = 0.8f;
            imageScale = 0.8f;
            thrustCoef = 0.0f;
            thrustDeg = 0.0f;
            thrustRevCoef = 0.0f;
            eatMeatRateCoef = 0.0f;
            framesPerSec = 50.0f;
            // A nominal drag of 0.4 is among the highest for a body. Only spinyKingCrabBody (0.5)
            // and gracefulKelpCrab (0.7) are higher.
            nomDragCoef = 0.4f;
            // Activated drag 0.25 is below the nominal 0.4, so the drag value falls rather than
            // rises when the activated value applies.
            activatedDragCoef = 0.25f;
            symetrical = true;
            soundEffect = null;
            soundStartFrameInd = 0;
            destroySoundEffect = contentManager.Load<SoundEffect>(@"Sounds\breakingIce");
            isPlant = false;
            partsChars.Add(new PartChars((int)partTypes.body, (int)partOpts.oregonHairCrab, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth, framesPerSec,
                                        part2ImageScalar, imageScale, false, false, false, true, nomDragCoef, activatedDragCoef, soundEffect, soundStartFrameInd, destroySoundEffect, textureWidth, textureHeight, numFrames, 
                                        nomMassPerPix, thrustCoef, thrustDeg, thrustRevCoef, eatMeatRateCoef, symetrical, isPlant, partName));

        }

        /// <summary>
        /// Defines the "High Attack and Drag" body. Its attackStrength of 10 is the highest of any
        /// body, more than twice the next (4). Its nominal drag of 0.5 is second only to
        /// gracefulKelpCrab's 0.7.
        /// </summary>
        void defineSpinyKingCrabBody(ContentManager contentManager)
        {
            partName = "High Attack and Drag";
            thisAppTexture = textureList[(int)partOpts.spinyKingCrabBody];
            textureWidth = thisAppTexture.Width;
            textureHeight = thisAppTexture.Height;
            numFrames = 1;
            attackPosPerc = new Vector2[numFrames];
            attackPosPerc[0].X = 0.0f;
            attackPosPerc[0].Y = 0.0f;
            attackPosList = new List<Vector2[]>(20);
            attackPosList.Add(attackPosPerc);
            attackRadiusPerc = new float[numFrames];
            attackRadiusPerc[0] = 1.0f;
            attackStrength = new int[numFrames];
            attackStrength[0] = 10;
            // Health 30 is the highest of the crab bodies except kelpCrabBody (35).
            maxHealth = 30;
            evolveOpts = new List<int>(10);
            evolveOpts.Add((int)partOpts.waterbugBody);
            evolveOpts.Add((int)partOpts.oregonHairCrab);
            evolveOpts.Add((int)partOpts.gracefulKelpCrab);
            // Mass per pixel 1.0 matches the Exoskeleton even though attack and health are much
            // higher.
            nomMassPerPix = 1.0f; // hard coding acounting for shape of body currently 
            // part2ImageScalar 0.9 is the highest of all parts in this file.
            part2ImageScalar = 0.9f;
            imageScale = 1.0f;
            thrustCoef = 0.0f;
            thrustDeg = 0.0f;
            thrustRevCoef = 0.0f;
            eatMeatRateCoef = 0.0f;
            framesPerSec = 50.0f;
            nomDragCoef = 0.5f;
            // Activated drag equals nominal drag at 0.5. This is the only body where the two
            // match.
            activatedDragCoef = 0.5f;
            symetrical = true;
            soundEffect = null;
            soundStartFrameInd = 0;
            destroySoundEffect = contentManager.Load<SoundEffect>(@"Sounds\breakingIce");
            isPlant = false;
            partsChars.Add(new PartChars((int)partTypes.body, (int)partOpts.spinyKingCrabBody, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth, framesPerSec,
                                        part2ImageScalar, imageScale, false, false, false, true, nomDragCoef, activatedDragCoef, soundEffect, soundStartFrameInd, destroySoundEffect, textureWidth, textureHeight, numFrames, 
                                        nomMassPerPix, thrustCoef, thrustDeg, thrustRevCoef, eatMeatRateCoef, symetrical, isPlant, partName));

        }

        /// <summary>
        /// Defines the "Heavy Armor Low Drag" body. Health 35 is the highest among the crab bodies
        /// from purpleShoreCrab onward, and attack 4 ties with the hair and kelp crabs.
        /// </summary>
        void defineKelpCrabBody(ContentManager contentManager)
        {
            partName = "Heavy Armor Low Drag";
            thisAppTexture = textureList[(int)partOpts.kelpCrabBody];
            textureWidth = thisAppTexture.Width;
            textureHeight = thisAppTexture.Height;
            numFrames = 1;
            attackPosPerc = new Vector2[numFrames];
            attackPosPerc[0].X = 0.0f;
            attackPosPerc[0].Y = 0.0f;
            attackPosList = new List<Vector2[]>(20);
            attackPosList.Add(attackPosPerc);
            attackRadiusPerc = new float[numFrames];
            attackRadiusPerc[0] = 1.0f;
            attackStrength = new int[numFrames];
            attackStrength[0] = 4;
            maxHealth = 35;
            evolveOpts = new List<int>(10);
            evolveOpts.Add((int)partOpts.waterbugBody);
            evolveOpts.Add((int)partOpts.purpleShoreCrab);
            // chineseMittenCrab lists this body back, but purpleShoreCrab does not. A return from
            // purpleShoreCrab passes through chineseMittenCrab.
            evolveOpts.Add((int)partOpts.chineseMittenCrab);
            // Mass per pixel 3.0 matches pacificRockCrab, the highest among the crab bodies.
            nomMassPerPix = 3.0f; // hard coding acounting for shape of body currently 
            part2ImageScalar = 0.8f;
            imageScale = 1.0f;
            thrustCoef = 0.0f;
            thrustDeg = 0.0f;
            thrustRevCoef = 0.0f;
            eatMeatRateCoef = 0.0f;
            framesPerSec = 50.0f;
            // Nominal drag 0.15 rises to an activated 0.19, a small increase compared with the
            // earlier bodies.
            nomDragCoef = 0.15f;
            activatedDragCoef = 0.19f;
            symetrical = true;
            soundEffect = null;
            soundStartFrameInd = 0;
            destroySoundEffect = contentManager.Load<SoundEffect>(@"Sounds\breakingIce");
            isPlant = false;
            partsChars.Add(new PartChars((int)partTypes.body, (int)partOpts.kelpCrabBody, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth, framesPerSec,
                                        part2ImageScalar, imageScale, false, false, false, true, nomDragCoef, activatedDragCoef, soundEffect, soundStartFrameInd, destroySoundEffect, textureWidth, textureHeight, numFrames, 
                                        nomMassPerPix, thrustCoef, thrustDeg, thrustRevCoef, eatMeatRateCoef, symetrical, isPlant,partName));

        }

        /// <summary>
        /// Defines the "Very Heavy Armor" body. It has the largest imageScale (1.5) and the highest
        /// nominal drag (0.7) of all parts here, but its activated drag falls to 0.19.
        /// </summary>
        void defineGracefulKelpCrabBody(ContentManager contentManager)
        {
            partName = "Very Heavy Armor";
            thisAppTexture = textureList[(int)partOpts.gracefulKelpCrab];
            textureWidth = thisAppTexture.Width;
            textureHeight = thisAppTexture.Height;
            numFrames = 1;
            attackPosPerc = new Vector2[numFrames];
            attackPosPerc[0].X = 0.0f;
            attackPosPerc[0].Y = 0.0f;
            attackPosList = new List<Vector2[]>(20);
            attackPosList.Add(attackPosPerc);
            attackRadiusPerc = new float[numFrames];
            attackRadiusPerc[0] = 1.0f;
            attackStrength = new int[numFrames];
            attackStrength[0] = 4;
            // Health 20 is lower than that of both crab bodies it offers, oregonHairCrab (25) and
            // spinyKingCrabBody (30).
            maxHealth = 20;
            evolveOpts = new List<int>(10);
            evolveOpts.Add((int)partOpts.waterbugBody);
            evolveOpts.Add((int)partOpts.oregonHairCrab);
            // The options and this body form a cluster. oregonHairCrab and spinyKingCrabBody each
            // list gracefulKelpCrab, so each step out of here can be undone directly.
            evolveOpts.Add((int)partOpts.spinyKingCrabBody);
            nomMassPerPix = 2.0f; // hard coding acounting for shape of body currently 
            part2ImageScalar = 0.85f;
            imageScale = 1.5f;
            thrustCoef = 0.0f;
            thrustDeg = 0.0f;
            thrustRevCoef = 0.0f;
            eatMeatRateCoef = 0.0f;
            framesPerSec = 50.0f;
            // Nominal drag 0.7 against activated 0.19 is the widest drop among the bodies, about a
            // factor of 3.7.
            nomDragCoef = 0.7f;
            activatedDragCoef = 0.19f;
            symetrical = true;
            soundEffect = null;
            soundStartFrameInd = 0;
            destroySoundEffect = contentManager.Load<SoundEffect>(@"Sounds\breakingIce");
            isPlant = false;
            partsChars.Add(new PartChars((int)partTypes.body, (int)partOpts.gracefulKelpCrab, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth, framesPerSec,
                                        part2ImageScalar, imageScale, false, false, false, true, nomDragCoef, activatedDragCoef, soundEffect, soundStartFrameInd, destroySoundEffect, textureWidth, textureHeight, numFrames, 
                                        nomMassPerPix, thrustCoef, thrustDeg, thrustRevCoef, eatMeatRateCoef, symetrical, isPlant, partName));

        }

        #endregion

        #region Define Mouths Functions

        /// <summary>
        /// Mouths pass partTypes.mouth as the first PartChars argument, where bodies pass
        /// partTypes.body.
        /// </summary>
        void defineSimpleMouth(ContentManager contentManager)
        {
            // The sabertooth's attack radius of 1.3 is wider than the 1.0 used by every body and
            // by the mandible.
            partName = "Sabertooth";
            thisAppTexture = textureList[(int)partOpts.simpleMouth];
            textureWidth = thisAppTexture.Width;
            textureHeight = thisAppTexture.Height;
            // The attack arrays below are sized 1, not numFrames, so with two frames each array
            // still holds one entry.
            numFrames = 2;
            attackPosPerc = new Vector2[1];
            attackPosPerc[0].X = 0.0f;
            // Attack position (0, 0.5) is shared by both mouths. Every body uses (0, 0).
            attackPosPerc[0].Y = 0.5f;
            attackPosList = new List<Vector2[]>(20);
            attackPosList.Add(attackPosPerc);
            attackRadiusPerc = new float[1];
            attackRadiusPerc[0] = 1.3f;
            attackStrength = new int[1];
            // Attack 6 is below the mandible's 20 and above every body except spinyKingCrabBody
            // (10).
            attackStrength[0] = 6;
            maxHealth = 20;
            evolveOpts = new List<int>(10);
            // Both branches offer carpHead, snapperHead and jaw in the same order. Debug mode adds
            // frogHead, snapperWTongue and boneJaw.
            if (!debugMode)
            {
                evolveOpts.Add((int)partOpts.carpHead);
                evolveOpts.Add((int)partOpts.snapperHead);
                evolveOpts.Add((int)partOpts.jaw);
            }
            else
            {
                evolveOpts.Add((int)partOpts.carpHead);
                evolveOpts.Add((int)partOpts.frogHead);
                evolveOpts.Add((int)partOpts.snapperHead);
                evolveOpts.Add((int)partOpts.snapperWTongue);
                evolveOpts.Add((int)partOpts.jaw);
                evolveOpts.Add((int)partOpts.boneJaw);
            }
            nomMassPerPix = 1.0f; // hard coding acounting for shape of body currently 
            part2ImageScalar = 0.5f;
            imageScale = 0.4f;
            thrustCoef = 0.0f;
            thrustDeg = 0.0f;
            thrustRevCoef = 0.0f;
            // eatMeatRateCoef 1.0 is a tenth of the mandible's 10.0.
            eatMeatRateCoef = 1.0f;
            framesPerSec = 20;
            nomDragCoef = 0.15f;
            // Activated drag 1.0 is well above the nominal 0.15 and above the activated drag of
            // every body, whose highest is 0.5.
            activatedDragCoef = 1.0f;
            symetrical = true;
            soundEffect = contentManager.Load<SoundEffect>(@"Sounds\jaw");
            // soundStartFrameInd 1 is the last of the two frames, whose indices are 0 and 1.
            soundStartFrameInd = 1;
            destroySoundEffect = contentManager.Load<SoundEffect>(@"Sounds\breakingIce");
            isPlant = false;
            partsChars.Add(new PartChars((int)partTypes.mouth, (int)partOpts.simpleMouth, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth, framesPerSec,
                                        part2ImageScalar, imageScale, false, false, false, true, nomDragCoef, activatedDragCoef, soundEffect, soundStartFrameInd, destroySoundEffect, textureWidth, textureHeight, numFrames, 
                                        nomMassPerPix, thrustCoef, thrustDeg, thrustRevCoef, eatMeatRateCoef, symetrical, isPlant,partName));

        }

        /// <summary>
        /// Defines the "Mandible" mouth. Its attack of 20 is the highest of all parts here and its
        /// eatMeatRateCoef of 10 is the highest, set against health 15, the lower of the two
        /// mouths.
        /// </summary>
        void defineJaw(ContentManager contentManager)
        {
            partName = "Mandible";
            thisAppTexture = textureList[(int)partOpts.jaw];
            textureWidth = thisAppTexture.Width;
            textureHeight = thisAppTexture.Height;
            // With numFrames 8, textureWidth still holds the full texture width. This method does
            // no per-frame division.
            numFrames = 8;
            // As with the sabertooth, the attack arrays hold one entry each, not one per frame.
            attackPosPerc = new Vector2[1];
            attackPosPerc[0].X = 0.0f;
            attackPosPerc[0].Y = 0.5f;
            attackPosList = new List<Vector2[]>(20);
            attackPosList.Add(attackPosPerc);
            attackRadiusPerc = new float[1];
            attackRadiusPerc[0] = 1.0f;
            attackStrength = new int[1];
            attackStrength[0] = 20;
            maxHealth = 15;
            evolveOpts = new List<int>(10);
            // simpleMouth is the sabertooth, so the two mouths can evolve into each other.
            evolveOpts.Add((int)partOpts.simpleMouth);
            evolveOpts.Add((int)partOpts.boneJaw);
            nomMassPerPix = 1.0f; // hard coding acounting for shape of body currently 
            // part2ImageScalar 0.3 is the lowest of all parts here. imageScale 1.1 is higher than
            // any body's except gracefulKelpCrab's 1.5.
            part2ImageScalar = 0.3f;
            imageScale = 1.1f;
            thrustCoef = 0.0f;
            thrustDeg = 0.0f;
            thrustRevCoef = 0.0f;
            eatMeatRateCoef = 10.0f;
            // At 40 frames per second, eight frames span 0.2 s if played once through. The
            // sabertooth's two frames at 20 per second span 0.1 s.
            framesPerSec = 40;
            nomDragCoef = 0.15f;
            activatedDragCoef = 1.0f;
            symetrical = true;
            soundEffect = contentManager.Load<SoundEffect>(@"Sounds\jaw");
            // soundStartFrameInd 6 falls on the seventh of eight frames, whose indices run from 0
            // to 7.
            soundStartFrameInd = 6;
            destroySoundEffect = contentManager.Load<SoundEffect>(@"Sounds\breakingIce");
            isPlant = false;
            partsChars.Add(new PartChars((int)partTypes.mouth, (int)partOpts.jaw, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth, framesPerSec,
                                        part2ImageScalar, imageScale, false, false,false, true, nomDragCoef, activatedDragCoef, soundEffect, soundStartFrameInd, destroySoundEffect, textureWidth, textureHeight, numFrames,
                                        nomMassPerPix, thrustCoef, thrustDeg, thrustRevCoef, eatMeatRateCoef, symetrical, isPlant, partName));

        }
        #endregion




    }
 
 }
