/*
 * Runs a population of Bug game components and the screen furniture around them: fonts, sounds,
 * textures, the minimap and feedback for the player's death. The constructor stores world and
 * viewport sizes and population limits. Initialize then builds the starting Bug list, one
 * familyStats per slot and resolution-dependent border gaps, and its closing base.Initialize call
 * triggers LoadContent, which loads assets and runs one define call per part texture. Each Update,
 * unless the game is waiting on askPlayerIfWantsNewBug, centres the view on bugs[0] (treated as
 * the player) and lays out the minimap on the first pass. It also holds back interaction for a
 * startup period, detects the player's death once, and then runs a fixed sequence of per-frame
 * steps ending with a count of animals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EvolutionFightingForSurvival
{
    public partial class BugManager : DrawableGameComponent
    {
        /// <summary>
        /// Initialize adds initNumBugs entries with indices 0 to n-1. Update treats index 0 as the
        /// player, reading its position for the camera and its alive flag for the death check.
        /// </summary>
        public List<Bug> bugs = new List<Bug>(30);        // This is a public field (C# terminology), also called a member variable or instance variable.

        #region Fields

        /// <summary>
        /// These three values are passed unchanged to every Bug constructed in Initialize.
        /// </summary>
        public int mutationProb;
        public int plantProb;
        public int maxNumAppendages;
        private bool debugMode;
        private bool invincible;
        /// <summary>
        /// Both are set from the same constructor argument. Initialize registers bugs[0] to
        /// bugs[maxNumBugs - 1] as game components, so the list must hold at least maxNumBugs
        /// entries by then.
        /// </summary>
        public int initNumBugs;                        // This is a public field (C# terminology), also called a member variable or instance variable.
        public int maxNumBugs;                         // This is a public field (C# terminology), also called a member variable or instance variable.
        /// <summary>
        /// Capped at 10 in the constructor: 30 slots give 10, while 6 slots give 6.
        /// </summary>
        private int numCollisUpdatesPerCyc;

        private Vector2 shadowOffset;
        private float secsSinceReproduce;
        private float secs2ReproduceIndIncr = 0.1f;
        private int reproduceInd;

        private int playerStartBugs;
        private int otherNumStartBugs;
        private int cumNewFamBugs;
        private int newFamPlantInd;

        private float interactionRadius = 400f;
        private float occUpdateElapseSecs;
        private float occUpdateSecs = 1.0f;

        private float plantFoodPerMilSec = 0.05f;
        private float growthSecs;
        private float plantGrowPeriodSec = 0.5f;

        private Random randNum;
        private int bugCount;
        private int livingBugCount;
        private int babyBugInd;

        private float nextLevTextFade;

        private float vibrationSecs = 1.0f;

        private float soundScaler = 0.2f;
        private int maxDist4Sound = 4 * 200;
        private Vector2 crashPt;
        private Vector2 crashVel;
        private SpriteBatch spriteBatch;
        private Vector2 viewportSize;
        private Vector2 worldSize;
        /// <summary>
        /// The world position of the top-left corner of a view centred on bugs[0], recomputed every
        /// unpaused Update.
        /// </summary>
        public Vector2 posAdj;
        /// <summary>
        /// A copy of bugs[0]'s body position, taken each Update after a NaN X has been reset to
        /// zero.
        /// </summary>
        public Vector2 playerOnePos;

        private int maxKills;
        private int leadKillsFamId;
        private SpriteFont spriteFont;
        private SpriteFont spriteFontBig;
        private int numSpecies;
        private int numOtherAnimals;
        private bool keyStillDown;
        private float heldSecsForPress = 0.5f;
        private float heldSecsPerIncr = 0.1f;

        private float fontScale480 = 1.0f;
        private float fontScale720 = 1.0f;
        private float fontScale1080 = 0.8f;
        private int lastGoodInd;

        /// <summary>
        /// Picked once in Initialize from the display height: fontScale1080 at 1080, fontScale720
        /// at 720, and fontScale480 for any other height.
        /// </summary>
        private float resFontScale;
        private StringBuilder levelString;
        private StringBuilder helpString;

        private Texture2D eggTexture;
        private Texture2D wholeEggTexture;
        private Texture2D frameTexture;
        private Texture2D frameTextureBacking;
        private Texture2D dot;
        private Texture2D miniMapBackground;
        private Texture2D interactionBoundry;
        private Texture2D tempStartBackground;
        private Rectangle miniMapRectangle;
        private Rectangle miniMapBackgroundRectangle;
        private Texture2D curvedArrow;
        private Texture2D straightArrow;
        private Texture2D idBar;
        private Texture2D textFrameTexture;
        private Texture2D textFrameSmallTexture;
        private Texture2D arrowFill;
        private Texture2D arrowTexture;
        private Texture2D plusKeyTexture;
        private Texture2D minusKeyTexture;
        private Texture2D textFogTexture;
        private Texture2D curvedArrowTexture;
        private Texture2D treeAttack;
        private Texture2D treeBodies;
        private Texture2D treeHeads;
        private Texture2D treeMotive;

        private float frameTextureScale = 1.0f;
        private float miniMapBackScale = 1.5f;
        private Vector2 miniMapScale;
        private float miniMapViewportFrac = 0.1f;
        private Vector2 miniMapBugPosVec;
        private Vector2 miniMapMidPtVec;
        /// <summary>
        /// Screen-edge margins in pixels. Initialize derives them from the viewport size, and the
        /// first Update reuses them to place the minimap. A value of zero means they have not been
        /// computed yet.
        /// </summary>
        private int boarderXGap;
        private int boarderYGap;
        private int updateInd;
        private int collisUpdateInd;
        private int lastCollisUpdateInd;
        private Rectangle tempStartBackRec;
        private int lastBugInd;
        private int thisBugInd;
        private int growBugInd;
        private bool intelDesign = true;
        private bool firstStep = true;
        /// <summary>
        /// Initialize fills this with one familyStats per slot, constructed with indices 0 to
        /// maxNumBugs - 1.
        /// </summary>
        private List<familyStats> famStats = new List<familyStats>(300);
        public bool noBackgroundYet = true;

        private SoundEffect failSound;
        private SoundEffect eggShellSound;
        private SoundEffect deathSound;
        private SoundEffect clickSound;
        private SoundEffect introSound;
        private SoundEffectInstance introSoundInstance;
        private SoundEffect otherClickSound;
        private SoundEffect winSound;
        private SoundEffect lossSound;
        public bool introPlaying;
        private bool playDeathSound;

        private bool intelDesignOn = true;

        private int prevLev = 1;

        private float keyArrowScale = 0.4f;

        private string exclimationPt = "!";

        public bool askPlayerIfWantsNewBug;
        private bool prevAskPlayerIfWantsNewBug;
        public int newBugInd;
        /// <summary>
        /// Starts true so that the first frame in which bugs[0] is dead plays the death sound and
        /// starts vibration. It is then cleared, so this happens only once.
        /// </summary>
        private bool playerWasAlive = true;
        private int appDataInd = 1;
        private int appDataIndSym = -1;

        private bool lastAppIndChgButtonDown;
        private bool widerButtonDown;
        private bool thinnerButttonDown;
        private bool longerButtonDown;
        private bool shorterButtonDown;
        private bool moveUpButtonDown;
        private bool moveDownButtonDown;
        private bool upModOptButtonDown;
        private bool downModOptButtonDown;
        private bool rightModOptButtonDown;
        private bool leftModOptButtonDown;
        private Color textColor;
        private Color selectColor = Color.Blue;
        private Color textDefColor = Color.Black;
        private float sizeIncr;
        private int addDeleteVal;
        /// <summary>
        /// Milliseconds added up since start. Once the total passes maxInvMilSec, Update stops
        /// adding to it and calls interact every frame instead.
        /// </summary>
        public double cumInvMilSecs;
        private PlayerIndex playerInd;
        private bool firstTimeStep = true;
        private Vector2 vpAdj;
        public readonly string HighScoresFilename = "highscores.lst";
        public bool winRecorded;
        private int bestTimePlace = 10;
        private float winScoreFontScale = 1f;
        private float winScoreInc = 1.01f;
        private float creditChangeSec = 4f;
        private Vector2 zeroVector = Vector2.Zero;
        public bool allowIDOnOff = true;
        private float winSecs;
        /// <summary>
        /// The startup delay, in milliseconds, before interact is called. At about 16 ms per frame,
        /// the default 3000 lasts roughly 188 frames.
        /// </summary>
        public int maxInvMilSec = 3000;
        private int score;
        private int currentLevel;
        /// <summary>
        /// The percentage of maxNumBugs used on the first Update for otherNumStartBugs and
        /// playerStartBugs. With 30 slots, 30 * 20 / 100 gives 6.
        /// </summary>
        private float percNewBugsPerNewFam = 20f;
        private int playerStartBugDecPerLev = 1;
        private int otherStartBugIncPerLev = 1;
        private bool gameOver;
        private float creditSecs;
        private float selectTextDrawPosX;
        private bool vibrationOn;
        private float vibrationElapseSec;
        private bool growing = true;
        /// <summary>
        /// Handed by reference to every Bug built in Initialize, so all bugs and this manager see
        /// the same list object.
        /// </summary>
        public List<PartChars> partsChars = new List<PartChars>(50);
        private int level = 1;
        private float buttonHeldSecs;
        private bool rightModButtonPressed;
        private bool leftModButtonPressed;
        private bool upModButtonPressed;
        private bool downModButtonPressed;
        private bool buttonHeldTrig;
        private Bug thatBug;
        private Bug orgBug;
        private Vector2 labelDrawPos;
        private Vector2 arrowScale;
        private Vector2 rightArrowPos;
        private Vector2 relPos;
        private int lastPossesedInd = 1;

        #endregion

        #region Initialization

        /// <summary>
        /// A capacity of 33 is only the starting size. LoadContent adds 42 textures at indices 0 to
        /// 41, and the list grows to fit.
        /// </summary>
        private List<Texture2D> textureList = new List<Texture2D>(33);
        private int apptype;
        private Vector2 appRotPos;
        private Vector2 appCheckPos;
        private float foodAdd;
        private int thatContInd;
        private int thisFam;
        private int thatFam;
        private float originDist;
        private float contactDist;
        private Vector2 yNormVec;
        private Vector2 xNormVec;
        private float collisionOverlapDist;
        private Vector2 collisionDirVec;
        private Vector2 body2AttackerAppVec;
        private float collisionForce;
        private Vector2 thisContactCenter;
        private Vector2 thatContactCenter;
        private bool isPlant;
        private bool defends;
        private bool moves;
        private bool attacks;
        private bool eats;
        public string partName;
        private Texture2D rightSeq;
        private Texture2D leftSeq;
        private int textureHeight;
        private int textureWidth;
        private int numFrames;
        private Vector2[] attackPosPerc;
        private List<Vector2[]> attackPosList;
        private float[] attackRadiusPerc;
        private int[] attackStrength;
        private int maxHealth;
        private List<int> evolveOpts;
        private float nomMassPerPix;
        private float part2ImageScalar;
        private float imageScale;
        private float thrustCoef;
        private float thrustDeg;
        private float thrustRevCoef;
        private float eatMeatRateCoef;
        private float framesPerSec;
        private float nomDragCoef;
        private float activatedDragCoef;
        private bool symetrical;
        public SoundEffect soundEffect;
        public SoundEffect destroySoundEffect;
        private int soundStartFrameInd;
        private Texture2D thisAppTexture;
        private bool bWasPressed;
        private bool idOffKeyPressed;
        private bool idOffKeyReleased;
        private float helpStringWidth;
        private Vector2 textDrawPos;
        private string textString;
        private bool newBugInit;
        private Vector2 leftThumbVec;
        private Vector2 rightThumbVec;
        private ModAction modAction;
        private IAsyncResult result;
        private userPartModOption modOption = userPartModOption.length;
        private int numOfModOptions = 5;

        #endregion

        #region Constructors

        /// <summary>
        /// initNumBugs and maxNumBugs both come from inMaxNumBugs, so Initialize creates exactly as
        /// many bugs as it later registers as components.
        /// </summary>
        public BugManager(Game game, Vector2 inputWorldSize, Vector2 inViewportSize, int inMaxNumBugs, int inPlantProb, int inMutationProb, int inMaxNumAppendages)
            : base(game)
        {
            worldSize = inputWorldSize;
            viewportSize = inViewportSize;
            initNumBugs = inMaxNumBugs;
            maxNumBugs = inMaxNumBugs;
            plantProb = inPlantProb;
            mutationProb = inMutationProb;
            maxNumAppendages = inMaxNumAppendages;
            // Limits per-cycle collision updates to at most 10, or fewer when the population
            // itself is smaller.
            numCollisUpdatesPerCyc = Math.Min(10, maxNumBugs);
        }

        public void setPlayerInd(PlayerIndex playerIndInput)
        {
            // Stored for the GamePad.SetVibration call in Update. Until this is called, the field
            // holds the enum default, PlayerIndex.One.
            playerInd = playerIndInput;
        }

        #endregion

        /// <summary>
        /// Sets up the starting population and resolution-dependent layout, then calls
        /// base.Initialize, which in DrawableGameComponent is what calls LoadContent. Everything
        /// here therefore runs before any asset is loaded.
        /// </summary>
        public override void Initialize()
        {
            shadowOffset.X = -2;
            shadowOffset.Y = 2.0f;

            bugCount = initNumBugs;
            livingBugCount = bugCount;

            levelString = new StringBuilder("Level: 1", 20);
            helpString = new StringBuilder("B: Possess other family member     Design: On (X:Off)", 100);

            #region Setting font size based on resolution

            // The zero check makes the resolution block run only once. A repeated Initialize keeps
            // the margins and font scale chosen the first time.
            if (boarderXGap == 0)
            {
                // Setting font size and border gap for the different resolutions

                if (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height == 1080)
                { //1920 x 1080
                    resFontScale = fontScale1080;

                    // The branch is chosen by the display mode height, but the gaps come from
                    // viewportSize. For example, a 1920 wide viewport gives a 96 pixel X gap at 5
                    // percent, while a 1280 wide one gives 128 at 10 percent.
                    boarderXGap = Convert.ToInt32(viewportSize.X * 0.05f);
                    boarderYGap = Convert.ToInt32(viewportSize.Y * 0.05f);
                }
                else if (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height == 720)
                { //1280 x 720
                    resFontScale = fontScale720;

                    boarderXGap = Convert.ToInt32(viewportSize.X * 0.1f);
                    boarderYGap = Convert.ToInt32(viewportSize.Y * 0.1f);
                }
                else
                { //800 x 480
                    resFontScale = fontScale480;

                    boarderXGap = Convert.ToInt32(viewportSize.X * 0.1f);
                    boarderYGap = Convert.ToInt32(viewportSize.Y * 0.1f);
                }
            }

            #endregion

            // One Random is shared by every Bug. Separate Random instances created in quick
            // succession can share a time-based seed and produce identical sequences.
            randNum = new Random();

            for (int i = 0; i < initNumBugs; i++)
            {
                // Each Bug receives its slot index, the shared Random and a reference to
                // partsChars. This happens before LoadContent has run, because base.Initialize at
                // the end of this method is what triggers it.
                bugs.Add(new Bug(this.Game, worldSize, randNum, i, intelDesign, mutationProb, plantProb, maxNumAppendages, partsChars));

            }

            for (int i = 0; i < maxNumBugs; i++)
            {
                famStats.Add(new familyStats(i));
            }

            // This loop indexes bugs up to maxNumBugs - 1, not initNumBugs - 1. It relies on the
            // two counts being equal as the constructor leaves them, or an index would fall
            // outside the list.
            for (int i = 0; i < maxNumBugs; i++)
            {
                Game.Components.Add(bugs[i]);
            }

            // Resets the win-tracking values so a fresh Initialize starts with no recorded win and
            // a zero win timer.
            bestTimePlace = 10;
            winRecorded = false;
            winSecs = 0;

            // A rectangle covering the whole viewport from the top-left corner, sized in whole
            // pixels.
            tempStartBackRec.X = 0;
            tempStartBackRec.Y = 0;
            tempStartBackRec.Width = Convert.ToInt32(viewportSize.X);
            tempStartBackRec.Height = Convert.ToInt32(viewportSize.Y);

            // Unit vectors along the Y and X axes, built field by field.
            yNormVec.Y = 1.0f;
            yNormVec.X = 0.0f;
            xNormVec.Y = 0.0f;
            xNormVec.X = 1.0f;

            base.Initialize();
        }

        protected override void LoadContent()
        {
            // A separate ContentManager rooted at the Content folder is created for the define
            // calls. The assets in this method are instead loaded through the game's shared
            // Game.Content.
            ContentManager cm = new ContentManager(Game.Services, "Content\\");

            spriteBatch = new SpriteBatch(GraphicsDevice);
            spriteFont = Game.Content.Load<SpriteFont>("SpriteFont2");
            spriteFontBig = Game.Content.Load<SpriteFont>("SpriteFont3");

            eggTexture = Game.Content.Load<Texture2D>("Graphics\\egg");
            wholeEggTexture = Game.Content.Load<Texture2D>("Graphics\\wholeEgg");
            frameTexture = Game.Content.Load<Texture2D>(@"Backgrounds\Foggy Blue ID");
            curvedArrowTexture = Game.Content.Load<Texture2D>(@"Backgrounds\curvedArrow");
            arrowTexture = Game.Content.Load<Texture2D>(@"Backgrounds\Arrow");
            idBar = Game.Content.Load<Texture2D>(@"Backgrounds\ID Bar");
            textFrameTexture = Game.Content.Load<Texture2D>(@"HelpScreens\textFrame");
            textFrameSmallTexture = Game.Content.Load<Texture2D>(@"HelpScreens\textFrameSmall");
            plusKeyTexture = Game.Content.Load<Texture2D>(@"Backgrounds\rightKey");
            minusKeyTexture = Game.Content.Load<Texture2D>(@"Backgrounds\leftKey");
            textFogTexture = Game.Content.Load<Texture2D>(@"Backgrounds\wordBackgroundFog");
            dot = Game.Content.Load<Texture2D>("Graphics\\midDot");
            miniMapBackground = Game.Content.Load<Texture2D>(@"Backgrounds\Planet");
            interactionBoundry = Game.Content.Load<Texture2D>("Graphics\\emptyCircle");
            tempStartBackground = Game.Content.Load<Texture2D>(@"Backgrounds\SeaBackground");
            eggShellSound = Game.Content.Load<SoundEffect>("Sounds\\egg");
            clickSound = Game.Content.Load<SoundEffect>("Sounds\\click");
            otherClickSound = Game.Content.Load<SoundEffect>("Sounds\\otherClick");
            deathSound = Game.Content.Load<SoundEffect>("Sounds\\death2");
            introSound = Game.Content.Load<SoundEffect>("Sounds\\dawnShort");
            winSound = Game.Content.Load<SoundEffect>("Sounds\\gameWon1");
            lossSound = Game.Content.Load<SoundEffect>("Sounds\\lostGame1");
            failSound = Game.Content.Load<SoundEffect>(@"Sounds\failSound");

            curvedArrow = Game.Content.Load<Texture2D>("Graphics\\arrowCurved");
            straightArrow = Game.Content.Load<Texture2D>("Graphics\\arrowStraight");
            arrowFill = Game.Content.Load<Texture2D>(@"Backgrounds\arrowFill");

            treeAttack = Game.Content.Load<Texture2D>(@"HelpScreens\evolveTreeAttack2");
            treeBodies = Game.Content.Load<Texture2D>(@"HelpScreens\evolveTreeBody2");
            treeHeads = Game.Content.Load<Texture2D>(@"HelpScreens\evolveTreeHeads2");
            treeMotive = Game.Content.Load<Texture2D>(@"HelpScreens\evolveTreeMotive2");

            // The trailing numbers are the list positions. The list is appended in order, so
            // inserting a line shifts every later index.
            textureList.Add(Game.Content.Load<Texture2D>("Graphics\\armor")); //0
            textureList.Add(Game.Content.Load<Texture2D>("Graphics\\cricketSpike")); //1
            textureList.Add(Game.Content.Load<Texture2D>("Graphics\\strips\\paddles")); //2
            textureList.Add(Game.Content.Load<Texture2D>("Graphics\\strips\\flagellum")); //3

            textureList.Add(Game.Content.Load<Texture2D>("Graphics\\strips\\JawFinal")); //4
            textureList.Add(Game.Content.Load<Texture2D>(@"Graphics\bodies\boxElderFinal")); //5
            textureList.Add(Game.Content.Load<Texture2D>(@"Graphics\bodies\skimmerBody")); //6
            textureList.Add(Game.Content.Load<Texture2D>(@"Graphics\strips\newSimpleJaw")); //7
            textureList.Add(Game.Content.Load<Texture2D>(@"Graphics\strips\snapperHeadStrip3")); //8
            textureList.Add(Game.Content.Load<Texture2D>(@"Graphics\bodies\PacificRockCrab")); //9
            textureList.Add(Game.Content.Load<Texture2D>(@"Graphics\strips\crabClaws")); //10
            textureList.Add(Game.Content.Load<Texture2D>(@"Graphics\strips\crayfishTail")); //11
            textureList.Add(Game.Content.Load<Texture2D>(@"Graphics\bodies\potatoBug")); //12
            textureList.Add(Game.Content.Load<Texture2D>(@"Graphics\bodies\crayfishBody")); //13
            textureList.Add(Game.Content.Load<Texture2D>(@"Graphics\strips\carpHead")); //14 
            textureList.Add(Game.Content.Load<Texture2D>(@"Graphics\bodies\seaSlater")); //15
            textureList.Add(Game.Content.Load<Texture2D>(@"Graphics\bodies\purpleShoreCrabBody")); //16
            textureList.Add(Game.Content.Load<Texture2D>(@"Graphics\strips\grasshopperLeg2")); //17
            textureList.Add(Game.Content.Load<Texture2D>(@"Graphics\bodies\snappingTurtleBody")); //18
            textureList.Add(Game.Content.Load<Texture2D>(@"Graphics\bodies\spinyKingCrabBody")); //19
            textureList.Add(Game.Content.Load<Texture2D>(@"Graphics\bodies\kelpCrab")); //20
            textureList.Add(Game.Content.Load<Texture2D>(@"Graphics\bodies\chineseMittenCrab")); //21
            textureList.Add(Game.Content.Load<Texture2D>(@"Graphics\bodies\gracefulKelpCrab")); //22
            textureList.Add(Game.Content.Load<Texture2D>(@"Graphics\bodies\oregonHairCrabBody")); //23
            textureList.Add(Game.Content.Load<Texture2D>(@"Graphics\strips\earwigTail")); //24
            textureList.Add(Game.Content.Load<Texture2D>(@"Graphics\Plants\Plant1")); //25
            textureList.Add(Game.Content.Load<Texture2D>(@"Graphics\Plants\Algae1")); //26
            textureList.Add(Game.Content.Load<Texture2D>(@"Graphics\strips\bluePlantSide")); //27
            textureList.Add(Game.Content.Load<Texture2D>(@"Graphics\strips\yellowPlant")); //28
            textureList.Add(Game.Content.Load<Texture2D>(@"Graphics\strips\turtleFlippers")); //29
            textureList.Add(Game.Content.Load<Texture2D>(@"Graphics\strips\bluePlantFront")); //30
            // Loads the same asset name as index 27. Game.Content returns its cached instance, so
            // both slots refer to the same texture.
            textureList.Add(Game.Content.Load<Texture2D>(@"Graphics\strips\bluePlantSide")); //31
            textureList.Add(Game.Content.Load<Texture2D>(@"Graphics\strips\frogLeg")); //32
            textureList.Add(Game.Content.Load<Texture2D>(@"Graphics\strips\turtleLegStrip")); //33
            textureList.Add(Game.Content.Load<Texture2D>(@"Graphics\strips\cricketSpikeStrip")); //34
            textureList.Add(Game.Content.Load<Texture2D>(@"Graphics\strips\blueGillFinStripFinal")); //35
            textureList.Add(Game.Content.Load<Texture2D>(@"Graphics\strips\scorpionMidSize")); //36
            textureList.Add(Game.Content.Load<Texture2D>(@"Graphics\strips\snapperHeadTongue")); //37
            textureList.Add(Game.Content.Load<Texture2D>(@"Graphics\strips\scorpionMidSizeBigSpike")); //38
            textureList.Add(Game.Content.Load<Texture2D>(@"Graphics\strips\blueGillStabbingFinTest")); //39
            textureList.Add(Game.Content.Load<Texture2D>(@"Graphics\strips\boneJaw")); //40
            textureList.Add(Game.Content.Load<Texture2D>(@"Graphics\strips\frogHeadStrip2")); //41

            // One define call per textureList entry, 42 in all, in the same sequence as the list
            // above. Both runs start at armor and end at the frog head.
            defineArmor(cm);
            defineSpike(cm);
            definePaddles(cm);
            defineFlagellum(cm);

            defineJaw(cm);
            defineWaterbugBody(cm);
            defineSkimmerBody(cm);
            defineSimpleMouth(cm);
            defineSnapperHead(cm);
            definePacificRockCrabBody(cm);
            defineBigCrabClaw(cm);
            defineCrayfishTail(cm);
            definePillBugBody(cm);
            defineCrayfishBody(cm);
            defineCarpHead(cm);
            defineSeaSlater(cm);
            definePurpleShoreCrab(cm);
            defineGrasshopperLeg(cm);
            defineSnappingTurtleBody(cm);
            defineSpinyKingCrabBody(cm);
            defineKelpCrabBody(cm);
            defineChineseMittenCrabBody(cm);
            defineGracefulKelpCrabBody(cm);
            defineOregonHairCrabBody(cm);
            defineEarwigTail(cm);
            definePlant1(cm);
            defineAlgae1(cm);
            defineStrangePlant1(cm);
            defineYellowPlant(cm);
            defineTurtleFlippers(cm);
            defineBluePlant(cm);
            defineOtherBluePlant(cm);
            defineFrogLeg(cm);
            defineTurtleLeg(cm);
            defineStabbingSpike(cm);
            defineFin(cm);
            defineScorpionTail(cm);
            defineSnapperHeadWTongue(cm);
            defineScorpionTailBigSpike(cm);
            defineStabbingFin(cm);
            defineBoneJaw(cm);
            defineFrogHead(cm);


            // Called after every asset and part definition above has been loaded.
            base.LoadContent();

        }

        #region Update Method

        /// <summary>
        /// Does nothing at all while askPlayerIfWantsNewBug is set. During that time the
        /// interaction timer does not advance and base.Update is skipped.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            if (!askPlayerIfWantsNewBug)
            {
                // Clears idMode on both the player's bug and the bug at babyBugInd whenever the
                // player's bug has it set.
                if (bugs[0].idMode)
                {
                    bugs[0].idMode = false;
                    bugs[babyBugInd].idMode = false;
                }

                // Cycles from 0 to bugCount - 1 and wraps. With 30 bugs, 29 becomes 30, which
                // exceeds 29 and resets to 0.
                updateInd += 1;
                if (updateInd > bugCount - 1) { updateInd = 0; }

                // One-time layout that needs the loaded font and the real viewport, so it runs on
                // the first unpaused Update rather than in Initialize.
                if (firstStep)
                {
                    // The intro instance is created and set to loop here, but this method does not
                    // start it.
                    introSoundInstance = introSound.CreateInstance();
                    introSoundInstance.IsLooped = true;

                    // The minimap width is a fraction of the viewport, and its height keeps the
                    // world's aspect ratio. A 1280 wide viewport gives 128 pixels; a world of 4000
                    // by 2000 then gives a height of 64.
                    miniMapRectangle.Width = Convert.ToInt32(miniMapViewportFrac * viewportSize.X);
                    miniMapRectangle.Height = Convert.ToInt32((worldSize.Y / worldSize.X) * miniMapRectangle.Width);

                    // Pixels per world unit, using twice the world size on each axis. With the
                    // numbers above, the X scale is 128 / 8000 = 0.016.
                    miniMapScale.X = miniMapRectangle.Width / (worldSize.X * 2);
                    miniMapScale.Y = miniMapRectangle.Height / (worldSize.Y * 2);

                    // Anchors the minimap to the bottom-right corner, inset by the border gaps. It
                    // uses GraphicsDevice.Viewport, not viewportSize. For example, 1280 - 128 -
                    // 128 puts X at 1024.
                    miniMapRectangle.X = GraphicsDevice.Viewport.Width - miniMapRectangle.Width - boarderXGap;
                    miniMapRectangle.Y = GraphicsDevice.Viewport.Height - miniMapRectangle.Height - boarderYGap;

                    // Integer halves of the minimap size give its centre point. An odd width such
                    // as 129 yields an offset of 64.
                    miniMapMidPtVec.X = miniMapRectangle.X + miniMapRectangle.Width / 2;
                    miniMapMidPtVec.Y = miniMapRectangle.Y + miniMapRectangle.Height / 2;

                    // The background is 1.5 times the minimap and centred on it. A 128 wide map
                    // gives a 192 wide backing shifted left by (192 - 128) / 2 = 32.
                    miniMapBackgroundRectangle.X = Convert.ToInt32(miniMapRectangle.X - ((miniMapRectangle.Width * miniMapBackScale) - miniMapRectangle.Width) / 2);
                    miniMapBackgroundRectangle.Y = Convert.ToInt32(miniMapRectangle.Y - ((miniMapRectangle.Height * miniMapBackScale) - miniMapRectangle.Height) / 2);
                    miniMapBackgroundRectangle.Width = Convert.ToInt32(miniMapRectangle.Width * miniMapBackScale);
                    miniMapBackgroundRectangle.Height = Convert.ToInt32(miniMapRectangle.Height * miniMapBackScale);

                    // Rounded to the nearest whole bug and used for both the player's and the
                    // other families' starting counts.
                    otherNumStartBugs = Convert.ToInt32(Math.Round(maxNumBugs * percNewBugsPerNewFam / 100, 0));
                    playerStartBugs = otherNumStartBugs;

                    // Measured once here so later layout can use the width without calling
                    // MeasureString every frame.
                    helpStringWidth = spriteFont.MeasureString("B: Posses other family member     Design: On (X: Off)").X;

                    firstStep = false;
                }

                // posAdj subtracts half the viewport from the player's position. A player at
                // (1000, 500) with a 1280 by 720 viewport gives (360, 140).
                vpAdj.X = viewportSize.X / 2.0f;
                vpAdj.Y = viewportSize.Y / 2.0f;

                posAdj = bugs[0].bodyPosVec - vpAdj;

                // Only X is tested. A NaN X puts the whole position back at the origin before
                // playerOnePos copies it.
                if (float.IsNaN(bugs[0].bodyPosVec.X))
                {
                    bugs[0].bodyPosVec = Vector2.Zero;
                }
                playerOnePos = bugs[0].bodyPosVec;

                toggleID();

                // ElapsedGameTime.Milliseconds is the whole-millisecond part of the frame time, so
                // very long frames add less than their full length. Once the total passes
                // maxInvMilSec, the else branch stops running and interact is called on every
                // later frame.
                if (cumInvMilSecs > maxInvMilSec)
                {
                    interact(gameTime);
                }
                else
                {
                    cumInvMilSecs += gameTime.ElapsedGameTime.Milliseconds;
                }

                // Uses non-short-circuit & on three bools, so all three are always read. It fires
                // at most once per life because playerWasAlive is cleared inside, and it is
                // suppressed once gameOver is set.
                if (playerWasAlive & !bugs[0].alive & !gameOver)
                {
                    deathSound.Play(1F, 0.0F, 0.0F);
                    // The left motor is at 0 and the right at full strength. vibrationOn is set so
                    // that updateVibration, called next, knows the pad is vibrating.
                    GamePad.SetVibration(playerInd, 0, 1);
                    vibrationOn = true;
                    playerWasAlive = false;
                }

                updateVibration(gameTime);

                // From possess through resetNewBugSettings, these steps run in a fixed order every
                // unpaused frame. Reordering them changes which step sees another's changes within
                // the same frame; for example, removeDeadBugs runs before reproduce.
                possess();

                updateMovement();

                scrollBugs();

                resetPlayerPos();

                growPlants(gameTime);

                removeDeadBugs();

                reproduce(gameTime);

                setAppendageSoundLevel();

                resetNewBugSettings();

                // LINQ Count with the isAnimal method as the predicate, evaluated over the whole
                // bugs list every frame.
                numOtherAnimals = bugs.Count(isAnimal);

                // Reached only on unpaused frames. The Bug components were added to
                // Game.Components in Initialize, so the game updates them separately from this
                // call.
                base.Update(gameTime);
            }
        }

        #endregion
    }
}
