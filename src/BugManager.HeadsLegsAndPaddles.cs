/*
 * Builds the catalogue entries for five head parts and four limb parts. Each define method writes
 * a set of shared instance fields, such as name, texture size, frame count, per-frame attack
 * positions, attack radii and strengths, health, evolution options, mass, thrust, drag and sounds.
 * It then packs them into one PartChars appended to partsChars. Because every call overwrites the
 * same fields, a method must assign each field it passes before the Add, or the value left by the
 * previous define call is used. textureList must already hold a texture at each partOpts index
 * read here, and entries land in partsChars in call order.
 */
namespace EvolutionFightingForSurvival
{
  using System.Collections.Generic;
  using Microsoft.Xna.Framework;
  using Microsoft.Xna.Framework.Audio;
  using Microsoft.Xna.Framework.Content;
  using Microsoft.Xna.Framework.GamerServices;
  using Microsoft.Xna.Framework.Graphics;
  using Microsoft.Xna.Framework.Input;
  using Microsoft.Xna.Framework.Media;

  public partial class BugManager : Microsoft.Xna.Framework.DrawableGameComponent
  {
    /// <summary>
    /// Defines the bone jaw mouth: one attack at the same position (0, 0.5) on all five frames,
    /// radius 0.7 and strength 55, the highest strength of any part in this file.
    /// </summary>
    void defineBoneJaw(ContentManager contentManager)
    {      
      partName = "Jaws";
      // The whole texture's Width and Height are stored, while numFrames is set by hand below and
      // is not derived from the texture.
      thisAppTexture = textureList[(int)partOpts.boneJaw];
      textureWidth = thisAppTexture.Width;
      textureHeight = thisAppTexture.Height;
      numFrames = 5;
      // One Vector2 per frame; all five entries are assigned, so none are left at the default (0,
      // 0).
      attackPosPerc = new Vector2[numFrames];
      attackPosPerc[0].X = 0;
      attackPosPerc[0].Y = 0.5f;
      attackPosPerc[1].X = 0;
      attackPosPerc[1].Y = 0.5f;
      attackPosPerc[2].X = 0;
      attackPosPerc[2].Y = 0.5f;
      attackPosPerc[3].X = 0;
      attackPosPerc[3].Y = 0.5f;
      attackPosPerc[4].X = 0;
      attackPosPerc[4].Y = 0.5f;
      // attackPosList holds one position array per attack, and its index lines up with
      // attackRadiusPerc and attackStrength, which here each have one entry. In every method in
      // this file the three counts match. The capacity of 20 is only an initial size.
      attackPosList = new List<Vector2[]>(20);
      attackPosList.Add(attackPosPerc);

      attackRadiusPerc = new float[1];
      attackRadiusPerc[0] = 0.7f;

      attackStrength = new int[1];
      attackStrength[0] = 55;

      maxHealth = 30;

      // Evolution options are partOpts values cast to int, and every head in this file lists
      // simpleMouth first.
      evolveOpts = new List<int>(10);
      evolveOpts.Add((int)partOpts.simpleMouth);
      evolveOpts.Add((int)partOpts.jaw);

      nomMassPerPix = 3.0f;
      part2ImageScalar = 0.3f;
      imageScale = 1.2f;

      // All three thrust values are zero for every head here, while each limb sets a nonzero
      // thrustCoef; heads instead set eatMeatRateCoef, from 4 to 30, which every limb leaves at 0.
      thrustCoef = 0;
      thrustDeg = 0;
      thrustRevCoef = 0;
      eatMeatRateCoef = 10;
      framesPerSec = 15;
      nomDragCoef = 0.15f;
      activatedDragCoef = 1.0f;

      symetrical = true;
      soundEffect = contentManager.Load<SoundEffect>(@"Sounds\boneJaw");
      // soundStartFrameInd 4 is the last of the five frames; every define method here keeps this
      // value below its own numFrames.
      soundStartFrameInd = 4;
      // Every part loads the same breakingIce sound; XNA's ContentManager caches assets by name,
      // so the repeated loads return the one loaded instance.
      destroySoundEffect = contentManager.Load<SoundEffect>(@"Sounds\breakingIce");
      isPlant = false;

      // The second argument must name the part option whose texture is read above (boneJaw).
      // It is passed separately, so changing one without the other splits the art from the
      // saved data.
      partsChars.Add(new PartChars((int)partTypes.mouth, (int)partOpts.boneJaw, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth, framesPerSec, part2ImageScalar, imageScale, false, false, false, true, nomDragCoef, activatedDragCoef, soundEffect, soundStartFrameInd, 
        destroySoundEffect, textureWidth, textureHeight, numFrames, nomMassPerPix, thrustCoef, thrustDeg, thrustRevCoef,eatMeatRateCoef, symetrical, isPlant, partName));
    
    }

    /// <summary>
    /// Defines the carp head mouth: three frames but a single attack position (0, 0.8) rather than
    /// one per frame, with the weakest head attack (6) and the lowest head health (10).
    /// </summary>
    void defineCarpHead(ContentManager contentManager)
    {      
      partName = "Suckermouth";
      thisAppTexture = textureList[(int)partOpts.carpHead];
      textureWidth = thisAppTexture.Width;
      textureHeight = thisAppTexture.Height;
      numFrames = 3;
      attackPosPerc = new Vector2[1];
      attackPosPerc[0].X = 0;
      attackPosPerc[0].Y = 0.8f;
      attackPosList = new List<Vector2[]>(20);
      attackPosList.Add(attackPosPerc);

      attackRadiusPerc = new float[1];
      attackRadiusPerc[0] = 0.5f;

      attackStrength = new int[1];
      attackStrength[0] = 6;

      maxHealth = 10;

      evolveOpts = new List<int>(10);
      evolveOpts.Add((int)partOpts.simpleMouth);
      // carpHead and frogHead each list the other, so evolution can move back and forth between
      // them.
      evolveOpts.Add((int)partOpts.frogHead);

      nomMassPerPix = 1.3f;
      part2ImageScalar = 0.8f;
      imageScale = 1.3f;

      thrustCoef = 0;
      thrustDeg = 0;
      thrustRevCoef = 0;
      eatMeatRateCoef = 4;
      framesPerSec = 10;
      nomDragCoef = 0.1f;
      activatedDragCoef = 2.0f;

      symetrical = true;
      soundEffect = contentManager.Load<SoundEffect>(@"Graphics\carpHead\carpMouth");
      soundStartFrameInd = 1;
      destroySoundEffect = contentManager.Load<SoundEffect>(@"Sounds\breakingIce");
      isPlant = false;

      partsChars.Add(new PartChars((int)partTypes.mouth, (int)partOpts.carpHead, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth, framesPerSec, part2ImageScalar, imageScale, false, false, false, true, nomDragCoef, activatedDragCoef, soundEffect, soundStartFrameInd, 
        destroySoundEffect, textureWidth, textureHeight, numFrames, nomMassPerPix, thrustCoef, thrustDeg, thrustRevCoef,eatMeatRateCoef, symetrical, isPlant, partName));
    
    }

    /// <summary>
    /// Defines the snapping head: ten frames and two attacks, the first moving and the second
    /// fixed.
    /// </summary>
    void defineSnapperHead(ContentManager contentManager)
    {      
      partName = "Snapping";
      thisAppTexture = textureList[(int)partOpts.snapperHead];
      textureWidth = thisAppTexture.Width;
      textureHeight = thisAppTexture.Height;
      numFrames = 10;
      // The first attack stays on X = 0 while Y steps 0.3, 0.4, 0.5, 0.6, 0.7 up to 0.8 at frame
      // 5, then back down to 0.4 at frame 9, one step above where the loop starts.
      attackPosPerc = new Vector2[numFrames];
      attackPosPerc[0].X = 0;
      attackPosPerc[0].Y = 0.3f;
      attackPosPerc[1].X = 0;
      attackPosPerc[1].Y = 0.4f;
      attackPosPerc[2].X = 0;
      attackPosPerc[2].Y = 0.5f;
      attackPosPerc[3].X = 0;
      attackPosPerc[3].Y = 0.6f;
      attackPosPerc[4].X = 0;
      attackPosPerc[4].Y = 0.7f;
      attackPosPerc[5].X = 0;
      attackPosPerc[5].Y = 0.8f;
      attackPosPerc[6].X = 0;
      attackPosPerc[6].Y = 0.7f;
      attackPosPerc[7].X = 0;
      attackPosPerc[7].Y = 0.6f;
      attackPosPerc[8].X = 0;
      attackPosPerc[8].Y = 0.5f;
      attackPosPerc[9].X = 0;
      attackPosPerc[9].Y = 0.4f;
      attackPosList = new List<Vector2[]>(20);
      attackPosList.Add(attackPosPerc);
      // A fresh array is needed because attackPosList already holds a reference to the first one;
      // refilling that same array would overwrite the first attack's positions.
      attackPosPerc = new Vector2[numFrames];
      attackPosPerc[0].X = 0;
      attackPosPerc[0].Y = 0.8f;
      attackPosPerc[1].X = 0;
      attackPosPerc[1].Y = 0.8f;
      attackPosPerc[2].X = 0;
      attackPosPerc[2].Y = 0.8f;
      attackPosPerc[3].X = 0;
      attackPosPerc[3].Y = 0.8f;
      attackPosPerc[4].X = 0;
      attackPosPerc[4].Y = 0.8f;
      attackPosPerc[5].X = 0;
      attackPosPerc[5].Y = 0.8f;
      attackPosPerc[6].X = 0;
      attackPosPerc[6].Y = 0.8f;
      attackPosPerc[7].X = 0;
      attackPosPerc[7].Y = 0.8f;
      attackPosPerc[8].X = 0;
      attackPosPerc[8].Y = 0.8f;
      attackPosPerc[9].X = 0;
      attackPosPerc[9].Y = 0.8f;
      attackPosList.Add(attackPosPerc);

      // Index 0 pairs with the moving first array and index 1 with the fixed 0.8 array, so the
      // radius and strength arrays each need two entries.
      attackRadiusPerc = new float[2];
      attackRadiusPerc[0] = 0.4f;
      attackRadiusPerc[1] = 0.8f;

      // The second strength is -1, the same value the frog head and snapping tongue head give
      // their fixed second attack.
      attackStrength = new int[2];
      attackStrength[0] = 20;
      attackStrength[1] = -1;

      maxHealth = 25;

      evolveOpts = new List<int>(10);
      evolveOpts.Add((int)partOpts.simpleMouth);
      // snapperHead and snapperWTongue each list the other, like the carp and frog heads.
      evolveOpts.Add((int)partOpts.snapperWTongue);

      nomMassPerPix = 4.0f;
      part2ImageScalar = 0.6f;
      imageScale = 1.2f;

      thrustCoef = 0;
      thrustDeg = 0;
      thrustRevCoef = 0;
      eatMeatRateCoef = 30;
      framesPerSec = 30;
      nomDragCoef = 0.05f;
      activatedDragCoef = 2.0f;

      symetrical = true;
      soundEffect = contentManager.Load<SoundEffect>(@"Sounds\snappingTurtleBite");
      soundStartFrameInd = 1;
      destroySoundEffect = contentManager.Load<SoundEffect>(@"Sounds\breakingIce");
      isPlant = false;

      partsChars.Add(new PartChars((int)partTypes.mouth, (int)partOpts.snapperHead, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth, framesPerSec, part2ImageScalar, imageScale, false, false, false, true, nomDragCoef, activatedDragCoef, soundEffect, soundStartFrameInd, destroySoundEffect, 
        textureWidth, textureHeight, numFrames, nomMassPerPix, thrustCoef, thrustDeg, thrustRevCoef,eatMeatRateCoef, symetrical, isPlant, partName));
    
    }
      
    /// <summary>
    /// Defines the frog head: four frames, a moving first attack, and a fixed second attack at Y
    /// 0.9, the furthest point the first one reaches.
    /// </summary>
    void defineFrogHead(ContentManager contentManager)
    {      
      partName = "Shooting Tongue";
      thisAppTexture = textureList[(int)partOpts.frogHead];
      textureWidth = thisAppTexture.Width;
      textureHeight = thisAppTexture.Height;
      numFrames = 4;
      // The first attack's Y goes 0.3, 0.6, 0.9, then back to 0.45 on the last frame, all on X =
      // 0.
      attackPosPerc = new Vector2[numFrames];
      attackPosPerc[0].X = 0;
      attackPosPerc[0].Y = 0.3f;
      attackPosPerc[1].X = 0;
      attackPosPerc[1].Y = 0.6f;
      attackPosPerc[2].X = 0;
      attackPosPerc[2].Y = 0.9f;
      attackPosPerc[3].X = 0;
      attackPosPerc[3].Y = 0.45f;
      attackPosList = new List<Vector2[]>(20);
      attackPosList.Add(attackPosPerc);
      attackPosPerc = new Vector2[numFrames];
      attackPosPerc[0].X = 0;
      attackPosPerc[0].Y = 0.9f;
      attackPosPerc[1].X = 0;
      attackPosPerc[1].Y = 0.9f;
      attackPosPerc[2].X = 0;
      attackPosPerc[2].Y = 0.9f;
      attackPosPerc[3].X = 0;
      attackPosPerc[3].Y = 0.9f;
      attackPosList.Add(attackPosPerc);

      attackRadiusPerc = new float[2];
      attackRadiusPerc[0] = 0.2f;
      attackRadiusPerc[1] = 0.8f;

      attackStrength = new int[2];
      attackStrength[0] = 20;
      attackStrength[1] = -1;

      maxHealth = 15;

      evolveOpts = new List<int>(10);
      evolveOpts.Add((int)partOpts.simpleMouth);
      evolveOpts.Add((int)partOpts.carpHead);

      // nomMassPerPix 0.1 is the lowest in this file; the snapping tongue head's 12 is the
      // highest.
      nomMassPerPix = 0.1f;
      part2ImageScalar = 0.6f;
      imageScale = 1f;

      thrustCoef = 0;
      thrustDeg = 0;
      thrustRevCoef = 0;
      eatMeatRateCoef = 30;
      framesPerSec = 15;
      nomDragCoef = 0.02f;
      activatedDragCoef = 2.0f;

      symetrical = true;
      soundEffect = contentManager.Load<SoundEffect>(@"Sounds\tongue");
      soundStartFrameInd = 2;
      destroySoundEffect = contentManager.Load<SoundEffect>(@"Sounds\breakingIce");
      isPlant = false;

      partsChars.Add(new PartChars((int)partTypes.mouth, (int)partOpts.frogHead, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth, framesPerSec, part2ImageScalar, imageScale, false, false, false, true, nomDragCoef, activatedDragCoef, soundEffect, soundStartFrameInd, destroySoundEffect, 
        textureWidth, textureHeight, numFrames, nomMassPerPix, thrustCoef, thrustDeg, thrustRevCoef,eatMeatRateCoef, symetrical, isPlant, partName));
    
    }

    /// <summary>
    /// Defines the snapping tongue head with three attacks, the most of any part here, and health
    /// 40, the highest in this file.
    /// </summary>
    void defineSnapperHeadWTongue(ContentManager contentManager)
    {      
      partName = "Snapping Tongue";
      thisAppTexture = textureList[(int)partOpts.snapperWTongue];
      textureWidth = thisAppTexture.Width;
      textureHeight = thisAppTexture.Height;
      numFrames = 4;
      // The first attack's Y goes 0.2, 0.5, 0.8, 0.5 over the four frames on X = 0.
      attackPosPerc = new Vector2[numFrames];
      attackPosPerc[0].X = 0;
      attackPosPerc[0].Y = 0.2f;
      attackPosPerc[1].X = 0;
      attackPosPerc[1].Y = 0.5f;
      attackPosPerc[2].X = 0;
      attackPosPerc[2].Y = 0.8f;
      attackPosPerc[3].X = 0;
      attackPosPerc[3].Y = 0.5f;
      attackPosList = new List<Vector2[]>(20);
      attackPosList.Add(attackPosPerc);
      attackPosPerc = new Vector2[10];
      attackPosPerc[0].X = 0;
      attackPosPerc[0].Y = 0.8f;
      attackPosPerc[1].X = 0;
      attackPosPerc[1].Y = 0.8f;
      attackPosPerc[2].X = 0;
      attackPosPerc[2].Y = 0.8f;
      attackPosPerc[3].X = 0;
      attackPosPerc[3].Y = 0.8f;
      attackPosList.Add(attackPosPerc);
      // The third attack's Y goes 0.2, 0.3, 0.4, 0.3 over its first four entries, a shorter path
      // than the first attack's 0.2 to 0.8.
      attackPosPerc = new Vector2[10];
      attackPosPerc[0].X = 0;
      attackPosPerc[0].Y = 0.2f;
      attackPosPerc[1].X = 0;
      attackPosPerc[1].Y = 0.3f;
      attackPosPerc[2].X = 0;
      attackPosPerc[2].Y = 0.4f;
      attackPosPerc[3].X = 0;
      attackPosPerc[3].Y = 0.3f;
      attackPosList.Add(attackPosPerc);

      // Three radii and three strengths, one for each attackPosList entry; the third attack's
      // strength 35 is second only to the bone jaw's 55.
      attackRadiusPerc = new float[3];
      attackRadiusPerc[0] = 0.2f;
      attackRadiusPerc[1] = 0.8f;
      attackRadiusPerc[2] = 0.4f;

      attackStrength = new int[3];
      attackStrength[0] = 20;
      attackStrength[1] = -1;
      attackStrength[2] = 35;

      maxHealth = 40;

      evolveOpts = new List<int>(10);
      evolveOpts.Add((int)partOpts.simpleMouth);
      evolveOpts.Add((int)partOpts.snapperHead);

      nomMassPerPix = 12.0f;
      part2ImageScalar = 0.3f;
      imageScale = 1.5f;

      thrustCoef = 0;
      thrustDeg = 0;
      thrustRevCoef = 0;
      eatMeatRateCoef = 30;
      framesPerSec = 20;
      nomDragCoef = 0.05f;
      activatedDragCoef = 2.0f;

      symetrical = true;
      soundEffect = contentManager.Load<SoundEffect>(@"Sounds\snappingTurtleBite");
      soundStartFrameInd = 1;
      destroySoundEffect = contentManager.Load<SoundEffect>(@"Sounds\breakingIce");
      isPlant = false;

      partsChars.Add(new PartChars((int)partTypes.mouth, (int)partOpts.snapperWTongue, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth, framesPerSec, part2ImageScalar, imageScale, false, false, false, true, nomDragCoef, activatedDragCoef, soundEffect, soundStartFrameInd, 
        destroySoundEffect, textureWidth, textureHeight, numFrames, nomMassPerPix, thrustCoef, thrustDeg, thrustRevCoef,eatMeatRateCoef, symetrical, isPlant, partName));
    
    }

    /// <summary>
    /// Defines the Flagellum, a thrust part. It is built with partTypes.movement like the other
    /// limbs, where the heads use partTypes.mouth, and with the opposite pair of flags.
    /// </summary>
    void defineFlagellum(ContentManager contentManager)
    {     
      partName = "Flagellum";
      thisAppTexture = textureList[(int)partOpts.flagellum];
      textureWidth = thisAppTexture.Width;
      textureHeight = thisAppTexture.Height;
      numFrames = 8;
      // A single attack position (0, 0.5) despite eight frames; the radius of 1.4 is the largest
      // in this file.
      attackPosPerc = new Vector2[1];
      attackPosPerc[0].X = 0;
      attackPosPerc[0].Y = 0.5f;
      attackPosList = new List<Vector2[]>(20);
      attackPosList.Add(attackPosPerc);

      attackRadiusPerc = new float[1];
      attackRadiusPerc[0] = 1.4f;
     
      attackStrength = new int[1];
      attackStrength[0] = 1;
      
      maxHealth = 2;
      
      evolveOpts = new List<int>(10);

      // debugMode picks the evolution list: normal play offers paddle, crayfishTail, spike and
      // grasshopperLeg, while debug mode drops spike and adds turtleFlipper and frogLeg, giving
      // five options.
      if (debugMode == false)
      {
        evolveOpts.Add((int)partOpts.paddle);
        evolveOpts.Add((int)partOpts.crayfishTail);
        evolveOpts.Add((int)partOpts.spike);
        evolveOpts.Add((int)partOpts.grasshopperLeg);
      }
      else
      {

        evolveOpts.Add((int)partOpts.paddle);
        evolveOpts.Add((int)partOpts.turtleFlipper);
        evolveOpts.Add((int)partOpts.crayfishTail);
        evolveOpts.Add((int)partOpts.grasshopperLeg);
        evolveOpts.Add((int)partOpts.frogLeg);
      }
     
      nomMassPerPix = 1.0f;
      part2ImageScalar = 0.25f;
      imageScale = 2;
     
      // thrustCoef 0.02 with thrustDeg 0 differs from the other limbs here, which all use
      // thrustDeg 90 and coefficients from 0.6 to 5.
      thrustCoef = 0.02f;
      thrustDeg = 0;
      thrustRevCoef = 0;
      eatMeatRateCoef = 0;
      framesPerSec = 40;
      nomDragCoef = 0.1f;
      activatedDragCoef = 1.0f;

      // symetrical is true here, as for the heads, while paddles and both legs set it false.
      symetrical = true;
      soundEffect = contentManager.Load<SoundEffect>(@"Sounds\paddle");
      soundStartFrameInd = 0;
      destroySoundEffect = contentManager.Load<SoundEffect>(@"Sounds\breakingIce");
      isPlant = false;

 
      partsChars.Add(new PartChars((int)partTypes.movement, (int)partOpts.flagellum, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth, framesPerSec, part2ImageScalar, imageScale, false, false, true, false,nomDragCoef, activatedDragCoef, soundEffect, soundStartFrameInd, destroySoundEffect, 
        textureWidth, textureHeight, numFrames, nomMassPerPix, thrustCoef, thrustDeg, thrustRevCoef,eatMeatRateCoef, symetrical, isPlant, partName));             
    }

    /// <summary>
    /// Defines paddles: seven frames and two attacks, each with strength 2.
    /// </summary>
    void definePaddles(ContentManager contentManager)
    {     
      partName = "Paddles";
      thisAppTexture = textureList[(int)partOpts.paddle];
      textureWidth = thisAppTexture.Width;
      textureHeight = thisAppTexture.Height;
      numFrames = 7;
      attackPosPerc = new Vector2[numFrames];
      // The first attack's X sweeps -0.25, -0.2, 0, 0.3, 0.3, 0.1, -0.2 while Y stays between 0.4
      // and 0.6.
      attackPosPerc[0].X = -0.25f;
      attackPosPerc[0].Y = 0.4f;
      attackPosPerc[1].X = -0.2f;
      attackPosPerc[1].Y = 0.4f;
      attackPosPerc[2].X = 0;
      attackPosPerc[2].Y = 0.6f;
      attackPosPerc[3].X = 0.3f;
      attackPosPerc[3].Y = 0.5f;
      attackPosPerc[4].X = 0.3f;
      attackPosPerc[4].Y = 0.5f;
      attackPosPerc[5].X = 0.1f;
      attackPosPerc[5].Y = 0.6f;
      attackPosPerc[6].X = -0.2f;
      attackPosPerc[6].Y = 0.6f;

      // Radius and strength are set before attackPosList in this method; that order has no effect,
      // because nothing reads them until the Add at the end.
      attackRadiusPerc = new float[2];
      attackRadiusPerc[0] = 0.4f;
      attackRadiusPerc[1] = 0.2f;

      attackStrength = new int[2];
      attackStrength[0] = 2;
      attackStrength[1] = 2;

      attackPosList = new List<Vector2[]>(20);
      attackPosList.Add(attackPosPerc);
      // Again a new array, so the first attack's positions already in the list stay as set.
      attackPosPerc = new Vector2[numFrames];
      attackPosPerc[0].X = 0;
      attackPosPerc[0].Y = 0.2f;
      attackPosPerc[1].X = 0.1f;
      attackPosPerc[1].Y = 0.18f;
      attackPosPerc[2].X = 0.1f;
      attackPosPerc[2].Y = 0.18f;
      attackPosPerc[3].X = 0.1f;
      attackPosPerc[3].Y = 0.18f;
      attackPosPerc[4].X = 0.1f;
      attackPosPerc[4].Y = 0.18f;
      attackPosPerc[5].X = 0.05f;
      attackPosPerc[5].Y = 0.2f;
      attackPosPerc[6].X = -0.1f;
      attackPosPerc[6].Y = 0.18f;
      attackPosList.Add(attackPosPerc);

      maxHealth = 5;
      
      evolveOpts = new List<int>(10);
      // paddle and flagellum each list the other, and in normal play flagellum also offers
      // grasshopperLeg, which offers flagellum in turn.
      evolveOpts.Add((int)partOpts.turtleFlipper);
      evolveOpts.Add((int)partOpts.flagellum);
     
      nomMassPerPix = 1.0f;
      part2ImageScalar = 0.06f;
      imageScale = 1.1f;
     
      thrustCoef = 0.6f;
      thrustDeg = 90;
      // thrustRevCoef 0.4 is the highest reverse value here; both legs use 0.05 and the flagellum
      // 0.
      thrustRevCoef = 0.4f;
      eatMeatRateCoef = 0;
      framesPerSec = 10;
      nomDragCoef = 0.2f;
      // activatedDragCoef 0 is the only zero among these parts; the others use 1.0 or 2.0.
      activatedDragCoef = 0.0f;

      symetrical = false;
      soundEffect = contentManager.Load<SoundEffect>(@"Sounds\paddle");
      soundStartFrameInd = 5;
      destroySoundEffect = contentManager.Load<SoundEffect>(@"Sounds\breakingIce");
      isPlant = false;

 
      // The PartChars arguments are positional and many are floats or ints, so a swapped pair such
      // as thrustCoef and thrustRevCoef would still compile; keep the order the same as in the
      // other calls.
      partsChars.Add(new PartChars((int)partTypes.movement, (int)partOpts.paddle, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth, framesPerSec, part2ImageScalar, imageScale, false, false, true, false,nomDragCoef, activatedDragCoef, soundEffect, soundStartFrameInd, destroySoundEffect, 
        textureWidth, textureHeight, numFrames, nomMassPerPix, thrustCoef, thrustDeg, thrustRevCoef, eatMeatRateCoef, symetrical, isPlant, partName));             
    }

    /// <summary>
    /// Defines the grasshopper leg: thirteen frames, the most in this file, and two attacks of
    /// strength 3.
    /// </summary>
    void defineGrasshopperLeg(ContentManager contentManager)
    {     
      partName = "Kicking";  
      thisAppTexture = textureList[(int)partOpts.grasshopperLeg];
      textureWidth = thisAppTexture.Width;
      textureHeight = thisAppTexture.Height;
      numFrames = 13;
      // The first attack traces a small loop: X falls from 0.1 to -0.1 at frame 5 and returns to
      // 0.1 at frame 12, with Y between 0.1 and 0.25, so the last frame matches the first.
      attackPosPerc = new Vector2[numFrames];
      attackPosPerc[0].X = 0.1f;
      attackPosPerc[0].Y = 0.1f;
      attackPosPerc[1].X = 0.07f;
      attackPosPerc[1].Y = 0.12f;
      attackPosPerc[2].X = 0.05f;
      attackPosPerc[2].Y = 0.2f;
      attackPosPerc[3].X = 0;
      attackPosPerc[3].Y = 0.25f;
      attackPosPerc[4].X = -0.05f;
      attackPosPerc[4].Y = 0.2f;
      attackPosPerc[5].X = -0.1f;
      attackPosPerc[5].Y = 0.1f;
      attackPosPerc[6].X = -0.07f;
      attackPosPerc[6].Y = 0.2f;
      attackPosPerc[7].X = -0.05f;
      attackPosPerc[7].Y = 0.25f;
      attackPosPerc[8].X = 0;
      attackPosPerc[8].Y = 0.25f;
      attackPosPerc[9].X = 0.05f;
      attackPosPerc[9].Y = 0.25f;
      attackPosPerc[10].X = 0.05f;
      attackPosPerc[10].Y = 0.2f;
      attackPosPerc[11].X = 0.07f;
      attackPosPerc[11].Y = 0.15f;
      attackPosPerc[12].X = 0.1f;
      attackPosPerc[12].Y = 0.1f;
      attackPosList = new List<Vector2[]>(20);
      attackPosList.Add(attackPosPerc);
      // The second attack traces a wider loop: X reaches -0.33 at frame 5 and Y rises to 0.5,
      // ending at (0.1, 0.2) near its start at (0.1, 0.15).
      attackPosPerc = new Vector2[numFrames];
      attackPosPerc[0].X = 0.1f;
      attackPosPerc[0].Y = 0.15f;
      attackPosPerc[1].X = 0.05f;
      attackPosPerc[1].Y = 0.3f;
      attackPosPerc[2].X = 0;
      attackPosPerc[2].Y = 0.42f;
      attackPosPerc[3].X = -0.07f;
      attackPosPerc[3].Y = 0.5f;
      attackPosPerc[4].X = -0.25f;
      attackPosPerc[4].Y = 0.42f;
      attackPosPerc[5].X = -0.33f;
      attackPosPerc[5].Y = 0.27f;
      attackPosPerc[6].X = -0.25f;
      attackPosPerc[6].Y = 0.4f;
      attackPosPerc[7].X = -0.2f;
      attackPosPerc[7].Y = 0.5f;
      attackPosPerc[8].X = -0.15f;
      attackPosPerc[8].Y = 0.5f;
      attackPosPerc[9].X = -0.05f;
      attackPosPerc[9].Y = 0.5f;
      attackPosPerc[10].X = 0.03f;
      attackPosPerc[10].Y = 0.4f;
      attackPosPerc[11].X = 0.05f;
      attackPosPerc[11].Y = 0.3f;
      attackPosPerc[12].X = 0.1f;
      attackPosPerc[12].Y = 0.2f;
      attackPosList.Add(attackPosPerc);

      attackRadiusPerc = new float[2];
      attackRadiusPerc[0] = 0.3f;
      attackRadiusPerc[1] = 0.3f;

      attackStrength = new int[2];
      attackStrength[0] = 3;
      attackStrength[1] = 3;

      maxHealth = 10;

      evolveOpts = new List<int>(10);
      evolveOpts.Add((int)partOpts.flagellum);
      evolveOpts.Add((int)partOpts.frogLeg);
      
      nomMassPerPix = 0.8f;      
      part2ImageScalar = 0.05f;
      imageScale = 2.5f;
      
      // thrustCoef 1.1 with thrustDeg 90, the same angle as the paddles and the frog leg.
      thrustCoef = 1.1f;
      thrustDeg = 90;
      thrustRevCoef = 0.05f;
      eatMeatRateCoef = 0;
      framesPerSec = 40;
      nomDragCoef = 0.2f;      
      activatedDragCoef = 1.0f;

      symetrical = false;
      soundEffect = contentManager.Load<SoundEffect>(@"Sounds\paddle");
      soundStartFrameInd = 0;
      destroySoundEffect = contentManager.Load<SoundEffect>(@"Sounds\breakingIce");
      isPlant = false;

      
      partsChars.Add(new PartChars((int)partTypes.movement, (int)partOpts.grasshopperLeg, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth, framesPerSec, part2ImageScalar, imageScale, false, false, true, false,nomDragCoef, activatedDragCoef, soundEffect, soundStartFrameInd, destroySoundEffect, 
        textureWidth, textureHeight, numFrames, nomMassPerPix, thrustCoef, thrustDeg, thrustRevCoef,eatMeatRateCoef, symetrical, isPlant, partName));             
    }    

    /// <summary>
    /// Defines the frog leg: eight frames, two attacks of strength 2, and thrustCoef 5, the largest
    /// thrust in this file.
    /// </summary>
    void defineFrogLeg(ContentManager contentManager)
    {     
      partName = "Webbed Kicking";     
      thisAppTexture = textureList[(int)partOpts.frogLeg];
      textureWidth = thisAppTexture.Width;
      textureHeight = thisAppTexture.Height;
      // This is the only method here that touches leftSeq, assigning it from rightSeq; because it
      // is a shared field, the value stays set after the method returns.
      leftSeq = rightSeq;
      numFrames = 8;
      attackPosPerc = new Vector2[numFrames]; 
      // The first attack alternates X between 0 and 0.05 with Y at 0.2 or 0.25, a small movement
      // near the base.
      attackPosPerc[0].X = 0.05f;
      attackPosPerc[0].Y = 0.25f;
      attackPosPerc[1].X = 0;
      attackPosPerc[1].Y = 0.2f;
      attackPosPerc[2].X = 0.05f;
      attackPosPerc[2].Y = 0.2f;
      attackPosPerc[3].X = 0;
      attackPosPerc[3].Y = 0.25f;
      attackPosPerc[4].X = 0.05f;
      attackPosPerc[4].Y = 0.2f;
      attackPosPerc[5].X = 0;
      attackPosPerc[5].Y = 0.25f;
      attackPosPerc[6].X = 0.05f;
      attackPosPerc[6].Y = 0.25f;
      attackPosPerc[7].X = 0;
      attackPosPerc[7].Y = 0.25f;
      attackPosList = new List<Vector2[]>(20);
      attackPosList.Add(attackPosPerc);
      attackPosPerc = new Vector2[numFrames];
      // The second attack swings along negative X, from -0.135 out to -0.38 at frame 3 and back to
      // -0.12 at frame 7, with Y between 0.4 and 0.75.
      attackPosPerc[0].X = -0.135f;
      attackPosPerc[0].Y = 0.55f;
      attackPosPerc[1].X = -0.23f;
      attackPosPerc[1].Y = 0.55f;
      attackPosPerc[2].X = -0.376f;
      attackPosPerc[2].Y = 0.75f;     
      attackPosPerc[3].X = -0.38f;
      attackPosPerc[3].Y = 0.6f;
      attackPosPerc[4].X = -0.31f;
      attackPosPerc[4].Y = 0.45f;
      attackPosPerc[5].X = -0.32f;
      attackPosPerc[5].Y = 0.4f;
      attackPosPerc[6].X = -0.2f;
      attackPosPerc[6].Y = 0.45f;
      attackPosPerc[7].X = -0.12f;
      attackPosPerc[7].Y = 0.55f;      
      attackPosList.Add(attackPosPerc);

      attackRadiusPerc = new float[2];
      attackRadiusPerc[0] = 0.3f;
      attackRadiusPerc[1] = 0.3f;

      attackStrength = new int[2];
      attackStrength[0] = 2;
      attackStrength[1] = 2;

      maxHealth = 15;

      evolveOpts = new List<int>(10);
      evolveOpts.Add((int)partOpts.flagellum);
      // frogLeg and grasshopperLeg each list the other, and both can evolve back to flagellum.
      evolveOpts.Add((int)partOpts.grasshopperLeg);

      nomMassPerPix = 0.8f;      
      part2ImageScalar = 0.07f;
      imageScale = 1.7f;
      
      thrustCoef = 5;
      thrustDeg = 90;
      thrustRevCoef = 0.05f;
      eatMeatRateCoef = 0;
      framesPerSec = 20;
      nomDragCoef = 0.15f;     
      activatedDragCoef = 1.0f;

      symetrical = false;
      soundEffect = contentManager.Load<SoundEffect>(@"Sounds\paddle");
      soundStartFrameInd = 0;
      destroySoundEffect = contentManager.Load<SoundEffect>(@"Sounds\breakingIce");
      isPlant = false;

      
      partsChars.Add(new PartChars((int)partTypes.movement, (int)partOpts.frogLeg, evolveOpts, attackStrength, attackPosList, attackRadiusPerc, maxHealth, framesPerSec, part2ImageScalar, imageScale, false, false, true, false,nomDragCoef, activatedDragCoef, soundEffect, soundStartFrameInd, destroySoundEffect, 
        textureWidth, textureHeight, numFrames, nomMassPerPix, thrustCoef, thrustDeg, thrustRevCoef,eatMeatRateCoef, symetrical, isPlant, partName));             
    }
  }
}
