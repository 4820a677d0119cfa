using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace EvolutionFightingForSurvival
{
    public class PartChars
    {
        public List<int> attackStrength;            //how much damage inflicted after successful hit

        public Vector2 attackRelPosVec;             /**where the attack will take place from our impact--if length
                                                    = 0, auto attack strikes infront of appendage**/
                                                    //**only for reading from SimpleBug file...
        public List<List<Vector2>> attackRelPos;                        //array of attackRelPos vectors for multiple attack points

        public int numAttackVecs;                   //number of vecs in list
        
        public List<float> attackRadius;                         //how close must we be to the enemy to do attack?

        public int numAttackRelPos = 1;             //number of AttackRel pos vectors...

        public List<int> evolveOpts = new List<int>(20);   /**after we destroy this part, through up these parts
                                                                         as options for our next can add random new parts to beginning or end 
                                                                         of list(first index of parts is the core) .. after mass reaches some multiple of base
                                                                        mass we can add random part**/
                                                                    
        float appScale = .5f;                 //scales every app by this amount(so that we have more than one evolution chain

        public bool attacks;

        public int maxHealth;

        public bool defends;

        public bool helpsMove;

        public bool eats;                            //is this part for eating?

        public Texture2D rightSeq;                   //sequential part of animation for right images

        public Texture2D leftSeq;

        public int numFrames;                       //number of images for part

        public int frameHeight;

        public float massPerPix;

        public float part2ImageScalar;              //how much to scale part2Image(for thrusters... arms need 2x)

        public float imageScale;                    //adjust image rotation... if origin is correct, we want this to be 1.0f

        public float thrustCoef;                     //how much propul force does this bit cause

        public float thrustDeg;                      //in what direction does fwing face to get thrust

        public float thrustRevCoef;                  //how much will thruster come on in reverse

        float eatMeatScaler = 3f;

        public float eatMeatRateCoef;               //how fast to eat meat if eat flag is set

        public float framesPerSec;                  //dependent on part and effects animation...

        public float activeDragCoef;                /**what fracton of velocity does the drag kill off when user
                                                        wants to stop**/

        public float nomDragCoef;                   /**not usually slowing down, but do a bit.. .this is what fraction of velocity
                                                            do we preserve**/

        public SoundEffect soundEffect;             //sound for each seq animation frame

        public SoundEffect destroySoundEffect;      //sound if we destroy the bug

        public int soundStartFrameInd;              //which frame to start seq. sound

        int maxNumAttackRelPos = 5;
        int maxNumAttackVecs = 20;

        public bool isPlant;

        //**for symetrical bugs.. we change part configuration
        public bool symetrical;

        public int partType;                        //just the type of part--core, feelers, etc.--it's image name

        public int partOpt;                         //some parts come with different options

        public int textureWidth;

        public int textureHeight;

        public string partName;

        public PartChars(int PartType, int PartOpt, List<int> EvolveOpts, int[] AttackStrength, List<Vector2[]> AttackRelPos,
            float[] AttackRadius,
            int MaxHealth, float FramesPerSec, float Part2ImageScalar, float ImageScale, bool Attacks, bool Defends, bool HelpsMove, 
            bool Eats, float NomDragCoef, float ActiveDragCoef, SoundEffect SoundEffect, int SoundStartFrameInd, SoundEffect DestroySoundEffect, 
            int TextureWidth, int TextureHeight, int NumFrames, float MassPerPix, float ThrustCoef, float ThrustDeg, float ThrustRevCoef, 
            float EatMeatRateCoef, bool Symetrical, bool IsPlant, string PartName)      //part char is more than just image, but stuff like thrust.. keeps image in sync)
        {
            partName = PartName;
            partType = PartType;
            partOpt = PartOpt;
            symetrical = Symetrical;
            // The list is stored by reference and not copied, so any later change the caller makes
            // to it shows up here.
            evolveOpts = EvolveOpts;

            massPerPix = MassPerPix;

            part2ImageScalar = Part2ImageScalar;

            // The stored scale is already multiplied by appScale. With ImageScale 1.0 the stored
            // value is 0.5, so do not multiply by appScale again when drawing.
            imageScale = ImageScale * appScale;

            thrustCoef = ThrustCoef;

            thrustDeg = ThrustDeg;

            thrustRevCoef = ThrustRevCoef;

            // The stored rate is already multiplied by eatMeatScaler. An input of 0.2 is stored as
            // 0.6.
            eatMeatRateCoef = EatMeatRateCoef * eatMeatScaler;

            framesPerSec = FramesPerSec;

            nomDragCoef = NomDragCoef;

            activeDragCoef = ActiveDragCoef;

            soundEffect = SoundEffect;

            soundStartFrameInd = SoundStartFrameInd;

            destroySoundEffect = DestroySoundEffect;

            // Every part always ends up with exactly maxNumAttackRelPos (5) attack entries of
            // maxNumAttackVecs (20) points each, so readers can index up to those limits without
            // checking the count of what was passed in.
            attackRelPos = new List<List<Vector2>>(20);
            attackRadius = new List<float>(10);
            attackStrength = new List<int>(10);

            // j walks the caller's arrays but stops on the last one, so short input is padded by
            // repeating its final entry. With 2 sets passed in, entries 2, 3 and 4 all copy set 1.
            // AttackStrength and AttackRadius are read with the same j, so they need at least as
            // many items as AttackRelPos. An empty AttackRelPos, or an empty vector array inside
            // it, throws on the first read.
            int j = 0;
            for (int i = 0; i < maxNumAttackRelPos; i++)
            {
                attackStrength.Add(AttackStrength[j]);

                attackRadius.Add(AttackRadius[j]);

                Vector2[] givenVecs = AttackRelPos[j];

                List<Vector2> paddedVecs = new List<Vector2>(20);

                // This is overwritten on every outer pass, so after the loop it holds the vector
                // count of the last set read, not a per-set count.
                numAttackVecs = givenVecs.Length;

                int m = 0;

                // The same padding rule applies inside a set: m stops at the last vector, so a
                // 3-vector set fills indexes 3 to 19 with its third vector.
                for (int n = 0; n < maxNumAttackVecs; n++ )
                {
                    paddedVecs.Add(givenVecs[m]);

                    if (n < numAttackVecs - 1)
                        m++;
                }

                attackRelPos.Add(paddedVecs);
     
                // numAttackRelPos starts at 1 and goes up only when j moves on, so it ends as
                // min(AttackRelPos.Count, 5). Example: 2 sets give 2 and 9 sets give 5.
                if ( j < AttackRelPos.Count - 1 && i < maxNumAttackRelPos - 1)
                {
                    j++;
                    numAttackRelPos++;
                }
            }

            attacks = Attacks;

            maxHealth = MaxHealth;

            defends = Defends;

            helpsMove = HelpsMove;

            eats = Eats;

            textureWidth = TextureWidth;
            textureHeight = TextureHeight;
            numFrames = NumFrames;

            // frameHeight is the height of one frame in a vertical strip. Example: a 256 px tall
            // texture with 4 frames gives 64. A zero frame count gives 0 instead of a
            // divide-by-zero. Integer division drops any remainder.
            if (numFrames == 0)
                frameHeight = 0;
            else
                frameHeight = textureHeight / numFrames;

            isPlant = IsPlant;
        }
    }
}
