/*
 * Models one creature or plant as a drawable game component. Its body, mouth and mirrored limb
 * pairs live in the appendages list, with index 0 the body and index 1 the mouth. The first Update
 * builds the parts through createBug, either fresh or copied from a parent with mutation. Each
 * later Update grows the parts, turns forwardThrustLevel and rightTrqLevel into thrust and torque,
 * advances animations, integrates velocity, rotation and part positions, and then heals. Food is
 * the budget that grow and heal both spend, while mass, drag and thrust totals are cached in
 * fields that getBugSpecs and updateMassAndInertia refresh. Helpers also hand results through
 * fields: getAppPos leaves yToHeightRatio and defRot for the next appendage built, and updatePos
 * sets elapseSec and radians before calcRotationalDrag reads them.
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
    public class Bug : Microsoft.Xna.Framework.DrawableGameComponent
    {
        /// <summary>
        /// Scales every drag figure in this class: the per-part full-grown drag in getBugSpecs, the
        /// body's projected-area drag in calcRotationalDrag and, together with addRotDragScale, the
        /// spin drag in updatePos.
        /// </summary>
        private float nomDragScale = 0.005f;
        /// <summary>
        /// Extra factor used only on the spin drag torque in updatePos, so with 0.4 the spin drag
        /// is 40 percent of what nomDragScale alone would give.
        /// </summary>
        private float addRotDragScale = 0.4f;
        /// <summary>
        /// Also serves as the lower clamp, in percent, for mutated part scales in addModAppendage.
        /// </summary>
        public int minAppendPercScale= 60; //This is what the range of sizes could be at birth 
        /// <summary>
        /// Upper percent for a fresh part's scale; Random.Next excludes its upper bound, so fresh
        /// scales run from 0.60 to 0.89, while mutated scales are clamped at 0.90.
        /// </summary>
        private int maxAppendPercStartScale = 90;
        /// <summary>
        /// Factor that updateAppPos applies to both coordinates of non-body parts; at 1 they sit on
        /// the body's edge, and below 1 they are pulled toward its center.
        /// </summary>
        private float appInsetPerc = 1f;
        /// <summary>
        /// Multiplies both the travel drag in calcRotationalDrag and the spin drag in updatePos.
        /// </summary>
        private float fluidDensity = 0.2f;
        /// <summary>
        /// Cap on spin speed in either direction, applied after each frame's torque in updatePos.
        /// </summary>
        private float maxRotDegsPerSec = 1000;
        /// <summary>
        /// Healing rate as a percent of a part's defendStrength per second: 0.04 gives 0.0004 of
        /// it, so a part with 100 strength heals 0.04 points per second.
        /// </summary>
        private float healPercPerSec = 0.04f;
        /// <summary>
        /// Food paid for each point of health that heal restores.
        /// </summary>
        private float foodPerHealPoint = 0.000005f;
        /// <summary>
        /// Floor for food: heal starts only above it and skips any part whose payment would take
        /// food to or below it.
        /// </summary>
        private float minFood4Healing = 10f;
        /// <summary>
        /// Exclusive upper bound for a fresh creature's numClones roll, which gives 0 to 9.
        /// </summary>
        private int maxNumClones = 10;
        /// <summary>
        /// A fresh creature's cloneFoodFrac is Next(30, 90) / 100, which lies from 0.30 to 0.89.
        /// </summary>
        private int maxCloneFoodPerc = 90;
        private int minCloneFoodPerc = 30;
        private float growGapSecs = 1f;
        /// <summary>
        /// grow spends food on the general growth pass only while food / maxFood is above this
        /// half.
        /// </summary>
        private float growthFoodFracReq = 0.5f;
        /// <summary>
        /// Once the body is grown or food is at or below half, lagging parts still catch up while
        /// the food left after paying stays above this tenth of maxFood.
        /// </summary>
        private float appHealFoodFracReq = 0.1f;
        /// <summary>
        /// Cost of one grow step for one part, as a fraction of maxFood; for example, a maxFood of
        /// 2000 gives 0.0002 food per part per call.
        /// </summary>
        private float percFoodPerHealStep = 0.0000001f;
        /// <summary>
        /// Largest drop in slot count when getOrModNumApps mutates; it is negated to form the lower
        /// bound of the roll.
        /// </summary>
        private int maxAppRemovedDuringMutate = 2;
        /// <summary>
        /// Exclusive upper bound of that roll, so a mutation adds at most 4.
        /// </summary>
        private int maxAppAddedDuringMutate = 5;
        /// <summary>
        /// Percent spread for scales in addModAppendage and for positions in getAppPos; createBug
        /// sets it to 0 while copying without modifyBug, so the copy matches its source.
        /// </summary>
        private int variationPerc = 30;
        /// <summary>
        /// Compared with Next(0, 120), so 12 gives a 12 in 120 chance, or 10 percent, that a fresh
        /// creature outside family 0 is a plant.
        /// </summary>
        public int percChancePlant = 12;
        /// <summary>
        /// Budget spent by grow and heal; createBug sets it to maxFood times the body's growth
        /// fraction for a fresh creature.
        /// </summary>
        public float food = 1;
        /// <summary>
        /// Percent chance, rolled against Next(0, 100), that a copied part changes type or that the
        /// slot count changes; a child takes its parent's value at the end of createBug.
        /// </summary>
        public int mutatePerc=13;

        /// <summary>
        /// When false, updateThrustTorqueNFrame yields no thrust or torque, heal does nothing, and
        /// grow runs only for the single display step.
        /// </summary>
        public bool alive = true;
        public float dyingSecs = 0f;
        public float dyingMaxSecs = 4f;
        public bool dying = false;
        public float curBodyHealth;
        public float maxTorque;
        /// <summary>
        /// Set once for a fresh creature from the body's drawn area; grow divides food by it for
        /// its thresholds.
        /// </summary>
        public float maxFood;
        public float cloneFoodFrac;
        public int numClones;
        public float eatMeatPerSec;
        /// <summary>
        /// Sum of the existing parts' masses, refreshed by updateMassAndInertia; updatePos divides
        /// thrust minus drag by it, and grow runs before updatePos in Update.
        /// </summary>
        float mass;
        /// <summary>
        /// Total of each existing part's fullGrownMass, summed in getBugSpecs.
        /// </summary>
        public float fullGrownMass;
        /// <summary>
        /// Thrust available this frame in the body frame, summed over existing parts by
        /// updateThrustNTorque; forward thrust is already scaled by forwardThrustLevel.
        /// </summary>
        public float thrustPotentialX;
        public float thrustPotentialY;
        /// <summary>
        /// World-frame velocity, advanced by each updatePos call.
        /// </summary>
        public Vector2 bodyVel = Vector2.Zero;
        /// <summary>
        /// Body-frame thrust rotated by rotationDeg into world axes.
        /// </summary>
        Vector2 rotThrust;
        /// <summary>
        /// Body-frame thrust chosen for this frame, including any collision push.
        /// </summary>
        float thrustCurrentX;
        float thrustCurrentY;
        Vector2 thrustCurrentVec;
        /// <summary>
        /// Replaced in updateMassAndInertia by the body's rectangle figure plus each part's own
        /// inertia.
        /// </summary>
        public float rotInertia = 0.1f;
        /// <summary>
        /// Push added once to the next frame's thrust and then cleared by updateThrustTorqueNFrame.
        /// </summary>
        public Vector2 collisionThrust = Vector2.Zero;
        /// <summary>
        /// Torque counterpart of collisionThrust, likewise used once and cleared.
        /// </summary>
        public float collisionTorque = 0;
        /// <summary>
        /// Torque applied this frame, which is the driver torque plus collision torque;
        /// updateThrustTorqueNFrame sets it and updatePos reads it.
        /// </summary>
        public float torqueCurrent = 0;
        /// <summary>
        /// Sum of the existing parts' right-turn torques; updateThrustTorqueNFrame scales it by
        /// rightTrqLevel.
        /// </summary>
        public float rightTorquePotential;
        float leftTorquePotential;
        /// <summary>
        /// Target slot count from getOrModNumApps; createBug marks any limb pair starting at an
        /// index above it as absent.
        /// </summary>
        int numAppendages;
        Random randNum;
        /// <summary>
        /// Index 0 is the body and 1 the mouth. From 2 on, entries come in pairs whose second
        /// member has its X and default angle negated, and unused entries stay in the list with
        /// exists set to false.
        /// </summary>
        public List<Appendage> appendages = new List<Appendage>(20);
        /// <summary>
        /// Drag force in world axes, pointing along bodyVel; updatePos subtracts it from the
        /// thrust.
        /// </summary>
        Vector2 rotDrag;

        /// <summary>
        /// Marker texture handed to each appendage's draw.
        /// </summary>
        Texture2D texMarker;
        public Texture2D[,] texBody = new Texture2D[1, 1];
        Texture2D[] appendageTypes = new Texture2D[4];
        Texture2D[,] texJaw = new Texture2D[1, 1];
        Texture2D[] rightFrames;
        Texture2D[] leftFrames;
        Texture2D[,] texSwim = new Texture2D[1, 1];
        Texture2D[,] texArmor = new Texture2D[1, 1];
        Texture2D[,] texSpike = new Texture2D[1, 1];
        Texture2D[,] texsPaddles = new Texture2D[2,7];
        /// <summary>
        /// Part characteristics indexed by a part's appOpt; every appendage built here looks its
        /// type up in this list.
        /// </summary>
        public List<PartChars> partsChars = new List<PartChars>(50);

        /// <summary>
        /// Body-relative position of the last part placed; addModAppendage, modAppPos, addApp and
        /// modAppLocation hand it from step to step, so the order of those calls matters.
        /// </summary>
        public Vector2 appBodyRelPosVec;
        Vector2 bodyOrigVec;
        /// <summary>
        /// World position of the body center, about which every part position is rotated.
        /// </summary>
        public Vector2 bodyPosVec;
        public Vector2[] unRotPosVecs;
        public Vector2[] rotPosVecs;
        /// <summary>
        /// Heading in degrees, kept between 0 and 360 by updatePos.
        /// </summary>
        public float rotationDeg;
        /// <summary>
        /// Spin speed in degrees per second, clamped to plus or minus maxRotDegsPerSec.
        /// </summary>
        float rotVelDegPerSec;
        /// <summary>
        /// While true, createBug builds the parts; after one build, later calls only restore the
        /// mutation settings.
        /// </summary>
        public bool unInitalized=true;
        /// <summary>
        /// Default part angle that getAppPos sets from the slope of the body edge; addModAppendage
        /// negates it for each mirrored part, and it stays flipped until getAppPos sets it again.
        /// </summary>
        float defRot;
        /// <summary>
        /// Height ratio of the last position from getAppPos, or a value createBug sets directly; it
        /// is read when the next appendage is built.
        /// </summary>
        float yToHeightRatio;
        /// <summary>
        /// Last movement branch taken; forward thrust restarts helpsMove parts at frame 1 only when
        /// this was not Up.
        /// </summary>
        int prevMoveOpt;
        

        /// <summary>
        /// Debug switch: some draws stats and gives the player six paddle slots, all draws spin
        /// stats, and forcePaddels forces paddles alone.
        /// </summary>
        private enum DebugLev
        {
            none = 0,
            some = 1,
            all = 2,
            forcePaddels = 3
        }
        DebugLev debugLev;

        /// <summary>
        /// Numbered from 1; curThrustDir and prevMoveOpt hold these values as ints.
        /// </summary>
        public enum moveOptions
        {
            Up = 1,
            Down = 2,
            Left = 3,
            Right = 4,
            None = 5
        }
        public int curThrustDir;
        /// <summary>
        /// The sign picks the branch: above 0 moves forward with thrust scaled by this value, below
        /// 0 moves backward at full back thrust, and 0 gives no driver thrust.
        /// </summary>
        public float forwardThrustLevel;
        /// <summary>
        /// Above 0 turns with rightTorquePotential times this value; below 0 it multiplies
        /// leftTorquePotential, giving a negative torque.
        /// </summary>
        public float rightTrqLevel;
        
        /// <summary>
        /// Limit on the slot count from getOrModNumApps; createBug still builds slots up to index 9
        /// when this is smaller.
        /// </summary>
        int maxNumAppendages;
        /// <summary>
        /// Family 0 gets the player marker and the play-start flagellum layout, and it is never
        /// rolled as a fresh plant.
        /// </summary>
        public int familyNum;
        public Brain brain;
        /// <summary>
        /// Attack and defence figures that updateMassAndInertia recomputes from the existing parts.
        /// </summary>
        public float maxAttack;
        public float maxDefend;
        public float maxAttackLength;
        public float numDefend;
        public float numAttack;

        /// <summary>
        /// Types a fresh limb pair is rolled from; index 1, paddle, is the one the debug modes
        /// force.
        /// </summary>
        List<int> initOtherAppOpts = new List<int>(20);
        SpriteFont spriteFont;

        /// <summary>
        /// Sum of the existing parts' full-grown drag from getBugSpecs; calcRotationalDrag and
        /// updatePos scale it by the body's growth.
        /// </summary>
        public float appNetDragFullGrown;
        /// <summary>
        /// Drag of the first existing part, normally the body; calcRotationalDrag subtracts it so
        /// the body counts only through its projected-area term.
        /// </summary>
        float bodyDragFullGrown;
        /// <summary>
        /// Spin drag torque and stop torque, kept in fields from updatePos.
        /// </summary>
        float calcRotDragTrq;
        float stopRotTrq;
        /// <summary>
        /// Spin speed change of the last frame in radians per second, shown in the full debug
        /// readout.
        /// </summary>
        float changeInVel;
        float secsSinceGrow = 0;
        /// <summary>
        /// Torque after spin drag in the last updatePos call.
        /// </summary>
        public float netTorque;
        /// <summary>
        /// Sums of the existing parts' forward and back thrust along Y, from getBugSpecs.
        /// </summary>
        public double netForwardThrust;
        public double netBackThrust;
        public bool newPlayerBug=false;
        /// <summary>
        /// Guards the one createBug call made from Update.
        /// </summary>
        bool texturesInit = false;
        /// <summary>
        /// Keeps Initialize from replacing the brain and arrays when it is called again.
        /// </summary>
        bool firstRun = true;
        /// <summary>
        /// When set, Update leaves position, rotation and part placement unchanged.
        /// </summary>
        public bool idMode;

        private Texture2D textureStrip;
        /// <summary>
        /// A plant keeps numAppendages as it was, 0 on a new bug, so its limb pairs are absent; its
        /// mouth is hidden, and its cycling animations loop instead of stopping at frame 1.
        /// </summary>
        public bool isPlant = false;
        Texture2D texHealthMeter;
        Texture2D playerMarker;
        /// <summary>
        /// World bounds for a fresh creature's random start position.
        /// </summary>
        int worldSizeX;
        int worldSizeY;
        bool intelDesign;
        /// <summary>
        /// Half the body's drawn height and width, refreshed by grow.
        /// </summary>
        public float heightRadius;
        public float widthRadius;
        public float forwardDrag;
        /// <summary>
        /// A bug shown for choice grows one step and then stops growing.
        /// </summary>
        public bool dispForChoice=false;
        public bool grownOnce = false;

        /// <summary>
        /// Kept so changeToLevelBug can run updatePos outside Update, which means Update must have
        /// run at least once first.
        /// </summary>
        GameTime lastGameTime;
        Texture2D arrow;
        public bool exists = true;
        /// <summary>
        /// updatePos sets this before calcRotationalDrag reads it, and does the same for radians
        /// below.
        /// </summary>
        float elapseSec;
        float radians;
        Vector2 prevVel;

        /// <summary>
        /// Stores settings and the shared Random only; createBug builds the parts on the first
        /// Update, so appendages stays empty until then.
        /// </summary>
        public Bug(Game game, Vector2 inputWorldSize, Random inRandNum, int inFamilyNum, bool IntelDesign, int mutationProb, int plantProb,int inMaxNumAppendages, List<PartChars> inPartsChars)
            : base(game)
        {
            // The caller's list is kept as given, not copied, so changes to it are seen here.
            partsChars = inPartsChars;

            percChancePlant = plantProb;
            mutatePerc = mutationProb;
            
            maxNumAppendages = inMaxNumAppendages;
            randNum = inRandNum;
            familyNum = inFamilyNum;

            intelDesign = IntelDesign;
            // Convert.ToInt32 rounds the float world size to the nearest whole number.
            worldSizeX = Convert.ToInt32(inputWorldSize.X);
            worldSizeY = Convert.ToInt32(inputWorldSize.Y);

            // This order fixes the indices used elsewhere: paddle at index 1 for the debug modes,
            // and flagellum last.
            initOtherAppOpts.Add((int)BugManager.partOpts.armor);
            initOtherAppOpts.Add((int)BugManager.partOpts.paddle);
            initOtherAppOpts.Add((int)BugManager.partOpts.spike);
            initOtherAppOpts.Add((int)BugManager.partOpts.flagellum);

        }

        public override void Initialize()
        {
            // Runs its setup only the first time, so a repeated Initialize keeps the existing
            // brain and state.
            if (firstRun)
            {
                unRotPosVecs = new Vector2[2];
                rotPosVecs = new Vector2[2];

                rightFrames = new Texture2D[7];
                leftFrames = new Texture2D[7];

                // The brain draws from the same Random as the bug.
                brain = new Brain(randNum);
                alive = true;
                curThrustDir = (int)Bug.moveOptions.None;
                spriteFont = Game.Content.Load<SpriteFont>("SpriteFont1");
                bodyVel.X = 0;
                bodyVel.Y = 0;
                firstRun = false;
            }

            base.Initialize();
        }
        protected override void LoadContent()
        {
            // Marker textures used by draw for the player marker and health tint.
            texHealthMeter = Game.Content.Load<Texture2D>("Graphics\\healthMeter");
            playerMarker = Game.Content.Load<Texture2D>("Graphics\\playerMarker2");
            texMarker = Game.Content.Load<Texture2D>("Graphics\\emptyCircle");
            arrow = Game.Content.Load<Texture2D>("Graphics\\arrow");
            base.LoadContent();
        }
        /// <summary>
        /// Draws each existing part with the body's heading, then the family-0 marker, plus debug
        /// text when enabled; the bug must already be built, since appendages[0] is read.
        /// </summary>
        public void draw(SpriteBatch spriteBatch, Vector2 posAdj, float highlightInd, bool hidePlayerMarker, List<Texture2D> textureList, int thisBugInd, GameTime gameTime, float inputDrawLevel)
        {
            bool highlightDrawInd = false;
            string foodStat;
            Vector2 healthLevelText;
            float partScale;
            int numApp = appendages.Count;
            if (debugLev == DebugLev.some)
            {
                healthLevelText = Vector2.Zero;
                healthLevelText.X = 40;
                // Shows the body's health, read from appendages[0].
                foodStat = "food: " + Convert.ToString(Math.Round(food)) + "  Alive: " + alive + "  Health: " + appendages[0].curHealth;
                spriteBatch.DrawString(spriteFont, foodStat, bodyPosVec - posAdj + healthLevelText, Color.Black, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0.1f);
            }
            for (int i = 0; i < numApp; i++)
            {
                if (appendages[i].exists)
                {
                    if (appendages[i].appType == (int)BugManager.partTypes.body)
                    {
                        // The body is drawn at 0.8 and other parts at 0.7, unless a positive
                        // inputDrawLevel sets one scale for all.
                        partScale = 0.8f;
                        // The body sits at the bug's center, so its draw position is bodyPosVec
                        // itself.
                        appendages[0].rotPosVec = bodyPosVec;
                    }
                    else
                    {
                        partScale = 0.7f;
                    }

                    // Only the part whose index equals highlightInd is highlighted; a value
                    // matching no index highlights none.
                    if (highlightInd == i)
                    {
                        highlightDrawInd = true;
                    }
                    else
                    {
                        highlightDrawInd = false;
                    }

                    if (inputDrawLevel > 0)
                    {
                        partScale = inputDrawLevel;
                    }
                    // textureList is indexed by appOpt, so it needs an entry for every part type
                    // in use.
                    appendages[i].draw(spriteBatch, rotationDeg, posAdj, texMarker, spriteFont, partScale, highlightDrawInd, false, textureList[appendages[i].appOpt], thisBugInd, gameTime);
                }
            }
            if ((familyNum == 0) & (!hidePlayerMarker))
            {
                Texture2D usedTexMarker;
                // Draw index 0 gets the player marker, and other family-0 bugs get the health
                // meter.
                if (thisBugInd == 0)
                {
                    usedTexMarker = playerMarker;
                }
                else
                {
                    usedTexMarker = texHealthMeter;
                }

                // Centers the marker texture on the body.
                Vector2 markOrigVec = new Vector2();
                markOrigVec.X = usedTexMarker.Width / 2;
                markOrigVec.Y = usedTexMarker.Height / 2;
                // perc is body health over its defendStrength, so full health tints the marker
                // white, lower health shifts it toward red, and half health gives the halfway
                // tint.
                float perc = appendages[0].curHealth / appendages[0].defendStrength;
                Color markerHealthCol = Color.Lerp(Color.Red, Color.White, perc);
                spriteBatch.Draw(
                    usedTexMarker,
                
                    bodyPosVec - posAdj,
                    null,
                    markerHealthCol,
                    0f,
                    markOrigVec,
                    0.1f,
                    SpriteEffects.None,
                    1f);
            }
            if (debugLev == DebugLev.all)
            {
                // The spin readout is drawn at a fixed screen position rather than next to the
                // bug.
                Vector2 debugText = new Vector2();
                debugText.X = 100;
                debugText.Y = 200;
                
                debugText.Y += 30;
                debugText.Y += 30;
                foodStat = "Rot vel: " + Convert.ToString(rotVelDegPerSec);
                spriteBatch.DrawString(spriteFont, foodStat, debugText, Color.Black, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0.1f);
                debugText.Y += 30;
                foodStat = "Input trq: " + Convert.ToString(torqueCurrent);
                spriteBatch.DrawString(spriteFont, foodStat, debugText, Color.Black, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0.1f);
                debugText.Y += 20;
                foodStat = "Delta vel: " + Convert.ToString(changeInVel);
                spriteBatch.DrawString(spriteFont, foodStat, debugText, Color.Black, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0.1f);
                debugText.Y += 30;
                foodStat = "Net torque: " + Convert.ToString(netTorque);
                spriteBatch.DrawString(spriteFont, foodStat, debugText, Color.Black, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0.1f);
            }
        }
        public override void Update(GameTime gameTime)
        {
            // Stored for changeToLevelBug, which calls updatePos without a GameTime of its own.
            lastGameTime = gameTime;
            // The first Update builds the parts; family 0 gets the play-start flagellum layout.
            if (!texturesInit)
            {
                if (familyNum == 0)
                {
                    createBug(null, false, true, true);
                }
                else
                {
                    createBug(null, false, true, false);
                }
                texturesInit = true;
            }
            // Living bugs grow every frame, while a bug shown for choice grows exactly one step.
            if (alive && !dispForChoice)
            {
                grow(gameTime.ElapsedGameTime.Milliseconds);
            }
            else if (dispForChoice && !grownOnce)
            {
                grow(gameTime.ElapsedGameTime.Milliseconds);
                grownOnce = true;
            }
            // Thrust and torque are chosen before updatePos integrates them, and collision pushes
            // queued since the last frame are folded in here.
            updateThrustTorqueNFrame(gameTime);
            updateCyclingAnimations(gameTime);
            // In idMode neither the body nor its parts move, and updateAppDrawPos is skipped with
            // it.
            if (!idMode)
            {
                updatePos(gameTime);
            }
            // Healing comes last, after growth has already spent food this frame.
            heal(gameTime);
            base.Update(gameTime);
        }
        /// <summary>
        /// Each existing part below its defendStrength gains a share of health paid for in food,
        /// but only while food stays above minFood4Healing; parts are handled in list order, so
        /// early parts heal first when food runs short.
        /// </summary>
        public void heal(GameTime gameTime)
        {
            int numApp;
            numApp = appendages.Count;
            if (food > minFood4Healing && alive)
            {
                float maxNextHealth;
                float currentHealth;
                float addHealth;
                float foodNeededForNextIncr;
                float foodLeft;
                for (int i = 0; i < numApp; i++)
                {
                    if (appendages[i].exists)
                    {
                        // Example: defendStrength 100, curHealth 50 and a 20 ms frame give 0.04
                        // per second times 0.02, so 50.0008; the Min keeps the result from passing
                        // defendStrength.
                        maxNextHealth = Math.Min(appendages[i].defendStrength, appendages[i].curHealth + (healPercPerSec / 100 * appendages[i].defendStrength) * gameTime.ElapsedGameTime.Milliseconds / 1000);

                        currentHealth = appendages[i].curHealth;
                        addHealth = maxNextHealth - currentHealth;
                        // Food is charged only for the health actually added, which is 0 for a
                        // part already at full strength.
                        foodNeededForNextIncr = foodPerHealPoint * addHealth;
                        foodLeft = food - foodNeededForNextIncr;

                        // A part is skipped when paying would leave food at or below the floor,
                        // and later parts are still tried.
                        if (appendages[i].curHealth < appendages[i].defendStrength && foodLeft > minFood4Healing)
                        {
                            appendages[i].curHealth = maxNextHealth;
                            food = foodLeft;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Parts flagged cyclingAnimation advance one frame forward each update; for a creature the
        /// flag clears once frame 1 comes round again, ending the cycle, while plants loop.
        /// </summary>
        private void updateCyclingAnimations(GameTime gameTime)
        {
            int numApp = appendages.Count;

            for (int i = 0; i < numApp; i++)
            {
                if (appendages[i].exists)
                {
                    if (appendages[i].cyclingAnimation){
                        appendages[i].updateFrame(gameTime.ElapsedGameTime,1);
                        if (appendages[i].frameInd == 1 && !isPlant)
                        {
                            appendages[i].cyclingAnimation = false;
                        }
                    }
                }
                
            }
            
        }
        public void updatePos(GameTime gameTime)
        {
            // Uses the millisecond component of the elapsed time, converted to seconds.
            elapseSec = gameTime.ElapsedGameTime.Milliseconds / 1000f;

            radians = MathHelper.ToRadians(rotationDeg);
            // A Z rotation by the heading turns body-frame thrust into world axes.
            Matrix mat = Matrix.CreateRotationZ(radians);
            thrustCurrentVec.X = thrustCurrentX;
            thrustCurrentVec.Y = thrustCurrentY;
            rotThrust = Vector2.Transform(thrustCurrentVec, mat);
            // Must follow the two assignments above, since calcRotationalDrag reads elapseSec and
            // radians.
            calcRotationalDrag();
            
            // Explicit step: velocity changes by net force over mass times the frame time, and the
            // position then moves with the new velocity.
            bodyVel = bodyVel + (rotThrust - rotDrag) / mass * elapseSec;

            bodyPosVec.X = bodyPosVec.X + bodyVel.X * elapseSec;
            bodyPosVec.Y = bodyPosVec.Y + bodyVel.Y * elapseSec;

            float rotDelayed = 0;
            // Spin drag is applied only while spinning and once the body exists.
            if (rotVelDegPerSec != 0 && appendages.Count>0)
            {
                float revisedLen;
                float bodyHeight;
                float bodyWidth;
                float revisedRad;
                float longSide;
                // The body's drawn size at its current growth, in texture pixels times scale.
                bodyWidth = appendages[0].textureWidth * appendages[0].percGrown * appendages[0].fullGrownScale.X;
                bodyHeight = appendages[0].textureHeight * appendages[0].fullGrownScale.Y * appendages[0].percGrown;
                longSide = System.Math.Max(bodyWidth, bodyHeight);
                revisedLen = System.Math.Min(bodyWidth, bodyHeight);
                // 3.14 / 180 converts degrees per second to radians per second.
                revisedRad = rotVelDegPerSec * (3.14f / 180f);
                // Example: a 40 by 20 body gives (40 - 20 + 1600) / 3, which is 540.
                revisedLen = (longSide - revisedLen + longSide * longSide)/3;
                // Drag torque grows with the square of the spin speed and with the total drag
                // scaled by the body's growth.
                calcRotDragTrq = Math.Abs(0.5f * (appNetDragFullGrown * appendages[0].percGrown) * (nomDragScale * addRotDragScale) * fluidDensity * (revisedLen) * Math.Abs(revisedRad * revisedRad));
                // The torque that would stop the spin within this one frame; for example, inertia
                // 1000, 1 rad/s and a 0.02 s frame give 50000.
                stopRotTrq = (rotInertia * ((revisedRad - 0) / elapseSec));
                // Taking the smaller value keeps drag from reversing the spin within a single
                // frame.
                rotDelayed = MathHelper.Min(Math.Abs(calcRotDragTrq), Math.Abs(stopRotTrq));
            }
            else
            {
                rotDelayed = 0;
            }
            // Drag opposes the current spin direction: spinning at +90 degrees per second with
            // drag 30 and no input gives -30.
            netTorque = torqueCurrent + -Math.Sign(rotVelDegPerSec) * rotDelayed;
            // Angular acceleration times the frame time gives the change in radians per second,
            // which is converted to degrees below.
            changeInVel = (netTorque) / rotInertia * elapseSec;
            float rotVelChange = MathHelper.ToDegrees(changeInVel);
            rotVelDegPerSec = rotVelDegPerSec + rotVelChange;
            if (Math.Abs(rotVelDegPerSec) > maxRotDegsPerSec)
            {
                if (rotVelDegPerSec < 0)
                {
                    rotVelDegPerSec = -maxRotDegsPerSec;
                }
                else
                {
                    rotVelDegPerSec = maxRotDegsPerSec;
                }
            }

            rotationDeg += rotVelDegPerSec * elapseSec;
            // One wrap is enough while a frame's turn stays under 360 degrees; for example, the
            // 1000 cap at a 20 ms frame turns 20 degrees.
            if (rotationDeg >= 360)
            {
                rotationDeg -= 360;
            }
            else if (rotationDeg < 0)
            {
                rotationDeg += 360;
            }
            // Parts follow the body's new position and heading.
            updateAppDrawPos();

        }
        /// <summary>
        /// For each existing part, recomputes its place on the body edge from its stored height
        /// ratio and side, rotates it into world space, and rebuilds its contact points the same
        /// way.
        /// </summary>
        public void updateAppDrawPos()
        {
            Vector2 updatedAppPos;

            int numApp = appendages.Count;
            bool applyInset;
            for (int i = 0; i < numApp; i++)
            {
                if (appendages[i].exists)
                {
                    if (appendages[i].appType == (int)BugManager.partTypes.body)
                    {
                        applyInset = false;
                    }
                    else
                    {
                        applyInset = true;
                    }
                    
                    // The body is not inset; Math.Sign gives 0 for a part at X 0, such as the
                    // mouth, which keeps it on the center line.
                    updatedAppPos = updateAppPos(appendages[i].yToHeightRatio, Math.Sign(appendages[i].bodyRelPosVec.X), applyInset);
                    appendages[i].rotPosVec = appendages[i].rotatePos(bodyPosVec, rotationDeg, updatedAppPos);
                    Vector2[] contactRelPosVecs = appendages[i].updateContactPoint(updatedAppPos, true);
                    // Both contact arrays are replaced on each call, so prevContactCenter holds
                    // zero vectors afterwards.
                    appendages[i].contactCenter = new Vector2[contactRelPosVecs.Length];
                    appendages[i].prevContactCenter = new Vector2[contactRelPosVecs.Length];
                    for (int j = 0; j < contactRelPosVecs.Length; j++)
                    {
                        appendages[i].contactCenter[j]=appendages[i].rotatePos(bodyPosVec, rotationDeg, contactRelPosVecs[j]);
                    }
                }
            }
        }
        static void testCalc()
        {
            float y1 = 2;
            
            float x1 = 3;
        }
        public float Sin(float x)
        {
            return (float)Math.Sin(x);
        }

        /// <summary>
        /// Computes the travel drag force, not a torque; it runs only while moving and once the
        /// body exists, and otherwise sets the drag to zero.
        /// </summary>
        private void calcRotationalDrag()
        {
            if (bodyVel != Vector2.Zero && appendages.Count>0){
            // Atan of Y / X gives the angle only modulo 180 degrees, but only the absolute sine of
            // the difference is used below, and that is the same either way.
            float velTan = (float)Math.Atan(bodyVel.Y / bodyVel.X);
            // When heading and velocity differ by 0 the projected length is the body's scaled
            // height, at 90 degrees it is the scaled width, and in between it blends by the
            // absolute sine.
            float widthOutOfRotPerc = (1-Math.Abs(Sin(radians - velTan)));
            float heightOutOfRotPerc = (Math.Abs(Sin(radians - velTan)));
            float projectedArea = (appendages[0].textureWidth * heightOutOfRotPerc * appendages[0].fullGrownScale.X + appendages[0].textureHeight * widthOutOfRotPerc * appendages[0].fullGrownScale.Y) * appendages[0].percGrown;

            float velIns = bodyVel.Length();
            // Drag of the other parts scaled by growth; the body's own share comes from
            // projectedArea instead.
            float bodyDragAndPart2 = (appNetDragFullGrown - bodyDragFullGrown) * appendages[0].percGrown; 
            float bulkFlowIns;
            // Quadratic in speed, using speed times the frame time in both factors.
            bulkFlowIns = 0.5f * (appendages[0].nomDragCoef * projectedArea * nomDragScale + bodyDragAndPart2) * fluidDensity * (velIns * elapseSec * velIns * elapseSec);
            float velCoef;
            // Mass times speed over the frame time is the force that would halt the body this
            // frame, and the Min below keeps drag from reversing the motion.
            velCoef = mass * velIns / elapseSec;
            // Drag points along the unit velocity vector, and updatePos subtracts it.
            rotDrag.X = ((bodyVel.X / velIns) * Math.Min(velCoef, bulkFlowIns));
            rotDrag.Y = ((bodyVel.Y / velIns) * Math.Min(velCoef, bulkFlowIns));
            }
            else
            {
                rotDrag = Vector2.Zero;
            }
        }
        /// <summary>
        /// Appends to thisBug a part with the type and scale of its part appInd, placed 0.1 further
        /// along Y with random variation, using this bug's body and the defRot and yToHeightRatio
        /// that getAppPos has just set.
        /// </summary>
        public void modAppPos(Bug thisBug, int appInd)
        {
            float sizeIncr = .1f;
            appBodyRelPosVec = getAppPos(thisBug.appendages[appInd].bodyRelPosVec.Y + sizeIncr, true);
            thisBug.appendages.Add(new Appendage(partsChars[thisBug.appendages[appInd].appOpt], false, appBodyRelPosVec, defRot, yToHeightRatio, thisBug.appendages[appInd].fullGrownScale, 1, bodyPosVec, rotationDeg));
        }
        /// <summary>
        /// Appends to this bug a part of the type thisBug has at appInd, placed at appBodyRelPosVec
        /// from the last placement, so a placing call must come first.
        /// </summary>
        public void addApp(Bug thisBug,int appInd){
            int appOpt = thisBug.appendages[appInd].appOpt;
            appendages.Add(new Appendage(partsChars[appOpt], true, appBodyRelPosVec, defRot, yToHeightRatio, thisBug.appendages[appInd].fullGrownScale, 1, bodyPosVec, rotationDeg));
        
        }
        /// <summary>
        /// Shifts the part's Y by sizeIncr without random variation and overwrites its position;
        /// getAppPos updates yToHeightRatio and defRot on this bug, not on the part.
        /// </summary>
        public Bug modAppLocationJunk(float sizeIncr, Bug thisBug, int appInd, bool leftSide)
        {
            appBodyRelPosVec = getAppPos(thisBug.appendages[appInd].bodyRelPosVec.Y + sizeIncr, false);
            thisBug.appendages[appInd].bodyRelPosVec = appBodyRelPosVec;
            return thisBug;
        }
        /// <summary>
        /// Steps part appDataInd through orgBug's evolveOpts for that slot, with orgBug's own type
        /// standing before the first entry and after the last. With original A and options [B, C,
        /// D], +1 goes A→B, B→C and D→A, while -1 goes A→D and B→A. The part is then rebuilt and
        /// the totals refreshed.
        /// </summary>
        public void modAppType(int incrVal, Bug orgBug, int appDataInd)
        {
            int newAppOpt = appendages[appDataInd].appOpt;
            int arrayOpt = 0;
            // Both bugs need a part at appDataInd, because its evolveOpts and appOpt are read
            // before the check below.
            int endOfOptArrayInd = orgBug.appendages[appDataInd].evolveOpts.Count -1;
            
            if (appDataInd <= orgBug.appendages.Count-1)
            {
                //cycle through app options available from the part being modified
                if (appendages[appDataInd].appOpt == orgBug.appendages[appDataInd].appOpt)
                {
                    if (incrVal == 1)
                    {
                        appendages[appDataInd].appOpt = orgBug.appendages[appDataInd].evolveOpts[0];
                    }
                    else
                    {
                        appendages[appDataInd].appOpt = orgBug.appendages[appDataInd].evolveOpts[endOfOptArrayInd];
                    }
                }
                else
                {
                    // Otherwise it finds the current type in the list and moves one place in the
                    // direction of incrVal.
                    foreach (int opt in orgBug.appendages[appDataInd].evolveOpts)
                    {
                        if (opt == appendages[appDataInd].appOpt)
                        {
                            if (incrVal == 1)
                            {
                                if (arrayOpt == endOfOptArrayInd)
                                {
                                    newAppOpt = orgBug.appendages[appDataInd].appOpt;
                                }
                                else if (opt == orgBug.appendages[appDataInd].appOpt)
                                {
                                    newAppOpt = orgBug.appendages[appDataInd].evolveOpts[0];
                                }
                                else
                                {
                                    newAppOpt = orgBug.appendages[appDataInd].evolveOpts[arrayOpt + 1];
                                }
                            }
                            else if (incrVal == -1)
                            {
                                if (arrayOpt == 0)
                                {
                                    newAppOpt = orgBug.appendages[appDataInd].appOpt;
                                }
                                else if (opt == orgBug.appendages[appDataInd].appOpt)
                                {
                                    newAppOpt = orgBug.appendages[appDataInd].evolveOpts[endOfOptArrayInd];
                                }
                                else
                                {
                                    newAppOpt = orgBug.appendages[appDataInd].evolveOpts[arrayOpt - 1];
                                }
                            }
                        }
                        arrayOpt++;
                    }
                    // If the current type is not in the list, newAppOpt still holds it and the
                    // part keeps its type.
                    appendages[appDataInd].appOpt = newAppOpt;
                }
            }
            // Rebuilds the part from its new type, keeping its position, angle, scale and draw
            // level, and then recomputes the bug's totals.
            appendages[appDataInd].createOrMod(partsChars[appendages[appDataInd].appOpt], true, ref appendages[appDataInd].bodyRelPosVec, appendages[appDataInd].defRotDeg, appendages[appDataInd].yToHeightRatio, ref appendages[appDataInd].fullGrownScale, appendages[appDataInd].drawLevel,false);
            getBugSpecs();
        }

        /// <summary>
        /// Rebuilds app through createOrMod from its type, position, angle and stored
        /// fullGrownScale, then refreshes the bug's totals.
        /// </summary>
        public void modAppSize(float sizeIncr, Appendage app, bool leftSide)
        {
            app.createOrMod(partsChars[app.appOpt], leftSide, ref app.bodyRelPosVec, app.defRotDeg, app.yToHeightRatio, ref app.fullGrownScale, app.drawLevel,false);
            getBugSpecs();
        }
        public void modAppLocation(float sizeIncr, Appendage app, bool leftSide)
        {
            // Moves the part's Y by sizeIncr without variation; getAppPos also sets defRot and
            // yToHeightRatio, which are read below.
            appBodyRelPosVec = getAppPos(app.bodyRelPosVec.Y + sizeIncr, false);
            app.bodyRelPosVec = appBodyRelPosVec;
            
            bool rightSide = false;
            // The left side mirrors X and the default angle, and the right side keeps them.
            if (leftSide)
            {
                app.defRotDeg = -defRot;
                app.bodyRelPosVec.X = -app.bodyRelPosVec.X;
            }
            else
            {
                rightSide = true;
                app.defRotDeg = defRot;
            }
            app.yToHeightRatio = yToHeightRatio;
            // Totals are refreshed before the part is placed.
            getBugSpecs();
            bool applyInset;
            if (app.appType == (int)BugManager.partTypes.body)
            {
                applyInset = false;
            }
            else
            {
                applyInset = true;
            }
            // Places this one part, and its contact points, in world space the same way
            // updateAppDrawPos does.
            Vector2 updatedAppPos = updateAppPos(app.yToHeightRatio, Math.Sign(app.bodyRelPosVec.X), applyInset);
            app.rotPosVec = app.rotatePos(bodyPosVec, rotationDeg, updatedAppPos);
            Vector2[] contactRelPosVecs = app.updateContactPoint(updatedAppPos, true);
            app.contactCenter = new Vector2[contactRelPosVecs.Length];
            app.prevContactCenter = new Vector2[contactRelPosVecs.Length];
            for (int j = 0; j < contactRelPosVecs.Length; j++)
            {
                app.contactCenter[j] = app.rotatePos(bodyPosVec, rotationDeg, contactRelPosVecs[j]);
            }
            // The final rebuild passes the side flag, so the part is built for the side chosen
            // above.
            app.createOrMod(partsChars[app.appOpt], rightSide, ref app.bodyRelPosVec, app.defRotDeg, app.yToHeightRatio, ref app.fullGrownScale, app.drawLevel,false);
        }
        /// <summary>
        /// Growth has two regimes: while the body is under full size and food is above half of
        /// maxFood, every existing part grows and pays; otherwise only parts lagging behind the
        /// body catch up. Radii, eating rate, mass and inertia are then refreshed from the body.
        /// </summary>
        public void grow(int milliSecs)
        {
            int numAppend;
            numAppend = appendages.Count;
            // Needs appendages[0] and a nonzero maxFood.
            if (appendages[0].percGrown < 1 && food /maxFood> growthFoodFracReq)
            {
                for (int i = 0; i < numAppend; i++)
                {
                    if (appendages[i].exists)
                    {
                        float growthFoodCost;
                        float foodLeft;
                        // Each part's step costs the same amount, so more parts drain food faster.
                        growthFoodCost = maxFood * percFoodPerHealStep;
                        foodLeft = food - growthFoodCost;
                        // Any one of these lets the part grow: lagging the body, not yet fully
                        // grown, or food after the cost still above half.
                        if (appendages[i].percGrown < appendages[0].percGrown || appendages[i].percGrown < 1 || foodLeft / maxFood > growthFoodFracReq)
                        {
                            appendages[i].grow(milliSecs);
                            food = foodLeft;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < numAppend; i++)
                {
                    if (appendages[i].exists)
                    {

                        float growthFoodCost;
                        float foodLeft;
                        growthFoodCost = maxFood * percFoodPerHealStep;
                        foodLeft = food - growthFoodCost;
                        // A catch-up grows only parts below 95 percent of the body's growth and
                        // stops once paying would take food to a tenth of maxFood or below it.
                        if (appendages[i].percGrown < appendages[0].percGrown *0.95f && foodLeft / maxFood > appHealFoodFracReq)
                        {
                            appendages[i].grow(milliSecs);
                            food = foodLeft;
                        }

                    }
                }

            }
            // Half the body's drawn height and width at its current growth.
            heightRadius = appendages[0].textureHeight * 0.5f * appendages[0].imageScale * appendages[0].fullGrownScale.Y * appendages[0].percGrown;
            widthRadius = appendages[0].textureWidth * 0.5f * appendages[0].imageScale * appendages[0].fullGrownScale.X * appendages[0].percGrown;
            // Product of both diameters, both scale factors again and the growth fraction, so the
            // rate rises steeply as the body grows.
            eatMeatPerSec = heightRadius * 1.0f * appendages[0].fullGrownScale.Y * 2 * widthRadius * 1.0f * appendages[0].fullGrownScale.X * 2 * appendages[0].percGrown;

            // Mass and inertia follow the new growth, ready for this frame's updatePos.
            updateMassAndInertia();
        }
        /// <summary>
        /// Sums mass, approximates body inertia as a rectangle, lets each part update its
        /// growth-dependent figures, then re-sums mass and collects attack and defence statistics.
        /// </summary>
        public void updateMassAndInertia()
        {
            int numApp = appendages.Count;
            mass = 0;
            for (int i = 0; i < numApp; i++)
            {
                if (appendages[i].exists)
                {
                    mass = mass + appendages[i].mass;
                }
            }
            float bodyHeight = appendages[0].textureHeight * appendages[0].percGrown * appendages[0].fullGrownScale.Y;
            float bodyWidth = appendages[0].textureWidth * appendages[0].percGrown * appendages[0].fullGrownScale.X;
            // Rectangle formula: mass 5 with a 40 by 20 body gives 1/12 × 5 × (1600 + 400), which
            // is about 833; this uses the mass from before updateGrowthChars.
            rotInertia = 1 / 12f * mass * (bodyHeight * bodyHeight + bodyWidth * bodyWidth);
            // The total is summed again below from the masses updateGrowthChars has just set.
            mass = 0;
            maxAttack = 0;
            maxDefend = 0;
            maxAttackLength = 0;
            numDefend = 0;
            numAttack = 0;
            
            for (int i = 0; i < numApp; i++)
            {
                if (appendages[i].exists)
                {
                    // Must run before the mass and strength reads below, which depend on its
                    // results.
                    appendages[i].updateGrowthChars();

                    mass += appendages[i].mass;
                    // Each part's own inertia is added on top of the body rectangle figure.
                    rotInertia += appendages[i].rotInertia;
                    float strengthAmnt;

                    // numAttack counts each positive attack entry, so a part with two positive
                    // entries counts twice; maxAttackLength is the longest part with any positive
                    // entry.
                    foreach (float attStr in appendages[i].attackStrength)
                    {
                        strengthAmnt = attStr;
                        if (strengthAmnt > maxAttack)
                        {
                            maxAttack = strengthAmnt;
                        }
                        if (appendages[i].length > maxAttackLength && strengthAmnt > 0)
                        {
                            maxAttackLength = appendages[i].length;
                        }
                        if (strengthAmnt > 0)
                        {
                            numAttack += 1;
                        }
                    }
                    // numDefend counts parts, not strength.
                    if (appendages[i].defendStrength > 0)
                    {
                        numDefend += 1;
                    }
                    
                    if (appendages[i].defendStrength > maxDefend)
                    {
                        maxDefend = appendages[i].defendStrength;
                    }
                }
            }
        }

        public void removeAppendages()
        {
            // The count is captured first and index 0 is removed each time, which empties the
            // list.
            int numAppend = appendages.Count;
            for (int i = 0; i < numAppend; i++)
            {
                appendages.RemoveAt(0);
            }
        }
        /// <summary>
        /// Rewrites the existing slots with a preset for levels 1 to 9 and leaves other levels
        /// unchanged; either way it re-runs placement and totals, so Update must have run once so
        /// that lastGameTime is set.
        /// </summary>
        public void changeToLevelBug(int level)
        {
            // Presets with four extra types fill slots up to index 9, which createBug always
            // builds.
            if (level == 2)
            {
                specBug((int)BugManager.partOpts.seaSlaterBody, (int)BugManager.partOpts.carpHead, null, null, null, null);
            }
            else if (level == 1)
            {
                specBug((int)BugManager.partOpts.oregonHairCrab, (int)BugManager.partOpts.snapperHead, (int)BugManager.partOpts.stabbingSpike, (int)BugManager.partOpts.paddle, null, null);
            }
            else if (level == 3)
            {
                specBug((int)BugManager.partOpts.chineseMittenCrab, (int)BugManager.partOpts.frogHead, (int)BugManager.partOpts.frogLeg, (int)BugManager.partOpts.fin, null, null);
            }
            else if (level == 4)
            {
                specBug((int)BugManager.partOpts.seaSlaterBody, (int)BugManager.partOpts.frogHead, (int)BugManager.partOpts.turtleFlipper, (int)BugManager.partOpts.stabbingSpike, null, null);
            }
            else if (level == 5)
            {
                specBug((int)BugManager.partOpts.snappingTurtleBody, (int)BugManager.partOpts.boneJaw, (int)BugManager.partOpts.crayfishTail, (int)BugManager.partOpts.turtleFlipper, (int)BugManager.partOpts.stabbingSpike, null);
            }
            else if (level == 6)
            {
                specBug((int)BugManager.partOpts.spinyKingCrabBody, (int)BugManager.partOpts.boneJaw, (int)BugManager.partOpts.turtleFlipper, (int)BugManager.partOpts.armor, (int)BugManager.partOpts.armor, null);
            }
            else if (level == 7)
            {
                specBug((int)BugManager.partOpts.snappingTurtleBody, (int)BugManager.partOpts.snapperWTongue, (int)BugManager.partOpts.scorpionTailBigSpike, (int)BugManager.partOpts.frogLeg, (int)BugManager.partOpts.stabbingFin, (int)BugManager.partOpts.armor);
            }
            else if (level == 8)
            {
                specBug((int)BugManager.partOpts.kelpCrabBody, (int)BugManager.partOpts.boneJaw, (int)BugManager.partOpts.scorpionTailBigSpike, (int)BugManager.partOpts.turtleFlipper, (int)BugManager.partOpts.scorpionTailBigSpike, (int)BugManager.partOpts.scorpionTailBigSpike);
            }
            else if (level == 9)
            {
                specBug((int)BugManager.partOpts.spinyKingCrabBody, (int)BugManager.partOpts.snapperWTongue, (int)BugManager.partOpts.stabbingSpike, (int)BugManager.partOpts.stabbingSpike, (int)BugManager.partOpts.turtleFlipper, (int)BugManager.partOpts.stabbingSpike);
            }
            // specBug leaves the exists flags alone, so slots marked absent stay hidden even after
            // being retyped.
            updatePos(lastGameTime);
            getBugSpecs();
        }

        /// <summary>
        /// Writes the body type to slot 0 and the head to slot 1, then gives each non-null extra
        /// the next pair, built first with true and then false; a skipped extra leaves no gap, so
        /// level 2 changes slots 0 and 1 only, while level 5 fills slots 0 to 7.
        /// </summary>
        public void specBug(int body, int head, int? app1, int? app2, int? app3, int? app4)
        {
            int appInd = 0;
            appendages[appInd].appOpt = body;
            appendages[appInd].createOrMod(partsChars[appendages[appInd].appOpt], true, ref appendages[appInd].bodyRelPosVec, appendages[appInd].defRotDeg, appendages[appInd].yToHeightRatio, ref appendages[appInd].fullGrownScale, appendages[appInd].drawLevel, false);
            appInd++;
            appendages[appInd].appOpt = head;
            appendages[appInd].createOrMod(partsChars[appendages[appInd].appOpt], true, ref appendages[appInd].bodyRelPosVec, appendages[appInd].defRotDeg, appendages[appInd].yToHeightRatio, ref appendages[appInd].fullGrownScale, appendages[appInd].drawLevel, false);
            // The slots must already exist, since they are rebuilt in place rather than added.
            if (app1 != null)
            {
                appInd++;
                appendages[appInd].appOpt = (int)app1;
                appendages[appInd].createOrMod(partsChars[appendages[appInd].appOpt], true, ref appendages[appInd].bodyRelPosVec, appendages[appInd].defRotDeg, appendages[appInd].yToHeightRatio, ref appendages[appInd].fullGrownScale, appendages[appInd].drawLevel, false);
                appInd++;
                appendages[appInd].appOpt = (int)app1;
                appendages[appInd].createOrMod(partsChars[appendages[appInd].appOpt], false, ref appendages[appInd].bodyRelPosVec, appendages[appInd].defRotDeg, appendages[appInd].yToHeightRatio, ref appendages[appInd].fullGrownScale, appendages[appInd].drawLevel, false);
            }
            if (app2 != null)
            {
                appInd++;
                appendages[appInd].appOpt = (int)app2;
                appendages[appInd].createOrMod(partsChars[appendages[appInd].appOpt], true, ref appendages[appInd].bodyRelPosVec, appendages[appInd].defRotDeg, appendages[appInd].yToHeightRatio, ref appendages[appInd].fullGrownScale, appendages[appInd].drawLevel, false);
                appInd++;
                appendages[appInd].appOpt = (int)app2;
                appendages[appInd].createOrMod(partsChars[appendages[appInd].appOpt], false, ref appendages[appInd].bodyRelPosVec, appendages[appInd].defRotDeg, appendages[appInd].yToHeightRatio, ref appendages[appInd].fullGrownScale, appendages[appInd].drawLevel, false);
            }
            if (app3 != null)
            {
                appInd++;
                appendages[appInd].appOpt = (int)app3;
                appendages[appInd].createOrMod(partsChars[appendages[appInd].appOpt], true, ref appendages[appInd].bodyRelPosVec, appendages[appInd].defRotDeg, appendages[appInd].yToHeightRatio, ref appendages[appInd].fullGrownScale, appendages[appInd].drawLevel, false);
                appInd++;
                appendages[appInd].appOpt = (int)app3;
                appendages[appInd].createOrMod(partsChars[appendages[appInd].appOpt], false, ref appendages[appInd].bodyRelPosVec, appendages[appInd].defRotDeg, appendages[appInd].yToHeightRatio, ref appendages[appInd].fullGrownScale, appendages[appInd].drawLevel, false);
            }
            if (app4 != null)
            {
                appInd++;
                appendages[appInd].appOpt = (int)app4;
                appendages[appInd].createOrMod(partsChars[appendages[appInd].appOpt], true, ref appendages[appInd].bodyRelPosVec, appendages[appInd].defRotDeg, appendages[appInd].yToHeightRatio, ref appendages[appInd].fullGrownScale, appendages[appInd].drawLevel, false);
                appInd++;
                appendages[appInd].appOpt = (int)app4;
                appendages[appInd].createOrMod(partsChars[appendages[appInd].appOpt], false, ref appendages[appInd].bodyRelPosVec, appendages[appInd].defRotDeg, appendages[appInd].yToHeightRatio, ref appendages[appInd].fullGrownScale, appendages[appInd].drawLevel, false);
            }
        }

        /// <summary>
        /// Builds the part list once, while unInitalized is true: a fresh body, mouth and limb
        /// pairs when parentBug is null, otherwise a copy of the parent's slots. Mutation and
        /// variation are zeroed during the build unless modifyBug is true. With newGameComp true,
        /// parts are appended, so the list must start empty for the body to land at index 0.
        /// </summary>
        public void createBug(Bug parentBug, bool modifyBug, bool newGameComp, bool playInitBug)
        {
            isPlant = false;
            if (parentBug!=null){
            if (parentBug.appendages.Count > 0)
            {
                if (parentBug.isPlant)
                {
                    isPlant = true;
                }
            }
            }
            // The saved values are restored at the end, whether or not the build ran.
            int savMut = mutatePerc;
            int savVar = variationPerc;
            if (!modifyBug)
            {
                mutatePerc = 0;
                variationPerc = 0;
            }

            if (unInitalized)
            {
                if (parentBug == null)
                {
                    // A fresh creature starts at a random whole-number point inside the world
                    // bounds.
                    bodyPosVec.X = randNum.Next(0, worldSizeX);
                    bodyPosVec.Y = randNum.Next(0, worldSizeY);
                }
                else
                {
                    if (parentBug.isPlant)
                    {
                        // A plant's offspring lands 50 to 99 units from its parent on each axis,
                        // with the side of each axis chosen by a coin flip.
                        if (randNum.Next(100) < 50)
                        {
                            bodyPosVec.X = parentBug.bodyPosVec.X + randNum.Next(50, 100);
                        }
                        else
                        {
                            bodyPosVec.X = parentBug.bodyPosVec.X - randNum.Next(50, 100);
                        }
                        if (randNum.Next(100) < 50)
                        {
                            bodyPosVec.Y = parentBug.bodyPosVec.Y + randNum.Next(50, 100);
                        }
                        else
                        {
                            bodyPosVec.Y = parentBug.bodyPosVec.Y - randNum.Next(50, 100);
                        }
                    }
                    else
                    {
                        // An animal's offspring starts on its parent's spot with all motion and
                        // inputs reset.
                        isPlant = false;
                        bodyPosVec.X = parentBug.bodyPosVec.X;
                        bodyPosVec.Y = parentBug.bodyPosVec.Y;                       
                        rotationDeg = 0;
                        thrustCurrentY = 0;
                        thrustCurrentX = 0;
                        rotThrust = Vector2.Zero;
                        bodyVel = Vector2.Zero;
                        rotVelDegPerSec = 0;
                        exists = true;
                        alive = true;
                        forwardThrustLevel = 0;
                        rightTrqLevel = 0;
                        torqueCurrent = 0;
                    }
                    familyNum = parentBug.familyNum;
                }
                if (parentBug == null)
                {
                    // Clone settings are rolled fresh or inherited unchanged.
                    numClones = randNum.Next(0, maxNumClones);
                    cloneFoodFrac = (float)randNum.Next(minCloneFoodPerc, maxCloneFoodPerc) / 100;
                }
                else
                {
                    numClones = parentBug.numClones;
                    cloneFoodFrac = parentBug.cloneFoodFrac;
                }

                Texture2D[] thisTexArray = new Texture2D[1];

                Vector2 relPosVec;
                relPosVec = new Vector2();
                relPosVec.X = 0;
                relPosVec.Y = 0;
                if (parentBug == null)
                {

                    // Family 0 never becomes a fresh plant; the other families roll against
                    // percChancePlant out of 120.
                    if (randNum.Next(0, 120) < percChancePlant && familyNum > 0)
                    {

                        // Bands of 20 over 0 to 99 pick one of five plant bodies.
                        int randNumUp = randNum.Next(0, 100);
                        if (randNumUp < 20)
                        {
                            thisTexArray = addModAppendage(thisTexArray, partsChars, null, relPosVec, (int)(BugManager.partTypes.body), (int)BugManager.partOpts.Plant1, false, -1, true);
                        }
                        else if (randNumUp < 40)
                        {
                            thisTexArray = addModAppendage(thisTexArray, partsChars, null, relPosVec, (int)(BugManager.partTypes.body), (int)BugManager.partOpts.Algae1, false, -1, true);
                        }
                        else if (randNumUp < 60)
                        {
                            thisTexArray = addModAppendage(thisTexArray, partsChars, null, relPosVec, (int)(BugManager.partTypes.body), (int)BugManager.partOpts.strangePlant1, false, -1, true);
                        }
                        else if (randNumUp < 80)
                        {
                            thisTexArray = addModAppendage(thisTexArray, partsChars, null, relPosVec, (int)(BugManager.partTypes.body), (int)BugManager.partOpts.yellowPlant, false, -1, true);
                        }
                        else if (randNumUp < 100)
                        {
                            thisTexArray = addModAppendage(thisTexArray, partsChars, null, relPosVec, (int)(BugManager.partTypes.body), (int)BugManager.partOpts.bluePlant, false, -1, true);
                        }
                        else
                        {
                            thisTexArray = addModAppendage(thisTexArray, partsChars, null, relPosVec, (int)(BugManager.partTypes.body), (int)BugManager.partOpts.otherBluePlant, false, -1, true);
                        }
                        isPlant = true;
                    }
                    else
                    {
                        thisTexArray = addModAppendage(thisTexArray, partsChars, null, relPosVec, (int)(BugManager.partTypes.body), (int)BugManager.partOpts.waterbugBody, false, -1, true);
                    }
                    // maxFood is the body's full drawn width times height times both scale factors
                    // again, and food starts at that amount times the growth fraction.
                    yToHeightRatio = 0;
                    heightRadius = appendages[0].textureHeight * 0.5f * appendages[0].imageScale * appendages[0].fullGrownScale.Y * appendages[0].percGrown;
                    widthRadius = appendages[0].textureWidth * 0.5f * appendages[0].imageScale * appendages[0].fullGrownScale.X * appendages[0].percGrown;
                    maxFood = heightRadius * 1.0f * 2 * widthRadius * 1.0f * 2 * appendages[0].fullGrownScale.X * appendages[0].fullGrownScale.Y;
                    food = maxFood * appendages[0].percGrown;
                    bodyOrigVec.X = appendages[0].textureWidth / 2;
                    // The height is divided by the frame count, so the origin is the center of one
                    // animation frame.
                    bodyOrigVec.Y = appendages[0].textureHeight / (2 * appendages[0].numFrames);
                }
                else
                {
                    // The copied body is rebuilt from the parent's body and placed at the center.
                    thisTexArray = addModAppendage(thisTexArray, partsChars, parentBug.appendages[0], relPosVec, (int)(BugManager.partTypes.body), null, false, 0, newGameComp);
                    appendages[0].rotPosVec = bodyPosVec;
                    // A rebuilt body starts at 30 percent grown, like a new one, before limbs are placed on it.
                    appendages[0].percGrown = 0.3f;
                }
                // The mouth's placement below reads a height ratio of 1, the top of the body.
                yToHeightRatio = 1f;


                relPosVec.X = 0;
                // The mouth sits half the body's drawn height from the center, on the center line.
                relPosVec.Y = appendages[0].textureHeight * (appendages[0].percGrown * appendages[0].imageScale) * appendages[0].fullGrownScale.Y / 2;

                thisTexArray = new Texture2D[1];
                if (parentBug == null)
                {
                    thisTexArray[0] = texJaw[0, 0];
                    thisTexArray = addModAppendage(thisTexArray, partsChars, null, relPosVec, (int)(BugManager.partTypes.mouth), (int)BugManager.partOpts.simpleMouth, false, -1, newGameComp);
                }
                else
                {
                    // The mouth is copied from the parent's slot 1 and always shown, except on
                    // plants.
                    addModAppendage(thisTexArray, partsChars, parentBug.appendages[1], relPosVec, (int)(BugManager.partTypes.mouth), null, false, 1, newGameComp);
                    appendages[1].exists = true;
                }
                if (isPlant)
                {
                    appendages[1].exists = false;
                }
                // Plants leave numAppendages as it was; the debug modes give the player six.
                if (!isPlant)
                {
                    if ((debugLev == DebugLev.forcePaddels || debugLev == DebugLev.some) && familyNum == 0)
                    {
                        numAppendages = 6;
                    }
                    else
                    {
                        numAppendages = getOrModNumApps(parentBug);
                       
                    }
                }
                // Side parts are handled as mirrored pairs at i and i + 1. Slots beyond
                // numAppendages are still created but marked as not existing, which keeps indices
                // matching between parent and child.
                // Slots up to index 9 are always built, since the level presets fill four pairs.
                for (int i = 2; i < Math.Max(maxNumAppendages, 10); i = i + 2)
                {
                    // Slots from maxNumAppendages on are rebuilt from the parent's and never exist.
                    bool presetOnlySlot = i >= maxNumAppendages;
                    // Set when the parent has no entry at slot i, so that pair is rolled fresh
                    // instead of copied.
                    bool exceededParentBugApps = false;
                    if (parentBug != null)
                    {
                        if (i > parentBug.appendages.Count - 1)
                        {
                            exceededParentBugApps = true;
                        }
                    }
                    // A fresh pair is rolled when there is no parent, the parent lacks the slot,
                    // or a mutated count reaches past the parent's pairs; otherwise the parent's
                    // part at i is copied.
                    if (parentBug == null || exceededParentBugApps || (i > numAppendages && !presetOnlySlot))
                    {
                        // The first pair, slots 2 and 3, is always a flagellum when rolled fresh.
                        if (i == 2)
                        {
                            if (playInitBug)
                            {
                                yToHeightRatio = 0.5f;
                                relPosVec.Y = 0.01f;
                                // The play-start layout then has modAppLocation place each side
                                // from its stored Y plus 0.01, with no variation, so both flagella
                                // sit near the body's middle.
                                relPosVec.X = appendages[0].textureWidth * (appendages[0].percGrown * appendages[0].imageScale) * appendages[0].fullGrownScale.X;
                                thisTexArray = addModAppendage(thisTexArray, partsChars, null, relPosVec, null, (int)BugManager.partOpts.flagellum, true, -1, newGameComp);
                                modAppLocation(0.01f, appendages[i], false);
                                modAppLocation(0.01f, appendages[i + 1], true);
                            }
                            else
                            {
                                thisTexArray = addModAppendage(thisTexArray, partsChars, null, null, null, (int)BugManager.partOpts.flagellum, true, -1, newGameComp);
                            }
                            
                        }
                        else
                        {
                            // Later fresh pairs get a random type from initOtherAppOpts.
                            thisTexArray = addModAppendage(thisTexArray, partsChars, null, null, null, null, true, -1, newGameComp);
                        }
                    }
                    else
                    {
                        thisTexArray = addModAppendage(thisTexArray, partsChars, parentBug.appendages[i], null, null, null, true, i, newGameComp);
                    }
                    // A pair exists when it starts at or below numAppendages: with 6, the pairs at
                    // 2, 4 and 6 exist (slots 2 to 7) and the pair at 8 does not.
                    if (i > numAppendages || presetOnlySlot)
                    {
                        appendages[i].exists = false;
                        appendages[i + 1].exists = false;
                    }
                    else
                    {
                        appendages[i].exists = true;
                        appendages[i + 1].exists = true;
                    }
                }
                // Totals are summed first, then every part is placed in world space.
                getBugSpecs();
                updateAppDrawPos();
                unInitalized = false;
            }
            mutatePerc = savMut;
            variationPerc = savVar;
            // A child finally takes its parent's mutation chance, replacing the restored value.
            if (parentBug != null)
            {
                mutatePerc = parentBug.mutatePerc;
            }
        }
        /// <summary>
        /// Refreshes each existing part's thrust and sums drag, full-grown mass and forward and
        /// back thrust; if no part exists, appNetDragFullGrown and fullGrownMass keep their
        /// previous values.
        /// </summary>
        public void getBugSpecs()
        {
            int countApp = 0;
            maxTorque = 0;
            netForwardThrust = 0;
            netBackThrust = 0;
            int numApp = appendages.Count;
            for (int i = 0; i < numApp; i++)
            {
                if (appendages[i].exists)
                {
                    // The totals reset at the first existing part, so parts marked absent never
                    // count.
                    if (countApp == 0)
                    {
                        appNetDragFullGrown = 0;
                        fullGrownMass = 0;
                    }
                    appendages[i].updateThrust();
                    // Example: coefficient 1, scales 1, a 100 by 200 texture with 2 frames and
                    // unit image scales give 0.5 × 100 × 200 / 2 × 0.5 × 0.005, which is 12.5; Max
                    // guards against a frame count of 0.
                    appendages[i].dragFullGrown = appendages[i].nomDragCoef * appendages[i].fullGrownScale.X * appendages[i].fullGrownScale.Y * 0.5f * appendages[i].textureWidth * appendages[i].textureHeight / System.Math.Max(appendages[i].numFrames, 1) * 0.5f * appendages[i].part2ImageScalar * appendages[i].imageScale * nomDragScale;
                    appNetDragFullGrown += appendages[i].dragFullGrown;
                    if (countApp == 0)
                    {
                        // The first existing part's drag is kept apart, so calcRotationalDrag can
                        // subtract it.
                        bodyDragFullGrown = appNetDragFullGrown;
                    }
                    fullGrownMass += appendages[i].fullGrownMass;
                    // Only parts flagged as giving thrust in a direction add to that total.
                    if (appendages[i].providesThrustForward)
                    {
                        netForwardThrust += appendages[i].forwardThrustY;
                    }
                    if (appendages[i].providesThrustBack)
                    {
                        netBackThrust += appendages[i].backThrustY;
                    }

                    countApp += 1;
                }
            }
        }

        /// <summary>
        /// Chooses a type and position and adds or rebuilds one part, and with addSym also its
        /// mirror. A given inputAppOpt wins; otherwise a fresh part rolls a type and a copied part
        /// may mutate. Scales are random when fresh and inherited with variation when copied.
        /// addSym must not be null.
        /// </summary>
        private Texture2D[] addModAppendage(Texture2D[] thisTexArray, List<PartChars> partChars, Appendage orgApp, Vector2? relPos, int? appType, int? inputAppOpt, bool? addSym, int appInd, bool newGameComp)
        {
            int appOpt;

            if (inputAppOpt != null)
            {
                appOpt = (int)inputAppOpt;
            }
            else if (orgApp == null)
            {
                int numOtherOpts;
                int randomApp;
                // Random.Next excludes its upper bound, so with four entries the roll below picks
                // index 0 to 2.
                numOtherOpts = initOtherAppOpts.Count;
                //initialize a new appendage
                randomApp = randNum.Next(0, numOtherOpts - 1);
                // The debug modes force paddles on the player's fresh parts.
                if (familyNum == 0 && (debugLev == DebugLev.forcePaddels || debugLev == DebugLev.some))
                {
                    appOpt = initOtherAppOpts[1];
                }
                else
                {
                    appOpt = initOtherAppOpts[randomApp];
                }
            }
            else
            {
                //modify an appendage
                int mutatePosition;
                // A roll below mutatePerc swaps in one of the parent part's evolveOpts, using the
                // same exclusive upper bound; otherwise the parent's type is kept.
                mutatePosition = randNum.Next(0, 100);
                if (mutatePosition < mutatePerc)
                {
                    int newEvolveInd;
                    newEvolveInd = randNum.Next(0, orgApp.evolveOpts.Count - 1);

                    appOpt = orgApp.evolveOpts[newEvolveInd];
                }
                else
                {
                    appOpt = orgApp.appOpt;
                }
            }
            // An explicit position skips getAppPos, so the current defRot and yToHeightRatio
            // fields are used as they stand.
            if (relPos != null)
            {
                appBodyRelPosVec.X = relPos.Value.X;
                appBodyRelPosVec.Y = relPos.Value.Y;
            }
            else if (orgApp == null)
            {
                // A fresh part gets a random Y across the body height, and a copied one gets its
                // parent's Y with variation.
                appBodyRelPosVec = getAppPos(0, true);
            }
            else
            {
                appBodyRelPosVec = getAppPos(orgApp.bodyRelPosVec.Y, true);
            }

            Vector2 appSc;
            appSc = new Vector2();
            float appDrawLevel;
            float randVariationPerc;
            float newAppSc;
            // The body is drawn at level 0.9 and other parts at 0.01.
            if (appType == (int)BugManager.partTypes.body)
            {
                appDrawLevel = 0.9f;
            }
            else
            {
                appDrawLevel = 0.01f;
            }
            if (orgApp == null)
            {
                // Fresh scale per axis lies from 0.60 to 0.89.
                appSc.X = (float)randNum.Next(minAppendPercScale, maxAppendPercStartScale) / 100;
                appSc.Y = (float)randNum.Next(minAppendPercScale, maxAppendPercStartScale) / 100;
            }
            else
            {
                // A copied scale shifts by up to variationPerc percent and is clamped to 0.60 to
                // 0.90; a parent scale of 0.85 with a roll of +20 gives 1.05, clamped to 0.90.
                randVariationPerc = randNum.Next(-variationPerc, variationPerc);
                newAppSc = orgApp.fullGrownScale.X + randVariationPerc / 100;
                appSc.X = Math.Min(Math.Max(newAppSc, (minAppendPercScale / 100f)), (maxAppendPercStartScale / 100f));

                randVariationPerc = randNum.Next(-variationPerc, variationPerc);
                newAppSc = orgApp.fullGrownScale.Y + randVariationPerc / 100;
                appSc.Y = Math.Min(Math.Max(newAppSc, (minAppendPercScale / 100f)), (maxAppendPercStartScale / 100f));
            }

            thisTexArray = new Texture2D[1];
            // New parts are appended when fresh or when building a new component; otherwise slot
            // appInd is rebuilt in place.
            if (orgApp == null || newGameComp)
            {
                appendages.Add(new Appendage(partsChars[appOpt], true, appBodyRelPosVec, defRot, yToHeightRatio, appSc, appDrawLevel, bodyPosVec, rotationDeg));
            }
            else
            {
                appendages[appInd].createOrMod(partsChars[appOpt], true, ref appBodyRelPosVec, defRot, yToHeightRatio, ref appSc, appDrawLevel, false);
            }
            if ((bool)addSym)
            {
                // The mirror negates X and defRot, and defRot stays negated afterwards.
                appBodyRelPosVec.X = -appBodyRelPosVec.X;
                defRot = -defRot;
                thisTexArray = new Texture2D[1];

                if (orgApp == null || newGameComp)
                {
                    appendages.Add(new Appendage(partsChars[appOpt], false, appBodyRelPosVec, defRot, yToHeightRatio, appSc, appDrawLevel, bodyPosVec, rotationDeg));
                }
                else
                {
                    appendages[appInd + 1].createOrMod(partsChars[appOpt], true, ref appBodyRelPosVec, defRot, yToHeightRatio, ref appSc, appDrawLevel, false);
                }
            }
            
            return thisTexArray;
        }
        /// <summary>
        /// Fresh creatures get 4 to maxNumAppendages − 1 parts. On mutation, the parent's count
        /// shifts by a roll of Next(-2, 5), which is -2 to 4, and is clamped between 4 and
        /// maxNumAppendages.
        /// </summary>
        private int getOrModNumApps(Bug orgBug)
        {
            int numApp;
            if (orgBug == null)
            {
                numApp = randNum.Next(4, maxNumAppendages);

            }
            else
            {
                int mutatePosition;
                int appModRan;

                mutatePosition = randNum.Next(0, 100);
                if (mutatePosition < mutatePerc)
                {
                    appModRan = randNum.Next(-maxAppRemovedDuringMutate, maxAppAddedDuringMutate);
                    numApp = Math.Min(Math.Max(orgBug.appendages.Count + appModRan, 4), maxNumAppendages);
                }
                else
                {
                    // The count includes the body, the mouth and slots marked absent, so a parent
                    // built with ten slots passes on 10.
                    numApp = orgBug.appendages.Count;
                }
            }
            
            return numApp;
        }
        /// <summary>
        /// Refreshes the thrust and torque potentials, clears this frame's values, then picks one
        /// movement branch for animation before setting thrust and torque; a dead bug returns
        /// early, so any collision push stays queued.
        /// </summary>
        public void updateThrustTorqueNFrame(GameTime gameTime)
        {
            int numApp;
            
            updateThrustNTorque();
            thrustCurrentX = 0;
            thrustCurrentY = 0;
            torqueCurrent = 0;
            numApp = appendages.Count;
            if (!alive)
            {
                curThrustDir = (int)(moveOptions.None);
                return;
            }
            // Forward and backward take precedence over turning for animation, but torque is still
            // set below.
            if (forwardThrustLevel > 0)
            {
                for (int i = 0; i < numApp; i++)
                {
                    if (appendages[i].exists)
                    {
                        if (appendages[i].helpsMove)
                        {
                            // Parts restart at frame 1 when forward motion begins, and only parts
                            // with forward thrust animate.
                            if (prevMoveOpt != (int)moveOptions.Up)
                            {
                                appendages[i].frameInd = 1;
                            }
                            if (appendages[i].forwardThrustY != 0)
                            {
                                appendages[i].updateFrame(gameTime.ElapsedGameTime, 1);
                            }
                        }
                    }                    
                }
                prevMoveOpt = (int)moveOptions.Up;
            }
            else if (forwardThrustLevel < 0)
            {
                for (int i = 0; i < numApp; i++)
                {
                    if (appendages[i].exists)
                    {
                        if (appendages[i].helpsMove)
                            appendages[i].updateFrame(gameTime.ElapsedGameTime, -1);
                    }                    
                }
                prevMoveOpt = (int)moveOptions.Down;
            }
            else if (rightTrqLevel < 0)
            {
                // This value is replaced below by rightTrqLevel times leftTorquePotential.
                torqueCurrent = -leftTorquePotential;
                for (int i = 0; i < numApp; i++)
                {
                    if (appendages[i].exists)
                    {
                        if (appendages[i].providesTrqLeft)
                        {
                            // Parts on the negative-X side run their frames backward when turning
                            // left and forward when turning right, and the other side does the
                            // opposite.
                            if (appendages[i].bodyRelPosVec.X < 0)
                            {
                                appendages[i].updateFrame(gameTime.ElapsedGameTime, -1);
                            }
                            else
                            {
                                appendages[i].updateFrame(gameTime.ElapsedGameTime, 1);
                            }
                        }
                    }
                    
                }
                prevMoveOpt = (int)moveOptions.Left;
            }
            else if (rightTrqLevel > 0)
            {
                torqueCurrent = rightTorquePotential;
                for (int i = 0; i < numApp; i++)
                {
                    if (appendages[i].exists)
                    {
                        if (appendages[i].providesTrqRight)
                        {
                            if (appendages[i].bodyRelPosVec.X < 0)
                            {
                                appendages[i].updateFrame(gameTime.ElapsedGameTime, 1);
                            }
                            else
                            {
                                appendages[i].updateFrame(gameTime.ElapsedGameTime, -1);
                            }
                        }
                    }
                    
                }
                prevMoveOpt = (int)moveOptions.Right;
            }
            // Forward is negative Y in the body frame, so forward thrust points to -Y and backward
            // thrust to +Y; X thrust is made positive either way.
            if (forwardThrustLevel > 0)
            {
                thrustCurrentX = Math.Abs(thrustPotentialX);
                thrustCurrentY = -Math.Abs(thrustPotentialY);
            }
            else if (forwardThrustLevel < 0)
            {
                thrustCurrentX = Math.Abs(thrustPotentialX);
                thrustCurrentY = Math.Abs(thrustPotentialY);
            }
            // Collision pushes are added once and then cleared.
            thrustCurrentX = thrustCurrentX + collisionThrust.X;
            thrustCurrentY = thrustCurrentY + collisionThrust.Y;
            collisionThrust = Vector2.Zero;

            if (rightTrqLevel > 0)
            {
                torqueCurrent = rightTrqLevel * rightTorquePotential;
            }
            else if (rightTrqLevel < 0)
            {
                // Example: rightTrqLevel -0.5 with leftTorquePotential 200 gives -100.
                torqueCurrent = rightTrqLevel * leftTorquePotential;
            }
            torqueCurrent = torqueCurrent + collisionTorque;
            collisionTorque = 0;
        }
        
        /// <summary>
        /// Sums thrust and torque potentials over existing parts; forward thrust is negated and
        /// scaled by forwardThrustLevel, while at level 0 or below the unscaled back thrust is
        /// summed.
        /// </summary>
        public void updateThrustNTorque()
        {
            int numApp;
            numApp = appendages.Count;
            thrustPotentialY = 0;
            thrustPotentialX = 0;
            rightTorquePotential = 0;
            leftTorquePotential = 0;
            for (int i = 0; i < numApp; i++)
            {
                if (appendages[i].exists)
                {
                    if (forwardThrustLevel > 0)
                    {
                        thrustPotentialY = -appendages[i].forwardThrustY * forwardThrustLevel + thrustPotentialY;
                        thrustPotentialX = -appendages[i].forwardThrustX * forwardThrustLevel + thrustPotentialX;
                    }
                    else
                    {
                        thrustPotentialY = appendages[i].backThrustY + thrustPotentialY;
                        thrustPotentialX = appendages[i].backThrustX + thrustPotentialX;
                    }
                    rightTorquePotential = appendages[i].rightTorque + rightTorquePotential;
                    leftTorquePotential = appendages[i].leftTorque + leftTorquePotential;
                }
            }
        }

        /// <summary>
        /// Places a point on the body ellipse edge at the right side, with half-axes from the
        /// body's drawn height and width. It also sets yToHeightRatio and defRot for the next
        /// appendage built.
        /// </summary>
        public Vector2 getAppPos(float inputPosY, bool varyRandomly)
        {
            Vector2 appPos;
            appPos = new Vector2();
            float radius;

            radius = appendages[0].textureHeight * (appendages[0].percGrown * appendages[0].imageScale) * appendages[0].fullGrownScale.Y / 2;
            float radiusWidth;
            radiusWidth = appendages[0].textureWidth * (appendages[0].percGrown * appendages[0].imageScale) * appendages[0].fullGrownScale.X / 2;

            float minPos;
            float maxPos;
            float randPercVariation;
            // Input 0 with variation picks a whole-number Y from -radius up to, but not including,
            // the floor of radius.
            if (inputPosY == 0 && varyRandomly)
            {
                minPos = -radius;
                maxPos = radius;
                appPos.Y = randNum.Next((int)Math.Ceiling(minPos), (int)Math.Floor(maxPos));
            }
            else
            {
                if (varyRandomly)
                {
                    randPercVariation = randNum.Next(-variationPerc, variationPerc);
                }
                else
                {
                    randPercVariation = 0;
                }
                // Otherwise the input is scaled by up to plus or minus variationPerc percent and
                // clamped to plus or minus radius.
                appPos.Y = Math.Max(Math.Min(inputPosY * (1 + randPercVariation / 100), radius), -radius);
            }

            // Ellipse edge: radius 20, radiusWidth 10 and Y 12 give X = 10 × √(1 − 144/400), which
            // is 8.
            appPos.X = (float)Math.Sqrt((Math.Pow(radiusWidth, 2) * (1 - Math.Pow(appPos.Y, 2) / Math.Pow(radius, 2))));

            yToHeightRatio = appPos.Y / radius;
            double maxtanVal;
            // The denominator equals the absolute value of Y, so this is atan((radius /
            // radiusWidth) × X / |Y|); in the example, atan(16 / 12), about 53.13 degrees.
            maxtanVal = Math.Atan(((radius * appPos.X) / radiusWidth)/(Math.Pow(Math.Pow(radius,2) - Math.Pow(radius/radiusWidth,2)*Math.Pow(appPos.X,2),0.5)));

            if (appPos.Y == 0)
            {
                // At Y 0 the part points straight out at 90; in the example, Y above 0 gives 53.13
                // and Y below 0 gives 126.87.
                defRot = 90;

            }
            else if (appPos.Y > 0)
            {

                defRot = 90 - (MathHelper.ToDegrees((float)(-maxtanVal)) + 90);
            }
            else
            {

                defRot = 90 - (MathHelper.ToDegrees((float)maxtanVal) - 90);
            }

            return appPos;
        }
        /// <summary>
        /// Turns a stored height ratio and side sign back into a body-relative point on the current
        /// ellipse, so parts follow the body as it grows. Y is negated: a ratio of 0.6 on a body of
        /// height radius 20 and width radius 10 gives Y -12 and X ±8.
        /// </summary>
        public Vector2 updateAppPos(float yToHeightRatio, float xSign, bool applyInsetPerc)
        {
            Vector2 appPos;
            appPos = new Vector2();
            
            float bodyHeightRadius = appendages[0].textureHeight * (appendages[0].percGrown * appendages[0].imageScale) * appendages[0].fullGrownScale.Y / 2;
            float bodyWidthRadius = appendages[0].textureWidth * (appendages[0].percGrown * appendages[0].imageScale) * appendages[0].fullGrownScale.X / 2;
            float insetPerc;
            if (applyInsetPerc)
            {
                // Inset shrinks both coordinates toward the center; the body always uses 1.
                insetPerc = appInsetPerc;
            }
            else
            {
                insetPerc = 1;
            }
            appPos.Y = -yToHeightRatio * bodyHeightRadius* insetPerc;

            // A side sign of 0 gives X 0, keeping center-line parts such as the mouth centered.
            appPos.X = xSign * (float)(Math.Sqrt(
                    bodyWidthRadius * bodyWidthRadius *
                    (1 - appPos.Y * appPos.Y / (bodyHeightRadius * bodyHeightRadius)))) * insetPerc;
            
            return appPos;
        }
    }
}
