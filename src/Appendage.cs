/*
 * Models one body part of a creature. createOrMod copies a PartChars description into scaling,
 * attack, health and thrust values. updateGrowthChars then rebuilds every size-dependent quantity
 * from percGrown and ends by calling updateThrust, which splits the part's push into forward,
 * back, left-torque and right-torque magnitudes and sets matching provides flags. grow raises
 * percGrown and repeats that rebuild, so changing percGrown or fullGrownScale directly leaves
 * derived values stale until updateGrowthChars runs. Per frame, update starts the death sequence
 * once curHealth reaches zero, updateFrame steps the sprite sheet and plays its sound, and
 * updateContactPoint returns contact circles for hit tests. draw renders the part and its shadow
 * and hands off to drawDestruction, which scatters the sprite in pieces away from crashPt after a
 * death.
 */
using System;
using System.Collections.Generic;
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
    public class Appendage
    {
        //provides logic for each creature appendage
        //primarily house relevant data to growth and updates

        public bool exists = true;
        /// <summary>
        /// draw compares this level to choose which contact-circle debug overlays to add.
        /// </summary>
        private DebugLev debugLev;
        /// <summary>
        /// One-based frame index: updateFrame wraps it into 1..numFrames, and both frameRect.Y and
        /// the attack-vector lookup subtract 1 from it.
        /// </summary>
        public int frameInd = 1;
        public float rotInertia = 0.1f;
        public int specFrame = -1;
        private Vector2 shadowOffset;

        /// <summary>
        /// Growth fraction added per second by the one-argument grow; at 0.05, a part reset to 0.3
        /// needs 14 seconds to reach 1.
        /// </summary>
        private float percGrowthPerSec = 0.05f;

        //death/killed variables
        private float framesPerSec;
        private double elapsedFrameMilSecs;

        //Dying variables
        private bool dying = false;
        private float dyingScale;
        private Vector2 deathScale;
        private float destroySpeed = 1f;
        private float sizeScale = 1f;
        private float dyingBlendLev;
        private Vector2 dyingPosVec;
        private bool justDied = false;
        private Rectangle deadRect;
        private Vector2 deadOrg;
        private float deadRot;
        private Rectangle dyingRec;
        private Vector2 divOrg;
        private Vector2 dyingDivPosVec;
        private Vector2 deadScale;
        private Vector2 deadPosVec;
        private float timeSinceCrash;
        private int lastState = 2;
        private int curState = 2;
        private float fadeLev = 0;
        /// <summary>
        /// Copied into dyingScale at death and multiplied into the scale of every destruction
        /// piece.
        /// </summary>
        private float orgDyingScale = 1.002f;
        private float partScaleFactor;
        public Vector2 crashPt;
        public Vector2 crashVel;
        private int numDivisions;
        private float percGrownWhenKilled;
        private float killPitch;
        private float killVol;
        private float minDyingScale = 0.1f;
        /// <summary>
        /// drawDestruction ends the dying animation once dyingBlendLev drops below this level.
        /// </summary>
        private float minDyingFadeLev;
        private bool onScreen = true;

        //evolution variables
        private bool eats;
        private bool attacks;
        private bool defends;

        private float attackFactor = 1000f;
        private float defendFactor = 1000f;
        private float thrustFactor = 2f;
        private float torqueFactor = 2f;
        /// <summary>
        /// Shrinks the pixel-area mass into the mass used for rotInertia.
        /// </summary>
        private float massFactor = 0.00000008f;
        public float soundLev = 1f;

        //appendage visuals
        public Texture2D texture;
        public Vector2 origin;

        public Vector2 fullGrownScale;
        public Vector2 rotPosVec;
        public Vector2 bodyRelPosVec; //direction from bug body center to appendance center - relative to local frame
        private Vector2 unRotPosVec;
        public float defRotDeg = 0f; //orientation of the appendage around its center relative to bug body linear
        public List<int> evolveOpts = new List<int>(10);
        private float elapsedMilliSecs;
        private float highlightScale = 1f;
        private float highlightScaleMax = 1.7f;
        private float highlightScaleInc = 0.03f;
        /// <summary>
        /// Growth fraction from 0 upward; every size, strength, mass and thrust value is multiplied
        /// by it, and createOrMod sets it to 0.3 when growth is reset.
        /// </summary>
        public float percGrown = 0;
        public float yToHeightRatio;
        public float drawLevel;
 
        public Texture2D animSeq;
        public int numFrames;
        public int frameHeight;
        public Rectangle frameRect;

        //Forces & Torque logic variables
        private double elapMilSec;

        public float nomForwardThrust;
        public float nomBackThrust;
        public float forwardThrustY;
        public float forwardThrustX;
        public float backThrustY;
        public float backThrustX;
        public float thrustDeg;
        public bool reverseThrustDir;
        public bool helpsMove;

        public List<PartChars> partsChars = new List<PartChars>(50);
        public int numBodyTypes = 5;

        public float massPerPix;
        public float part2ImageScalar;
        public float imageScale;
        public float mass;
        public float fullGrownMass;
        public float torque;
        public float rightTorque = 0;
        public float leftTorque = 0;
        public bool motive;

        /// <summary>
        /// Holds one entry per contact list, indexed the same as contactRadius and the array
        /// returned by updateContactPoint.
        /// </summary>
        public List<float> attackStrength;
        public float attackStrengthMaxFullGrown;
        public float defendStrength;

        //used to test hit with other bugs
        public float curHealth;
        public float strengthScale;
        public float length;
        public float width;
        public int appType;
        public int appOpt;
        public float eatMeatRateCoef;
        private Rectangle partRect;
        private Vector2 partPosVec;
        private Vector2 partOrg;

        //appendage is on screen
        private Vector2 deadScreenPos;
        public Vector2 screenMidpt;
        private float distToScreenCorner;
        private Vector2 viewportVec;

        public bool cyclingAnimation = false; //used for animations that play regardless of movement (e.g. plants)
        //contact point
        public float contactHeight;
        /// <summary>
        /// Per-list contact centres; update copies them into prevContactCenter, so that array must
        /// be at least as long as this one.
        /// </summary>
        public Vector2[] contactCenter;
        public Vector2[] prevContactCenter;
        public float[] contactRadius;
        private Vector2 orgRotPartPosVec;
        private Vector2 partDir;
        private Vector2 partSpd;
        private Vector2 limitedCrashVel;
        private Vector2 normCrashVel;
        private int numXDivs;
        private int numYDivs;

        public bool symetrical; //if true symetrical due to +/- 90 limitation like body armor or spikes - false if like motive paddles

        private List<float> attackStrengthCoef;

        private float defenseStrengthCoef;

        //point arrays for creating multiple cycle lines of contact for each appendage to get more precise attack position
        private List<float> attackRadiusPerc;
        /// <summary>
        /// For each contact list, one Vector2 per animation frame giving the contact point as
        /// fractions of part width and frame height; updateContactPoint indexes it with the clamped
        /// frame index minus 1.
        /// </summary>
        public List<List<Vector2>> attackPercVecListArray;
        public int numAttackPercVecLists;
        public int numAttackVecs;

        public float nomDragCoef;
        public float dragFullGrown;
        private float activeDragCoef;
        public bool providesTrqLeft;
        public bool providesTrqRight;
        public bool providesThrustForward;
        public bool providesThrustBack;

        public string partName;

        private SoundEffect destroySoundEffect;
        public SoundEffect soundEffect;

        public bool isPlant;

        private int soundStartFrameInd;

        public int textureHeight;
        public int textureWidth;

        public Appendage(PartChars partChars, bool rightSide, Vector2 inBodyRelPosVec, float inputDefRotDeg, float inYToHeightRatio,
            Vector2 inFullGrownScale, float inDrawLevel, Vector2 bodyPos, float bodyRotDeg)
        {
            // resetGrowth is true here, so a new part always starts at 30 percent grown.
            createOrMod(partChars, rightSide, ref inBodyRelPosVec, inputDefRotDeg, inYToHeightRatio, ref inFullGrownScale, inDrawLevel, true);
            // The display-mode size bounds the on-screen test in drawDestruction and scales its
            // kill volume.
            viewportVec.X = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width;
            viewportVec.Y = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height;

            // The shadow copy is drawn 20 pixels left of and 20 pixels below the part.
            shadowOffset.X = -20f;
            shadowOffset.Y = 20f;
        }

        //used for both creating and modifying the appendage
        public void createOrMod(PartChars partChars, bool rightSide,
            ref Vector2 inBodyRelPosVec, float inputDefRotDeg, float inYToHeightRatio,
            ref Vector2 inFullGrownScale, float inDrawLevel, bool resetGrowth)
        {
            // Also rebuilds an existing part in place; with resetGrowth false, percGrown is kept,
            // so the part keeps its size while taking new characteristics. Every value that
            // updateGrowthChars reads must be set before the final call to it.
            partName = partChars.partName;

            //--related to general appendage type
            appType = partChars.partType; //a BugManager.partTypes value
            appOpt = partChars.partOpt;
            helpsMove = partChars.helpsMove;

            // A fresh list on each call keeps earlier coefficients from piling up; for example, an
            // attack strength of 3 becomes a coefficient of 3000.
            attackStrengthCoef = new List<float>(10);
            foreach (int curAttStr in partChars.attackStrength)
            {
                attackStrengthCoef.Add(curAttStr * attackFactor);
            }
            // These assignments share the PartChars lists rather than copying them, so later
            // changes to those lists show up in this part.
            attackRadiusPerc = partChars.attackRadius;
            attackPercVecListArray = partChars.attackRelPos;
            numAttackPercVecLists = partChars.numAttackRelPos;
            numAttackVecs = partChars.numAttackVecs;

            framesPerSec = partChars.framesPerSec;
            // For example, a maxHealth of 5 gives a coefficient of 5000, which updateGrowthChars
            // turns into defendStrength.
            defenseStrengthCoef = partChars.maxHealth * defendFactor;

            if (resetGrowth) {
                percGrown = 0.3f;
            }

            elapsedMilliSecs = 0;
            elapMilSec = 0;
            eats = partChars.eats;
            attacks = partChars.attacks;
            defends = partChars.defends;
            nomDragCoef = partChars.nomDragCoef; //nom = nominal - start of coef definition
            activeDragCoef = partChars.activeDragCoef;
            symetrical = partChars.symetrical;
            fullGrownScale = inFullGrownScale;
            //--end general part type

            //--size and location within the body
            textureHeight = partChars.textureHeight;
            textureWidth = partChars.textureWidth;
            numFrames = partChars.numFrames;
            frameHeight = partChars.frameHeight;
            frameRect.X = 0;
            frameRect.Y = 0;
            // Starts on the first frame: the full texture width and one frameHeight tall, with
            // updateFrame moving only its Y.
            frameRect.Width = partChars.textureWidth;
            frameRect.Height = frameHeight;


            bodyRelPosVec = inBodyRelPosVec;

            // Bodies and mouths always take a rotation of 0, whatever rotation was passed in.
            if (partChars.partType == (int)BugManager.partTypes.body || partChars.partType == (int)BugManager.partTypes.mouth) {
                defRotDeg = 0;
            } else {
                defRotDeg = inputDefRotDeg;
            }
            yToHeightRatio = inYToHeightRatio;
            //--end size and location 

            drawLevel = inDrawLevel;
            nomForwardThrust = partChars.thrustCoef * thrustFactor;
            nomBackThrust = partChars.thrustRevCoef * thrustFactor;
            thrustDeg = partChars.thrustDeg;
            massPerPix = partChars.massPerPix;
            part2ImageScalar = partChars.part2ImageScalar;
            // sizeScale stays 1, so imageScale equals the PartChars value.
            imageScale = partChars.imageScale * sizeScale;
            eatMeatRateCoef = partChars.eatMeatRateCoef;
            evolveOpts = partChars.evolveOpts;
            forwardThrustX = 0;
            forwardThrustY = 0;
            rightTorque = 0;
            leftTorque = 0;

            // Integer division; for a body the pivot sits at the middle of one frame, for other
            // animated parts at the bottom of one frame, and for a still image at the bottom of
            // the whole texture. For example, height 400 with 4 frames gives 50 for a body and
            // 100 otherwise.
            origin.X = partChars.textureWidth / 2;
			if (appType == (int)BugManager.partTypes.body && numFrames > 0)
			{
				origin.Y = partChars.textureHeight / (2 * numFrames);
			} else if (numFrames > 0) {
				origin.Y = partChars.textureHeight / numFrames;
			} else {
				origin.Y = partChars.textureHeight;
			}

            soundEffect = partChars.soundEffect;
            soundStartFrameInd = partChars.soundStartFrameInd;

            destroySoundEffect = partChars.destroySoundEffect;
            isPlant = partChars.isPlant;
            // Plants get a cycling animation, flagged so their frames advance without movement.
            if (isPlant)
            {
                cyclingAnimation = true;
            }

            // Recomputes strengths, health, size, mass, inertia and thrust for the current
            // percGrown.
            updateGrowthChars();
        }

        /// <summary>
        /// Rebuilds all size-dependent values from scratch; it must run after any change to
        /// percGrown, fullGrownScale, imageScale or bodyRelPosVec, since each of these feeds a
        /// result here or in updateThrust.
        /// </summary>
        public void updateGrowthChars()
        {
            //updates growth characteristics based on current percGrown
            attackStrength = new List<float>(10);
            float fullGrownStrength = 0;
            attackStrengthMaxFullGrown = 0;
            
            for(int i = 0; i < numAttackPercVecLists; i++)
            {
                float thisAttackStrengthCoef = attackStrengthCoef[i];
                // The full-grown strength is the coefficient times attackFactor times both scale
                // axes, part2ImageScalar and imageScale; the stored strength is that times
                // percGrown. The loop runs numAttackPercVecLists times, so attackStrengthCoef
                // needs at least that many entries.
                fullGrownStrength = thisAttackStrengthCoef * attackFactor * fullGrownScale.X * fullGrownScale.Y * part2ImageScalar * imageScale;
                attackStrength.Add(fullGrownStrength * percGrown);
                if (fullGrownStrength > attackStrengthMaxFullGrown)
                {
                    attackStrengthMaxFullGrown = fullGrownStrength;
                }
            }

            defendStrength = defenseStrengthCoef * defendFactor * fullGrownScale.X * fullGrownScale.Y * percGrown * part2ImageScalar * imageScale; //essentially a relative measure of health
            // Health is reset to the new maximum on every call, so each growth step also fully
            // heals the part.
            curHealth = defendStrength;
            length = textureHeight * fullGrownScale.Y * percGrown * imageScale;
            width = textureWidth * fullGrownScale.X * percGrown * imageScale;
            // The mass uses the area of one frame (frameHeight), not the whole sprite sheet, in
            // scaled pixels times massPerPix.
            fullGrownMass = massPerPix * (textureWidth * fullGrownScale.X * imageScale * part2ImageScalar) * (frameHeight * fullGrownScale.Y * imageScale * part2ImageScalar);
            mass = fullGrownMass * percGrown * massFactor;

            //inertia
            float radiusOfRot = bodyRelPosVec.Length() + textureHeight * imageScale * part2ImageScalar * fullGrownScale.Y * percGrown / 2;
            rotInertia = mass * (radiusOfRot * radiusOfRot);

            updateThrust();
        }

        /// <summary>
        /// Returns one contact centre per attack list, each offset from appBodyRelPosVec by a
        /// frame-dependent point on the part rotated by defRotDeg. As a side effect it refills
        /// contactRadius and contactHeight; contactHeight keeps the value from the last list.
        /// </summary>
        public Vector2[] updateContactPoint(Vector2 appBodyRelPosVec, bool newMethod)
        {
            //determine contact point relative to the world
            Vector2[] contactCenters = new Vector2[numAttackPercVecLists];
            contactRadius = new float[numAttackPercVecLists];

            for (int contactCentersInd = 0; contactCentersInd < numAttackPercVecLists; contactCentersInd++)
            {
                float thisAttackRadiusPerc = attackRadiusPerc[contactCentersInd];
                // Clamps the frame to the number of attack vectors so short vector lists reuse
                // their last entry; this needs frameInd and numAttackVecs to be at least 1.
                int attackVecInd = System.Math.Min(numAttackVecs, frameInd);
                // The radius is a quarter of the summed scaled width and frame height, times the
                // list's radius fraction and percGrown. With width 100, height 400 over 4 frames
                // and unit scales, that gives 50 × fraction × percGrown; the height division is
                // integer.
                contactRadius[contactCentersInd] = (((textureWidth * fullGrownScale.X * imageScale) + ((textureHeight / (System.Math.Max(numFrames, 1)) * fullGrownScale.Y * imageScale))) / 2) / 2 * thisAttackRadiusPerc * percGrown;
                // The vector's Y fraction positions the contact point along the grown frame
                // height.
                contactHeight = (textureHeight / (System.Math.Max(numFrames, 1)) * percGrown * fullGrownScale.Y * imageScale) * attackPercVecListArray[contactCentersInd][attackVecInd - 1].Y;
                
                // A NaN rotation is replaced by facing outward: -90 for anchors left of the body
                // centre and 90 otherwise. This change is stored in defRotDeg for later calls.
                if (Single.IsNaN(defRotDeg))
                {
                    if (appBodyRelPosVec.X < 0) {
                        defRotDeg = -90;
                    } else {
                        defRotDeg = 90;
                    }
                }

                // Multiplying by the sign of the rotation mirrors the X offset for left-facing
                // parts; a rotation of exactly 0 gives an X offset of 0.
                float thisCoordX = textureWidth * percGrown * fullGrownScale.X * imageScale * attackPercVecListArray[contactCentersInd][attackVecInd - 1].X * Math.Sign(defRotDeg);

                Vector2 workingContactPtRelBodyElipXVec;
                workingContactPtRelBodyElipXVec.Y = contactHeight;
                workingContactPtRelBodyElipXVec.X = thisCoordX;

                Vector2 appContactPointV2 = rotateVec(Vector2.Zero, defRotDeg, workingContactPtRelBodyElipXVec);
                // The rotated offset is subtracted from the anchor, not added.
                contactCenters[contactCentersInd] = appBodyRelPosVec - appContactPointV2;
            }

            return contactCenters;
        }

        /// <summary>
        /// Rotates posRelToOrigin about rotOrigin around the Z axis by the given degrees and adds
        /// the origin back. The first add and later subtract cancel; for example, (10,0) rotated 90
        /// degrees about zero becomes (0,10).
        /// </summary>
        private Vector2 rotateVec(Vector2 rotOrigin, float rotationDeg, Vector2 posRelToOrigin)
        {
            //used for contact points with creature factoring in the direction of rotation
            Vector2 unRotPosVec = rotOrigin + posRelToOrigin;
            float rotationRad = MathHelper.ToRadians(rotationDeg);
            Matrix matRotate = Matrix.CreateRotationZ(rotationRad);
            Vector2 rotPosVec = Vector2.Transform(unRotPosVec - rotOrigin, matRotate) + rotOrigin;
            return rotPosVec;
        }

        public void grow(int elapsedMilliSecs)
        {
            if (percGrown < 1)
            {
                // The per-second rate is scaled by milliseconds, e.g. 0.05 × 20 / 1000 adds 0.001.
                // Since the check comes before the step, the last step can leave percGrown
                // slightly above 1, after which growth stops.
                percGrown = percGrown + percGrowthPerSec * elapsedMilliSecs / 1000;
                updateGrowthChars();
            }
        }

		/// <summary>
		/// Same as the other grow, but takes the per-second rate from the caller instead of
		/// percGrowthPerSec.
		/// </summary>
		public void grow(int elapsedMilliSecs, float growthRate) {
			if (percGrown < 1) {
				percGrown = percGrown + growthRate * elapsedMilliSecs / 1000;
				updateGrowthChars();
			}
		}

        public void update(TimeSpan GameTime)
        {
            //Logic for removing appendage when health reaches 0.
            if(curHealth <= 0)
            {
                // Snapshots the drawn size at death for drawDestruction, then zeroes percGrown so
                // normal drawing shrinks to nothing. curHealth refills from the unchanged
                // defendStrength, and justDied makes the next drawDestruction call initialise the
                // pieces.
                deathScale = fullGrownScale * imageScale * percGrown * highlightScale;
                percGrownWhenKilled = percGrown;
                percGrown = 0;
                curHealth = defendStrength;
                dying = true;
                dyingScale = orgDyingScale;
                dyingBlendLev = 0.6f;
                justDied = true;
                fadeLev = 1;
                timeSinceCrash = 0;
            }
            fadeLev = MathHelper.Max(0, fadeLev - 0.01f);
            partScaleFactor = MathHelper.Max(0, partScaleFactor * 0.995f);

            // Saves this frame's contact centres so the previous positions remain available after
            // the next update.
            int contactCentersInd = 0;
            foreach (Vector2 curContactCenter in contactCenter)
            {
                prevContactCenter[contactCentersInd] = curContactCenter;
                contactCentersInd++;
            }
            //end Logic for removing appendage
        }

        /// <summary>
        /// Float wrapper over Math.Sin, used by updateThrust for its angle terms.
        /// </summary>
        public float Sin(float x)
        {
            return (float)Math.Sin(x);
        }
        public void updateThrust()
        {
            //set up coefficients for calcs
            float forwardThrustJustRot;
            float reverseThrustJustRot;
            // Non-symmetrical parts on the negative-rotation side mirror their thrust angle.
            float symetricalSign = 1f;
            if (symetrical == false && defRotDeg < 0)
            {
                symetricalSign = -1f;
            }

            // Thrust scales with the cube of growth, e.g. a part at 0.5 grown gives an eighth of
            // full thrust.
            float growthCubed = percGrown * percGrown * percGrown;
            float scaleSum = fullGrownScale.X + fullGrownScale.Y;
            // Fourth power of the summed scale axes, halved; unit scales give (1+1)^4 / 2 = 8.
            float scaleFactor = scaleSum * scaleSum * scaleSum * scaleSum / 2;
            
            forwardThrustJustRot = nomForwardThrust * part2ImageScalar * imageScale * growthCubed * 2 * scaleFactor;

            // Reverse thrust uses half the scale factor used for forward thrust.
            reverseThrustJustRot = nomBackThrust * part2ImageScalar * imageScale * growthCubed * 2 * (scaleFactor / 2);


            //Forces available for thrust in the local coordinate frame
            float forwardThrustThetaRot = forwardThrustJustRot * Sin(-MathHelper.PiOver2 + MathHelper.ToRadians(defRotDeg + symetricalSign * thrustDeg));
            // Sin(-π/2 + θ) equals -cos θ, so a part at 180 degrees with no thrust offset pushes
            // fully forward and one at 90 degrees pushes almost nothing. A negative result is
            // stored as back thrust and sets reverseThrustDir.
            if (forwardThrustThetaRot > 0)
            {
                forwardThrustY = forwardThrustThetaRot;
                reverseThrustDir = false;
            }
            else
            {
                backThrustY = forwardThrustThetaRot * -1;
                reverseThrustDir = true;
            }
            
            backThrustX = 0f; //doesn't account for x movement
            
            // The reverse-thrust magnitude uses the same angle. A positive value overrides
            // backThrustY, and when the forward result was negative, forwardThrustY takes the
            // negated reverse value instead.
            float backThrustThetaRot = reverseThrustJustRot * Sin(-MathHelper.PiOver2 + MathHelper.ToRadians(defRotDeg + symetricalSign * thrustDeg));
            if (backThrustThetaRot > 0)
            {
                backThrustY = backThrustThetaRot;
            }
            if (reverseThrustDir)
            {
                forwardThrustY = -1 * backThrustThetaRot;
            }
            
            // NaN back thrust is cleared to zero before the flags below read it.
            if (double.IsNaN(backThrustY))
            {
                backThrustY = 0;
            }

            //Forces available for torque in the local coordinate space
            float rotPerpToThrustLeft = 0; //rotationally perpendicular to thrust direction
            float rotPerpToThrustRight = 0; //rotationally perpendicular to thrust direction
            rightTorque = 0;
            leftTorque = 0;
            if (forwardThrustJustRot != 0)
            {
                // Torque is the anchor distance times the sine of the angle between the thrust
                // direction and the anchor direction, times the thrust and torqueFactor. When
                // bodyRelPosVec.Y is 0, X/Y is infinite and Atan returns ±π/2.
                rotPerpToThrustLeft = -bodyRelPosVec.Length() * (float)Math.Sin(MathHelper.ToRadians(defRotDeg + thrustDeg) - Math.Atan(bodyRelPosVec.X/bodyRelPosVec.Y)) * forwardThrustJustRot * torqueFactor;
                //cover border cases
                if ((defRotDeg < 0 && !symetrical) ||
                    (defRotDeg > 90 && symetrical) || 
                    (defRotDeg < -90 && symetrical))
                {
                    rotPerpToThrustLeft = -rotPerpToThrustLeft;
                }
            }
            // Positive values count as right torque and all others as left torque magnitude.
            if (rotPerpToThrustLeft > 0)
            {
                rightTorque = rotPerpToThrustLeft;
            } else {
                leftTorque = -rotPerpToThrustLeft;
            }

            if (reverseThrustJustRot != 0)
            {
                // The reverse push is taken 180 degrees from the forward direction, so its sign is
                // flipped before it is added to the same two torque totals.
                rotPerpToThrustRight = -bodyRelPosVec.Length() * (float)Math.Sin(MathHelper.ToRadians(defRotDeg + thrustDeg + 180) - Math.Atan(bodyRelPosVec.X/bodyRelPosVec.Y)) * reverseThrustJustRot * torqueFactor;
                //cover border cases
                if ((defRotDeg < 0 && !symetrical) ||
                    (defRotDeg > 90 && symetrical) ||
                    (defRotDeg < -90 && symetrical))
                {
                    rotPerpToThrustRight = -rotPerpToThrustRight;
                }
            }
            if (rotPerpToThrustRight > 0)
            {
                rightTorque = rightTorque + rotPerpToThrustRight;
            } else {
                leftTorque = leftTorque - rotPerpToThrustRight;
            }

            //set helper bools for solver in main body class
            if (leftTorque != 0)
            {
                // These flags tell callers which movements this part can contribute to; each is
                // true exactly when its magnitude is non-zero.
                providesTrqLeft = true;
            } else
            {
                providesTrqLeft = false;
            }
            if (rightTorque != 0)
            {
                providesTrqRight = true;
            } else
            {
                providesTrqRight = false;
            }

            if (backThrustY != 0)
            {
                providesThrustBack = true;
            } else
            {
                providesThrustBack = false;
            }
            if (forwardThrustY != 0)
            {
                providesThrustForward = true;
            } else
            {
                providesThrustForward = false;
            }
        }

        //Transform on concept of body rotation and point on body whereby the appendage's rotation and appendage relative position to the anchor point shifts and requires update
        public Vector2 rotatePos(Vector2 rotOrigin, float rotationDeg, Vector2 posRelToOrigin)
        {
            // Same rotation as rotateVec, but it also stores the unrotated point in the
            // unRotPosVec field.
            unRotPosVec = rotOrigin + posRelToOrigin;
            float rotationRad = MathHelper.ToRadians(rotationDeg);
            Matrix matRotate = Matrix.CreateRotationZ(rotationRad);
            Vector2 rotatedPosVec = Vector2.Transform(unRotPosVec - rotOrigin, matRotate) + rotOrigin;
            return rotatedPosVec;
        }

        /// <summary>
        /// Advances at most one frame per call and discards any leftover time. The increment may be
        /// negative to run the animation backward.
        /// </summary>
        public void updateFrame(TimeSpan elapGameTime, int increment){ //used to speed up or slow down frameInd position / animation 
            elapMilSec = elapMilSec + elapGameTime.Milliseconds;
            // The frame period in milliseconds; 10 frames per second means advancing after more
            // than 100 ms. Only the Milliseconds component of the TimeSpan is added.
            if (elapMilSec > (1/framesPerSec)*1000)
            {
                frameInd = frameInd + increment;

                // The sound check happens before wrapping, so it fires only when the step lands on
                // soundStartFrameInd itself.
                if (soundEffect != null && frameInd == soundStartFrameInd)
                {
                    soundLev = Math.Min(soundLev, 1);
                    soundEffect.Play(soundLev, 0, 0);
                }

                if (numFrames > 0)
                {
                    // Wraps in either direction, e.g. stepping past the last frame goes to 1, and
                    // stepping below 1 goes to numFrames.
                    if (frameInd > numFrames)
                    {
                        frameInd = 1;
                    } else if (frameInd < 1) {
                        frameInd = numFrames;
                    }

                    // Frames are stacked vertically, so frame 3 with a height of 100 starts at Y
                    // 200.
                    frameRect.Y = frameHeight * (frameInd - 1);
                }
                elapMilSec = 0;
            }
        }


        public void heal(float healPercPerSec, TimeSpan elapGameTime) {
            // Restores a percentage of the maximum per second, capped at the maximum; for example,
            // 5 percent per second on 200 over 500 ms adds 5.
            curHealth = Math.Min(defendStrength, curHealth + (healPercPerSec/100 * defendStrength) * elapGameTime.Milliseconds / 1000);
        }

        /// <summary>
        /// Chooses a health-based tint, a facing flip and a pulsing highlight scale, then draws the
        /// current frame with a shadow and any destruction pieces, plus optional debug contact
        /// markers.
        /// </summary>
        public void draw(SpriteBatch spriteBatch, float rotDeg, Vector2 posAdj, Texture2D testMarker, SpriteFont spriteFont, float DrawLevel, bool highlight, bool ghost, Texture2D partTexture, int thisBugInd, GameTime gameTime)

        {
            //highlight is used to render an appendage bigger than normally when selecting during evolution
            Color appHealthColor;
            // Damaged parts shift from gray toward red (plants from white toward gray) as
            // curHealth / defendStrength falls.
            if (ghost) { appHealthColor = Color.GhostWhite; }
            else if (isPlant)
            {
                appHealthColor = Color.Lerp(Color.Gray, Color.White, curHealth / defendStrength);
            }
            else if (appOpt == (int)BugManager.partOpts.simpleMouth)
            {
                appHealthColor = Color.White;
            }
            else
            {
                appHealthColor = Color.Lerp(Color.Red, Color.Gray, curHealth / defendStrength);
            }

            drawLevel = DrawLevel;
            float shadeFactor = 1f;
            // The tint is darkened by multiplying the colour, more for plants than for other
            // parts.
            if (isPlant)
            {
                shadeFactor = 0.3f;
            } else
            {
                shadeFactor = 0.6f;
            }

            SpriteEffects effect;
            // Parts with zero or negative rotation are drawn mirrored.
            if (defRotDeg > 0)
            {
                effect = SpriteEffects.None;
            }
            else
            {
                effect = SpriteEffects.FlipHorizontally;
            }

            //highlight growth factor
            //if highlight, get bigger - else go back to normal
            if (highlight)
            {
                // While highlighted, the scale bounces between about 1 and 1.7 by 0.03 per draw,
                // reversing direction once it leaves that range. Unhighlighting resets the scale
                // but keeps the current step sign.
                highlightScale = highlightScale + highlightScaleInc;
                if(highlightScale > highlightScaleMax || highlightScale < 1)
                {
                    highlightScaleInc = -highlightScaleInc;
                }
            } else
            {
                highlightScale = 1;
            }
            Vector2 thisScale = fullGrownScale * imageScale * percGrown * highlightScale;
            //end highlight growth factor

            if (numFrames > 0)
            {
                Rectangle drawFrame = frameRect;
				int overlapTop = 0;

				// With overlapTop at 0, the drawn frame equals frameRect.
				drawFrame.Y = frameRect.Y + overlapTop;
				drawFrame.Height = (frameRect.Height - (overlapTop * 2));

				if (appType == (int)BugManager.partTypes.body)
				{
					// Float division here keeps the body pivot exactly mid-frame, unlike the
					// integer value set in createOrMod.
					origin.Y = textureHeight / (2f * numFrames);
				}

                spriteBatch.Draw(
                    partTexture,
                    rotPosVec - posAdj,
                    drawFrame,
                    appHealthColor * shadeFactor,
                    MathHelper.ToRadians(rotDeg + defRotDeg),
                    origin,
                    thisScale,
                    effect,
                    drawLevel);
                // The shadow is faint black at the given offset, with layer depth raised by 0.1.
                spriteBatch.Draw(
                    partTexture,
                    rotPosVec - posAdj + shadowOffset,
                    drawFrame,
                    Color.Black * 0.02f,
                    MathHelper.ToRadians(rotDeg + defRotDeg),
                    origin,
                    thisScale,
                    effect,
                    drawLevel + 0.1f);
                // Destruction pieces are drawn only for animated parts, using the same source
                // frame and scale as the part.
                drawDestruction(spriteBatch, rotDeg, ref posAdj, partTexture, gameTime, ref appHealthColor, effect, ref thisScale, ref drawFrame);
            }
            else
            {
                // Still images use the texture field and the whole image, not partTexture.
                spriteBatch.Draw(
                    texture,
                    rotPosVec - posAdj,
                    null,
                    appHealthColor * shadeFactor,
                    MathHelper.ToRadians(rotDeg + defRotDeg),
                    origin,
                    thisScale,
                    effect,
                    drawLevel);
            }

            //mock contact points for testing
            if (debugLev == DebugLev.contactArea || debugLev == DebugLev.all || debugLev == DebugLev.contactAndVal)
            {
                // Markers are centred on each contact point and sized so their height equals the
                // contact circle's diameter.
                Vector2 testOrigin;
                testOrigin.X = testMarker.Width / 2;
                testOrigin.Y = testMarker.Height / 2;
                Color testMarkerColor;
                if(appType == (int)BugManager.partTypes.attack)
                {
                    testMarkerColor = Color.GreenYellow;
                }else if(appType == (int)BugManager.partTypes.mouth)
                {
                    testMarkerColor = Color.White;
                }
                else
                {
                    testMarkerColor = Color.White;
                }

                int contactCenterInd = 0;
                foreach (Vector2 curContactCenter in contactCenter)
                {
                    // For example, a radius of 25 on a 50-pixel marker gives scale 1.
                    float markerScale = (contactRadius[contactCenterInd] * 2 / testMarker.Height);

                    //contact point bubble
                    spriteBatch.Draw(testMarker, curContactCenter - posAdj, null, testMarkerColor, MathHelper.ToRadians(rotDeg + defRotDeg), testOrigin, markerScale, SpriteEffects.None, 0.001f);
                    //end contact point bubble
                    if (debugLev == DebugLev.contactAndVal || debugLev == DebugLev.all)
                    {
                        // Labels each circle with its rounded attack strength, and the part's
                        // health 10 pixels lower.
                        string contactValAtt = Convert.ToString(Math.Round(attackStrength[contactCenterInd]));
                        spriteBatch.DrawString(spriteFont, contactValAtt, curContactCenter - posAdj, Color.Black, 0, Vector2.Zero,
                                0.5f, SpriteEffects.None, 0.1f);

                        Vector2 stringOffset;
                        stringOffset.X = 0;
                        stringOffset.Y = 10;
                        string contactValDef = Convert.ToString(Math.Round(curHealth));
                        spriteBatch.DrawString(spriteFont, contactValDef, curContactCenter - posAdj + stringOffset, Color.Black, 0, Vector2.Zero,
                                0.5f, SpriteEffects.None, 0.1f);
                    }

                    contactCenterInd++;
                }
            }
        }

        /// <summary>
        /// Runs while dying. On the first visible call it captures the frame, position, rotation
        /// and scale, plays the destroy sound and sets up a grid. Each call then draws the grid
        /// pieces moving along lines from crashPt while fading.
        /// </summary>
        private void drawDestruction(SpriteBatch spriteBatch, float rotDeg, ref Vector2 posAdj, Texture2D partTexture, GameTime gameTime, ref Color appHealthColor, SpriteEffects effect, ref Vector2 thisScale, ref Rectangle thisRect)
        {
            //Destruction logic
            if (dying)
            {
                if (justDied)
                {
                    deadPosVec = rotPosVec;
                    deadScreenPos = deadPosVec - posAdj;
                    // justDied stays set until the dead part is found on screen, so off-screen
                    // parts recheck with their current position on each call and never animate
                    // until visible.
                    onScreen = deadScreenPos.X > 0 && deadScreenPos.X < viewportVec.X && deadScreenPos.Y > 0 && deadScreenPos.Y < viewportVec.Y;
                }

                if (onScreen)
                {
                    // Accumulated milliseconds drive how far the pieces have travelled.
                    timeSinceCrash += gameTime.ElapsedGameTime.Milliseconds;

                    //initialization to define texture animation properties
                    if (justDied)
                    {
                        deadRect = thisRect;
                        deadOrg = origin;
                        deadRot = rotDeg + defRotDeg;
                        deadScale = thisScale;

                        // Slower crashes give more divisions, clamped to 1..10; a crash speed of
                        // 0.002 gives 1 / 0.2 = 5.
                        numDivisions = Math.Min(Math.Max((int)(1 / (crashVel.Length() * 100)), 1), 10);
                        dyingRec.Width = deadRect.Width / numDivisions;
                        dyingRec.Height = deadRect.Height / numDivisions;

                        divOrg.X = dyingRec.Width / 2f;
                        divOrg.Y = dyingRec.Height;

                        //for graduated pitching of the destroy effects sound effect
                        killPitch = (numDivisions - 5f) / 5f;

                        // Distance of the dead position from the screen's top-left corner.
                        distToScreenCorner = deadScreenPos.Length();

                        // Volume grows with divisions, sound level, size at death and that
                        // distance relative to half the screen width, capped at 1. numDivisions
                        // also sets the pitch from -0.8 at 1 division to 1 at 10.
                        killVol = Math.Min(numDivisions / 10f * soundLev * percGrownWhenKilled * (distToScreenCorner / (viewportVec.X / 2)) * 100, 1);

                        normCrashVel = crashVel;
                        normCrashVel.Normalize();

                        // Keeps the crash direction but clamps its speed to the range 0.05..1.
                        limitedCrashVel = Math.Min(Math.Max(crashVel.Length(), 0.05f), 1) *normCrashVel;

                        // About one piece per 20 pixels, clamped to 3..5 per axis; a
                        // 100-pixel-wide frame gives 5 columns and a 40-pixel one gives 3.
                        numXDivs = Math.Min(Math.Max(deadRect.Width / 20, 3), 5);
                        numYDivs = Math.Min(Math.Max(deadRect.Height / 20, 3), 5);

                        // Parts killed at 10 percent grown or less break apart silently.
                        if (percGrownWhenKilled > 0.1)
                        {
                            destroySoundEffect.Play(killVol, killPitch, 0);
                        }

                        justDied = false;
                    }

                    // The alpha decays by 2 percent per draw; from 0.6 it falls below 0.1 after
                    // about 89 draws.
                    dyingBlendLev = dyingBlendLev * 0.98f;
                    
                    partRect.Width = deadRect.Width / numXDivs;
                    partRect.Height = deadRect.Height / numYDivs;

                    partOrg.X = partRect.Width / 2;
                    partOrg.Y = partRect.Height / 2;

                    for (int i = 1; i <= numXDivs; i++)
                    {
                        partRect.X = deadRect.X + ((i - 1) * partRect.Width);
                        // Columns are placed in reverse order across the part, offset from the
                        // dead position by half the texture width in death scale.
                        partPosVec.X = deadPosVec.X - partTexture.Width / 2 * deathScale.X + (partRect.Width / 2 + (numXDivs + 1 - i) * partRect.Width) * deathScale.X;
                        for (int j = 1; j <= numYDivs; j++)
                        {
                            partRect.Y = deadRect.Y + ((j - 1) * partRect.Height);
                            partPosVec.Y = deadPosVec.Y + (partRect.Height / 2 - (numYDivs + 1 - j) * partRect.Height) * deathScale.Y;

                            // Each piece's unrotated grid position is rotated by the rotation at
                            // death around the dead position.
                            orgRotPartPosVec = rotateVec(deadPosVec, deadRot, partPosVec - deadPosVec);
                            partDir = Vector2.Normalize(orgRotPartPosVec - crashPt);

                            // Pieces move along the line from the crash point by the projection of
                            // the clamped crash velocity. Pieces on the side the crash heads
                            // toward move away from crashPt, and the others move back toward it.
                            partSpd = Vector2.Dot(partDir, limitedCrashVel) * partDir;
                            Vector2 newPartPosVec = orgRotPartPosVec + partSpd * timeSinceCrash;

                            spriteBatch.Draw(partTexture,
                            newPartPosVec - posAdj,
                            partRect,
                            appHealthColor * dyingBlendLev,
                            MathHelper.ToRadians(deadRot),
                            partOrg,
                            dyingScale * deathScale,
                            effect,
                            drawLevel);
                        }
                    }

                    // Reaching the minimum fade level ends the dying state, so later draws skip
                    // destruction.
                    if (dyingBlendLev < minDyingFadeLev)
                    {
                        dying = false;
                    }
                }
            }
        }

        public enum type
        {
            armor,
            spike,
            paddles,
            swimmer
        }

        /// <summary>
        /// Action states in declaration order; lastState and curState start at 2, which is idle.
        /// </summary>
        public enum states
        {
            attack,
            defend,
            idle,
            eat,
            right,
            left,
            forward,
            backward
        }

        public enum side { left, right }

        private enum DebugLev
        {
            none, //bug debug turned off
            some, //some debug info on
            all, //all debug info on
            contactArea, //just contact area on
            contactAndVal //contact values on
        }
    }
} 
