/*
 * Runs the game's title and menu screen as an XNA drawable component. LoadContent loads the
 * textures, font and sounds. Update turns keyboard and gamepad input into a highlighted row on
 * either the main menu or the settings page. Draw renders that state: the help pages, the pulsing
 * title, the menu rows and an intro animation in which a planet drifts to the screen center and
 * grows until a sea backdrop fades in and tutorial hints start cycling. Update and Draw share the
 * highlighted-option enums, gameSettingsMode and gameStarted, so any change to a page's rows has
 * to be made in both methods.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace EvolutionFightingForSurvival
{
    /// <summary>
    /// The start screen shows the animated intro and the main menu, and a
    /// settings page for the number of organisms, probabilities and appendages.
    /// </summary>
    public class StartScreen : DrawableGameComponent
    {
        #region Fields

        SpriteBatch spriteBatch;
        SpriteFont spriteFont;
        KeyboardState keyState;
        Texture2D background;
        Texture2D foreground;
        Texture2D finalBackground;

        Texture2D gameTitleTexture;

        Texture2D help1; 
        Texture2D help2; 
        Texture2D help3; 
        Texture2D help4; 
        Texture2D help5; 
        Texture2D help6; 
        Texture2D help7; 
        
        Texture2D selectBorder;

        Texture2D textBackground;

        Texture2D plusKeyTexture;
        Texture2D minusKeyTexture;

        /// <summary>
        /// Alpha of the sea backdrop. It rises by 0.01 per Draw once the planet reaches full size.
        /// From 1 upward the planet is no longer drawn, and above 1 the tutorial hint images
        /// appear.
        /// </summary>
        float finalBackgroundFade = 0;
        /// <summary>
        /// Selects the settings page instead of the main menu, both for Update's highlight movement
        /// and for Draw's layout.
        /// </summary>
        public bool gameSettingsMode = false;
        /// <summary>
        /// Current size of each of the three fog layers. Only X is stepped; drawTextFog copies it
        /// into Y each call so the layers scale evenly.
        /// </summary>
        Vector2 textFogScale1;
        Vector2 textFogScale2;
        Vector2 textFogScale3;
        /// <summary>
        /// Added to every fog layer's scale. Draw sets X to 1.1 on the settings page to stretch the
        /// fog sideways for the longer rows, and to 0 on the main menu. Y stays 0.
        /// </summary>
        Vector2 textFogScaleWidthAdj;

        Vector2 shadowOffset;
        /// <summary>
        /// Center of the fog behind the highlighted row. X comes from the position passed to
        /// drawTextFog, and Y is written by Draw to the middle of whichever row is highlighted.
        /// </summary>
        Vector2 textFogPos;
        /// <summary>
        /// Top-left corners of the left and right key images drawn beside the highlighted settings
        /// row.
        /// </summary>
        Vector2 minusKeyPos;
        Vector2 plusKeyPos;
        /// <summary>
        /// Set only while the main menu is laid out. The tutorial hint images are also placed
        /// relative to borderPos.Y, so on the settings page they use the last menu-mode value.
        /// </summary>
        Vector2 borderPos;
        Vector2 borderScale;

        /// <summary>
        /// One-shot flag that restarts the hint cycle at image 1 the first time the hints become
        /// visible.
        /// </summary>
        bool tutorialStart = false;
        Texture2D eatAndGrowTexture;
        Texture2D reproduceAndEvolveTexture;
        Texture2D takeOverTexture;


        /// <summary>
        /// Used both as the title's draw scale and as a multiplier on its color alpha, so the title
        /// brightens as it grows.
        /// </summary>
        float titleScale = 0.40f;
        public SoundEffect introSound;
        public SoundEffectInstance introSoundInstance;

        public enum GameSettingOptions
        {
            numOrgs,
            plantToAnimalProb,
            mutationProb,
            numAppendages,
            exitGameSettings
        }
        
        
        public enum menuOptions
        {
            newGame,
            quit,
            continueGame,
            tutorial,
            gameSettings
        }

        /// <summary>
        /// Highlighted row on the settings page. Its values run 0 to 4 in the enum's order, which
        /// matches the drawn row order.
        /// </summary>
        public GameSettingOptions gameSettingHighlighted;
        /// <summary>
        /// Highlighted row on the main menu. The enum order newGame, quit, continueGame, tutorial,
        /// gameSettings matches the top-to-bottom order Draw uses.
        /// </summary>
        public menuOptions menuOptHighlighted;

        PlayerIndex playerInd;

        /// <summary>
        /// Edge detection for navigation. lastKeyPressed remembers which of B, Down or Up was held
        /// on the previous frame, and lastKeyReleased records that its release has already been
        /// handled.
        /// </summary>
        public Keys lastKeyPressed;
        public bool lastKeyReleased;
        GamePadState gamePadState;

        /// <summary>
        /// Member counts of the two enums. Update wraps the highlight when it steps to this value,
        /// so each count must match its enum.
        /// </summary>
        int numGameSettingOptions = 5;
        int numMenuOptions = 5;
        bool titleGrowing = true;
        
        Vector2 origin;
        Rectangle backgroundRect;

        /// <summary>
        /// When false, Draw skips the title and its shadow. It is set through updateDraw.
        /// </summary>
        bool updateDrawLoc = true;
        Vector2 helpVec;
        float helpScale = 0.8f;

        

        /// <summary>
        /// Help page to show: 0 shows none, and 1 to 7 select help1 to help7.
        /// </summary>
        public int helpInd = 0;

        /// <summary>
        /// Planet center in pixels. Draw eases it toward the back-buffer center each frame.
        /// </summary>
        Vector2 planetPos;
        Color planetColor;
        
        /// <summary>
        /// The planet starts at 1% size and is multiplied by planetScaleMult on each Draw until it
        /// reaches the cap of 80.
        /// </summary>
        float planetScale = 0.01f;
        float planetScaleMult = 1.03f;
        float percPlanetToGray = 0f;

        /// <summary>
        /// Alpha of each fog layer. Each starts with alpha plus scale equal to 1.2 (0.9 + 0.3, 0.6
        /// + 0.6, 0.3 + 0.9), and drawTextFog keeps that sum.
        /// </summary>
        float textFogTrans1 = 0.9f;
        float textFogTrans2 = 0.6f;
        float textFogTrans3 = 0.3f;

        /// <summary>
        /// True only until the first Draw, which starts the intro sound and places the planet.
        /// </summary>
        bool initRun = true;

        /// <summary>
        /// Hint image shown (1 to 3) and its current alpha multiplier, which Draw ramps up and
        /// down.
        /// </summary>
        int tutorialImage = 1;
        float tutorialFade = 1f;
        bool tutorialFadeRising = true;     // flag to keep track of the fade process

        SoundEffect clickSound;
        SoundEffect failSound;

        /// <summary>
        /// Setting values shown on the settings page. This class only displays them; maxNumBugs
        /// comes from the constructor, and the others stay 0 unless assigned through their public
        /// fields.
        /// </summary>
        public int maxNumBugs;
        public int plantProb;
        public int mutationProb;

        public int maxNumAppendages;
        /// <summary>
        /// Whether a game is in progress. When false, the Continue row is neither drawn nor
        /// selectable.
        /// </summary>
        public bool gameStarted;

        #endregion

        #region Initialization

        /// <summary>
        /// Takes the initial organism count. All other state is set in field initializers,
        /// Initialize and LoadContent.
        /// </summary>
        public StartScreen(Game game, int inMaxNumBugs)
            : base(game)
        {
            maxNumBugs = inMaxNumBugs;
        }

        /// <summary>
        /// Initializes the screen.
        /// </summary>
        public override void Initialize()
        {
            // Shadows of the title and text are drawn 2 pixels left and 2 pixels down from the
            // main draw.
            shadowOffset.X = -2;
            shadowOffset.Y = 2;
            
            textFogPos.Y = 1;
            // Starting the three fog layers at different sizes puts their grow-and-fade cycles out
            // of phase, so the fog never vanishes all at once.
            textFogScale1.X = 0.3f;
            textFogScale2.X = 0.6f;
            textFogScale3.X = 0.9f;

            textFogScaleWidthAdj.X = 0f;
            textFogScaleWidthAdj.Y = 0f;

            // Initial X for the key images. Draw replaces these only when the organism-count row
            // is highlighted.
            minusKeyPos.X = 100;
            plusKeyPos.X = 200;
            
            base.Initialize();
        }


        #endregion

        /// <summary>
        /// Turns drawing of the title and its shadow on or off. Nothing else in Draw depends on it.
        /// </summary>
        public void updateDraw(bool updateDraw)
        {
            this.updateDrawLoc = updateDraw;
        }

        /// <summary>
        /// Selects which gamepad Update reads.
        /// </summary>
        public void setPlayerInd(PlayerIndex playerIndInput)
        {
            this.playerInd = playerIndInput;
        }

        /// <summary>
        /// Loads graphics content for this screen.
        /// </summary>
        protected override void LoadContent()
        {
            this.spriteBatch = new SpriteBatch(Game.GraphicsDevice);
            this.spriteFont = Game.Content.Load<SpriteFont>("SpriteFont1");

            this.background = Game.Content.Load<Texture2D>(@"Backgrounds\Universe");
            this.foreground = Game.Content.Load<Texture2D>(@"Backgrounds\Planet");
            this.finalBackground = Game.Content.Load<Texture2D>(@"Backgrounds\seaBackground");

            this.gameTitleTexture = Game.Content.Load<Texture2D>(@"Graphics\EvolutionName");

            this.help1 = Game.Content.Load<Texture2D>(@"HelpScreens\tutorialObjective");
            this.help2 = Game.Content.Load<Texture2D>(@"HelpScreens\tutorialControls");
            this.help3 = Game.Content.Load<Texture2D>(@"HelpScreens\tutorialDesignTips");
            this.help4 = Game.Content.Load<Texture2D>(@"HelpScreens\tutorialGamePlay");
            
            this.selectBorder = Game.Content.Load<Texture2D>(@"HelpScreens\textFrame");

            this.textBackground = Game.Content.Load<Texture2D>(@"Backgrounds\wordBackgroundFog");

            this.plusKeyTexture = Game.Content.Load<Texture2D>(@"Backgrounds\rightKey");
            this.minusKeyTexture = Game.Content.Load<Texture2D>(@"Backgrounds\leftKey");

            eatAndGrowTexture = Game.Content.Load<Texture2D>(@"HelpScreens\eatAndGrow");
            reproduceAndEvolveTexture = Game.Content.Load<Texture2D>(@"HelpScreens\reproduceAndEvolve");
            takeOverTexture = Game.Content.Load<Texture2D>(@"HelpScreens\takeOver");

            // introSound is public and is only played through instances that playStopIntro
            // creates.
            introSound = Game.Content.Load<SoundEffect>(@"Sounds\dawnShort");
            failSound = Game.Content.Load<SoundEffect>(@"Sounds\failSound");
            clickSound = Game.Content.Load<SoundEffect>(@"Sounds\click");

            base.LoadContent();
        }


        #region Update and Draw w/o base class
        /// <summary>
        /// Reads keyboard and gamepad input and moves the menu highlight.
        /// </summary>
        public override void Update(GameTime gameTime)
        {

            // Both devices are polled once per Update, so a key and the matching pad button act as
            // the same input.
            keyState = Keyboard.GetState();
            gamePadState = GamePad.GetState(this.playerInd);
            Vector2 leftStick = GamePad.GetState(this.playerInd).ThumbSticks.Left;


            // Q exits from either page, and this check runs before any navigation.
            if (keyState.IsKeyDown(Keys.Q))
            {
                Game.Exit();
            }

            // Down counts as pressed if the arrow key, the D-pad, or either thumbstick pushed down
            // is held. upPressed is built the same way.
            bool downPressed = keyState.IsKeyDown(Keys.Down) || gamePadState.IsButtonDown(Buttons.DPadDown) || gamePadState.IsButtonDown(Buttons.RightThumbstickDown) || gamePadState.IsButtonDown(Buttons.LeftThumbstickDown);
            bool upPressed = keyState.IsKeyDown(Keys.Up) || gamePadState.IsButtonDown(Buttons.DPadUp) || gamePadState.IsButtonDown(Buttons.RightThumbstickUp) || gamePadState.IsButtonDown(Buttons.LeftThumbstickUp);

            // The chain is else-if, so while B is held, Down and Up are ignored. On the first
            // frame after B is released, lastKeyReleased becomes true and lastKeyPressed resets to
            // None.
            if ((keyState.IsKeyDown(Keys.B)) | (gamePadState.IsButtonDown(Buttons.B)))
            {
                lastKeyPressed = Keys.B;
                lastKeyReleased = false;
            }
            else if (lastKeyPressed == Keys.B)
            {
                lastKeyReleased = true;
                lastKeyPressed = Keys.None;
            }
            else if (downPressed)
            {
                lastKeyPressed = Keys.Down;
                lastKeyReleased = false;
            }
            else if ((lastKeyPressed == Keys.Down) && !downPressed && !lastKeyReleased)
            {
                // The highlight moves on release, not on press, so holding Down moves it only
                // once. The !lastKeyReleased test makes the release fire once, and the click plays
                // each time.
                lastKeyReleased = true;
                clickSound.Play();
                if (gameSettingsMode)
                {
                    // Steps to the next settings row and wraps at the count. For example,
                    // exitGameSettings (4) + 1 = 5, which becomes numOrgs (0).
                    gameSettingHighlighted += 1;
                    if (gameSettingHighlighted == (StartScreen.GameSettingOptions)numGameSettingOptions )
                        gameSettingHighlighted = StartScreen.GameSettingOptions.numOrgs;
                }
                else
                {
                    menuOptHighlighted += 1;
                    // With no game started, Continue is skipped. For example, quit (1) + 1 =
                    // continueGame (2), which moves on to tutorial (3). The skip must come before
                    // the wrap test, because stepping past gameSettings (4) reaches 5.
                    if ((!this.gameStarted) && (menuOptHighlighted == StartScreen.menuOptions.continueGame))
                    {
                        menuOptHighlighted += 1;
                    }
                    if (menuOptHighlighted == (StartScreen.menuOptions)numMenuOptions)
                        menuOptHighlighted = StartScreen.menuOptions.newGame;
                }
            }
            else if (upPressed)
            {
                lastKeyPressed = Keys.Up;
                lastKeyReleased = false;
            }
            else if ((lastKeyPressed == Keys.Up) && !upPressed && !lastKeyReleased)
            {
                lastKeyReleased = true;
                clickSound.Play();
                if (gameSettingsMode)
                {
                    gameSettingHighlighted -= 1;
                    // Stepping up from the first row gives -1, which wraps to the last row.
                    if (gameSettingHighlighted == (StartScreen.GameSettingOptions)(-1))
                        gameSettingHighlighted = StartScreen.GameSettingOptions.exitGameSettings;
                }
                else
                {
                    menuOptHighlighted -= 1;
                    // Going up from tutorial (3) lands on continueGame (2). Without a started game
                    // that becomes quit (1). Going up from newGame (0) gives -1, which wraps to
                    // gameSettings.
                    if ((!this.gameStarted) && (menuOptHighlighted == StartScreen.menuOptions.continueGame))
                    {
                        menuOptHighlighted -= 1;
                    }
                    if (menuOptHighlighted == (StartScreen.menuOptions)(-1))
                        menuOptHighlighted = StartScreen.menuOptions.gameSettings;
                }
            }
            base.Update(gameTime);
        }


       
        /// <summary>
        /// Play creates a new sound instance, stores it in introSoundInstance and loops it; Stop
        /// acts on that stored instance.
        /// </summary>
        public void playStopIntro(bool playIntro)
        {
            if (playIntro)
            {
                // Draw calls this with true once, on its first run. Every true call makes a fresh
                // looping instance and stores it in the field.
                introSoundInstance = introSound.CreateInstance();
                introSoundInstance.IsLooped = true;
                introSoundInstance.Play();
            }
            else
            {
                introSoundInstance.IsLooped = false;
                introSoundInstance.Stop();
            }
           
        }

        /// <summary>
        /// Draws the screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // BackToFront sorts sprites by layer depth, not by call order: 1 is farthest back and
            // 0 is in front. So the stars (1), planet (0.9), sea backdrop (0.8), border and fog
            // (0.5), keys (0.3) and text (about 0.1) stack the same way whatever order the calls
            // below are made in.
            this.spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);

            // Initialize the origin and star background -----------------------------------------

            if (initRun)
            {
                // Runs once. The planet starts at 20% of the back-buffer width and 40% of its
                // height; for example, on a 1280×720 buffer that is (256, 288).
                playStopIntro(true);
                this.planetPos.X = Game.GraphicsDevice.PresentationParameters.BackBufferWidth * 0.2f;
                this.planetPos.Y = Game.GraphicsDevice.PresentationParameters.BackBufferHeight * 0.4f;

                initRun = false;
            }

            // Draws the background
            this.GraphicsDevice.Clear(Color.Black);

            // Help pages are drawn on top of the menu, not instead of it.
            if (this.helpInd > 0)
            {
                // Each page is centered using help1's size scaled by helpScale. For example, with
                // an 800-wide viewport and a 600-wide page scaled to 480, X = 400 - 240 = 160.
                helpVec.X = this.GraphicsDevice.Viewport.Width / 2f - (this.help1.Width) * helpScale / 2f;
                helpVec.Y = this.GraphicsDevice.Viewport.Height / 2f - (this.help1.Height) * helpScale / 2f;
                if (this.helpInd == 1)
                {
                    this.spriteBatch.Draw(this.help1, helpVec, null, Color.White, 0, Vector2.Zero, helpScale, SpriteEffects.None, 0);
                }
                else
                    if (this.helpInd == 2)
                    {
                        this.spriteBatch.Draw(this.help2, helpVec, null, Color.White, 0, Vector2.Zero, helpScale, SpriteEffects.None, 0);
                    }
                    else
                        if (this.helpInd == 3)
                        {
                            this.spriteBatch.Draw(this.help3, helpVec, null, Color.White, 0, Vector2.Zero, helpScale, SpriteEffects.None, 0);
                        }
                        else
                            if (this.helpInd == 4)
                            {
                                this.spriteBatch.Draw(this.help4, helpVec, null, Color.White, 0, Vector2.Zero, helpScale, SpriteEffects.None, 0);
                            }
                            else
                                if (this.helpInd == 5)
                                {
                                    this.spriteBatch.Draw(this.help5, helpVec, null, Color.White, 0, Vector2.Zero, helpScale, SpriteEffects.None, 0);
                                }
                                else
                                    if (this.helpInd == 6)
                                    {
                                        this.spriteBatch.Draw(this.help6, helpVec, null, Color.White, 0, Vector2.Zero, helpScale, SpriteEffects.None, 0);
                                    }
                                    else
                                        if (this.helpInd == 7)
                                        {
                                            this.spriteBatch.Draw(this.help7, helpVec, null, Color.White, 0, Vector2.Zero, helpScale, SpriteEffects.None, 0);
                                        }

            }

            // Rates are in scale units per second. The title grows 0.02/s until it passes 0.51,
            // then shrinks 0.01/s until it falls below 0.50. From the starting 0.40 it takes about
            // 5.5 seconds to first reach 0.51, and after that it pulses between about 0.50 and
            // 0.51.
            float titleGrowRate = .02f;
            float titleShrinkRate = .01f;

            if (titleGrowing)
            {
                titleScale += titleGrowRate * gameTime.ElapsedGameTime.Milliseconds / 1000f;
                if (titleScale > .51)
                {
                    titleGrowing = false;
                }
            }
            else
            {
                titleScale -= titleShrinkRate * gameTime.ElapsedGameTime.Milliseconds / 1000f;
                if (titleScale < .50)
                {
                    titleGrowing = true;
                }
            }

            Vector2 titleOrg = new Vector2();
            // Using the texture center as origin makes the scale pulse grow the title around its
            // center.
            titleOrg.X = gameTitleTexture.Width / 2;
            titleOrg.Y = gameTitleTexture.Height / 2;

            Vector2 titleDraw = new Vector2();
            // titleDraw starts at the horizontal center and a quarter of the height. Both pages
            // then reuse it as a cursor, pushing Y down row by row.
            titleDraw.X = this.GraphicsDevice.Viewport.Width / 2;
            titleDraw.Y = this.GraphicsDevice.Viewport.Height / 4;

            string menuTxt = "Evolution: Fighting for Survival";
            Vector2 textOrg = new Vector2();
            textOrg.Y = 0;
            // Origin X at half the text width centers each string on titleDraw.X. Y stays 0, so
            // titleDraw.Y is the top of the text. Each row below re-measures its own string.
            textOrg.X = spriteFont.MeasureString(menuTxt).X / 2f;

            if (updateDrawLoc)
            {
                this.spriteBatch.Draw(this.gameTitleTexture, titleDraw, null, Color.Green * titleScale, 0, titleOrg, titleScale, SpriteEffects.None, 0.1f);
                this.spriteBatch.Draw(this.gameTitleTexture, titleDraw + shadowOffset, null, Color.Black * 0.2f * titleScale, 0, titleOrg, titleScale, SpriteEffects.None, 0.090f);
            }

            // Half the font's line height; only the Y of the measurement is used. Adding it to a
            // row's top gives the row's vertical middle, which is where the fog is centered.
            float height = spriteFont.MeasureString("Doesnt matter").Y / 2.0f;
            Color fontColor;

            Color fontHighlightedColor = Color.Blue;
            Color fontUnhighlightedColor = Color.Black;

            if (gameSettingsMode)
            {
                float keyScale = 0.6f;
                // textFogPos.Y is rewritten further down this method, so the keys are centered on
                // the highlighted row's position from the previous frame.
                this.minusKeyPos.Y = this.textFogPos.Y - (this.plusKeyTexture.Height * keyScale) / 2;
                this.plusKeyPos.Y = this.minusKeyPos.Y;
                // The exit row has no value to change, so the arrows are hidden there.
                if (this.gameSettingHighlighted != GameSettingOptions.exitGameSettings)
                {
                    this.spriteBatch.Draw(this.minusKeyTexture, this.minusKeyPos, null, Color.White, 0, Vector2.Zero, keyScale, SpriteEffects.FlipHorizontally, .3f);
                    this.spriteBatch.Draw(this.plusKeyTexture, this.plusKeyPos, null, Color.White, 0, Vector2.Zero, keyScale, SpriteEffects.None, .3f);
                }

                Vector2 textPos = new Vector2();
                Vector2 selectBoxScale = new Vector2();

                selectBoxScale.X = 1.9f;
                selectBoxScale.Y = 1.2f;
                // The frame is centered on the screen and stretched 1.9× wide and 1.2× tall behind
                // the settings rows.
                textPos.X = titleDraw.X - this.selectBorder.Width * selectBoxScale.X / 2;
                textPos.Y = titleDraw.Y + 160;

                this.spriteBatch.Draw(this.selectBorder, textPos, null, Color.White, 0, Vector2.Zero, selectBoxScale, SpriteEffects.None, 0.5f);
                textFogScaleWidthAdj.X = 1.1f;

                fontColor = Color.DarkRed;
                // Settings layout on a 720-high viewport: the title center is at Y 180, the note
                // at 300, then the rows at 380, 430, 480, 530 and 580.
                titleDraw.Y = titleDraw.Y + 120;
                menuTxt = "Note: Changing Settings May Slow Performance";
                textOrg.X = spriteFont.MeasureString(menuTxt).X / 2f;
                this.spriteBatch.DrawString(this.spriteFont, menuTxt, titleDraw, fontColor, 0f, textOrg, 0.7f, SpriteEffects.None, 0.100f);
                this.spriteBatch.DrawString(this.spriteFont, menuTxt, titleDraw + shadowOffset, Color.Black * 0.2f, 0f, textOrg, 0.7f, SpriteEffects.None, 0.091f);

                fontColor = fontUnhighlightedColor;
                menuTxt = "Number of Organisms:  " + System.Convert.ToString(maxNumBugs);
                if (this.gameSettingHighlighted == GameSettingOptions.numOrgs)
                {
                    fontColor = fontHighlightedColor;
                    // The fog Y is computed before titleDraw.Y moves, so it adds the same 80 as
                    // the move that follows. Each later row does the same with 50.
                    textFogPos.Y = titleDraw.Y + 80 + height;
                    // The arrow X positions are recomputed only on this row, from its text width,
                    // so the arrows keep that spacing when other rows are highlighted.
                    plusKeyPos.X = titleDraw.X + spriteFont.MeasureString(menuTxt).X / 2;
                    minusKeyPos.X = titleDraw.X - spriteFont.MeasureString(menuTxt).X / 2 - (minusKeyTexture.Width) * keyScale;
                }
                titleDraw.Y = titleDraw.Y + 80;
                textOrg.X = spriteFont.MeasureString(menuTxt).X / 2f;
                this.spriteBatch.DrawString(this.spriteFont, menuTxt, titleDraw, fontColor, 0f, textOrg, 1.0f, SpriteEffects.None, 0.100f);
                this.spriteBatch.DrawString(this.spriteFont, menuTxt, titleDraw + shadowOffset, Color.Black * 0.2f, 0f, textOrg, 1.0f, SpriteEffects.None, 0.091f);

                fontColor = fontUnhighlightedColor;
                if (this.gameSettingHighlighted == GameSettingOptions.plantToAnimalProb)
                {
                    fontColor = fontHighlightedColor;
                    textFogPos.Y = titleDraw.Y + 50 + height;
                }

                titleDraw.Y = titleDraw.Y + 50;

                menuTxt = "Plant Probability:  " + System.Convert.ToString(plantProb);
                textOrg.X = spriteFont.MeasureString(menuTxt).X / 2f;
                this.spriteBatch.DrawString(this.spriteFont, menuTxt, titleDraw, fontColor, 0f, textOrg, 1.0f, SpriteEffects.None, 0.100f);
                this.spriteBatch.DrawString(this.spriteFont, menuTxt, titleDraw + shadowOffset, Color.Black * 0.2f, 0f, textOrg, 1.0f, SpriteEffects.None, 0.091f);

                fontColor = fontUnhighlightedColor;
                if (this.gameSettingHighlighted == GameSettingOptions.mutationProb)
                {
                    fontColor = fontHighlightedColor;
                    textFogPos.Y = titleDraw.Y + 50 + height;
                }

                titleDraw.Y = titleDraw.Y + 50;

                menuTxt = "Mutation Probability:  " + System.Convert.ToString(mutationProb);
                textOrg.X = spriteFont.MeasureString(menuTxt).X / 2f;
                this.spriteBatch.DrawString(this.spriteFont, menuTxt, titleDraw, fontColor, 0f, textOrg, 1.0f, SpriteEffects.None, 0.100f);
                this.spriteBatch.DrawString(this.spriteFont, menuTxt, titleDraw + shadowOffset, Color.Black * 0.2f, 0f, textOrg, 1.0f, SpriteEffects.None, 0.091f);

                fontColor = fontUnhighlightedColor;
                if (this.gameSettingHighlighted == GameSettingOptions.numAppendages)
                {
                    fontColor = fontHighlightedColor;
                    textFogPos.Y = titleDraw.Y + 50 + height;
                }
                else
                    fontColor = fontUnhighlightedColor;

                titleDraw.Y = titleDraw.Y + 50;
                menuTxt = "Max Appendages:  " + System.Convert.ToString(maxNumAppendages);
                textOrg.X = spriteFont.MeasureString(menuTxt).X / 2f;
                this.spriteBatch.DrawString(this.spriteFont, menuTxt, titleDraw, fontColor, 0f, textOrg, 1.0f, SpriteEffects.None, 0.100f);
                this.spriteBatch.DrawString(this.spriteFont, menuTxt, titleDraw + shadowOffset, Color.Black * 0.2f, 0f, textOrg, 1.0f, SpriteEffects.None, 0.091f);


                fontColor = fontUnhighlightedColor;
                if (this.gameSettingHighlighted == GameSettingOptions.exitGameSettings)
                {
                    fontColor = fontHighlightedColor;
                    textFogPos.Y = titleDraw.Y + 50 + height;
                }
                titleDraw.Y = titleDraw.Y + 50;
                menuTxt = "Save & Exit Settings";
                textOrg.X = spriteFont.MeasureString(menuTxt).X / 2f;
                this.spriteBatch.DrawString(this.spriteFont, menuTxt, titleDraw, fontColor, 0f, textOrg, 1.0f, SpriteEffects.None, 0.100f);
                this.spriteBatch.DrawString(this.spriteFont, menuTxt, titleDraw + shadowOffset, Color.Black * 0.2f, 0f, textOrg, 1.0f, SpriteEffects.None, 0.091f);

            }

            else    // base menu (not game settings mode)
            {
                // The menu rows are short, so the fog returns to its uniform size.
                textFogScaleWidthAdj.X = 0f;

                titleDraw.Y = titleDraw.Y + 150;

                this.borderScale.X = 1.0f;
                this.borderScale.Y = 1.05f;
                // The frame is centered at 1.0× width and starts 20 pixels above the first row.
                this.borderPos.X = titleDraw.X - this.selectBorder.Width * this.borderScale.X / 2;
                this.borderPos.Y = titleDraw.Y - 20;
                this.spriteBatch.Draw(this.selectBorder, this.borderPos, null, Color.White, 0, Vector2.Zero, this.borderScale, SpriteEffects.None, 0.5f);

                fontColor = fontUnhighlightedColor;

                if (this.menuOptHighlighted == menuOptions.newGame)
                {
                    fontColor = fontHighlightedColor;
                    // No +50 here, because titleDraw.Y was already moved to the first row.
                    textFogPos.Y = titleDraw.Y + height;
                }

                menuTxt = "New Game";
                textOrg.X = spriteFont.MeasureString(menuTxt).X / 2f;
                this.spriteBatch.DrawString(this.spriteFont, menuTxt, titleDraw, fontColor, 0f, textOrg, 1.0f, SpriteEffects.None, 0.100f);
                this.spriteBatch.DrawString(this.spriteFont, menuTxt, titleDraw + shadowOffset, Color.Black * 0.2f, 0f, textOrg, 1.0f, SpriteEffects.None, 0.091f);

                fontColor = fontUnhighlightedColor;
                if (this.menuOptHighlighted == menuOptions.quit)
                {
                    fontColor = fontHighlightedColor;
                    textFogPos.Y = titleDraw.Y + 50 + height;
                }
                
                titleDraw.Y = titleDraw.Y + 50;
                menuTxt = "Quit";
                textOrg.X = spriteFont.MeasureString(menuTxt).X / 2f;
                this.spriteBatch.DrawString(this.spriteFont, menuTxt, titleDraw, fontColor, 0f, textOrg, 1.0f, SpriteEffects.None, 0.100f);
                this.spriteBatch.DrawString(this.spriteFont, menuTxt, titleDraw + shadowOffset, Color.Black * 0.2f, 0f, textOrg, 1.0f, SpriteEffects.None, 0.09f);

                fontColor = fontUnhighlightedColor;
                if (this.menuOptHighlighted == menuOptions.continueGame)
                {
                    // A second guard beside Update's skip: if Continue is highlighted with no game
                    // started, the highlight moves to tutorial. That row is checked below, so it
                    // is highlighted in this same frame.
                    if (this.gameStarted)
                    {
                        fontColor = fontHighlightedColor;
                        textFogPos.Y = titleDraw.Y + 50+ height;
                    }
                    else
                        menuOptHighlighted += 1;

                }
                
                 // The Continue slot keeps its 50 pixels even when its text is not drawn, so
                 // Tutorial and Settings stay in place.
                 titleDraw.Y = titleDraw.Y + 50;

                 menuTxt = "Continue";
                 textOrg.X = spriteFont.MeasureString(menuTxt).X / 2f;
                if(this.gameStarted)
                {
                    this.spriteBatch.DrawString(this.spriteFont, menuTxt, titleDraw, fontColor, 0f, textOrg, 1.0f, SpriteEffects.None, 0.100f);
                    this.spriteBatch.DrawString(this.spriteFont, menuTxt, titleDraw + shadowOffset, Color.Black * 0.2f, 0f, textOrg, 1.0f, SpriteEffects.None, 0.091f);
                }

                fontColor = fontUnhighlightedColor;
                if (this.menuOptHighlighted == StartScreen.menuOptions.tutorial)
                {
                    fontColor = fontHighlightedColor;
                    textFogPos.Y = titleDraw.Y + 50 + height;
                }

                titleDraw.Y = titleDraw.Y + 50;

                menuTxt = "Tutorial";
                textOrg.X = spriteFont.MeasureString(menuTxt).X / 2f;
                this.spriteBatch.DrawString(this.spriteFont, menuTxt, titleDraw, fontColor, 0f, textOrg, 1.0f, SpriteEffects.None, 0.100f);
                this.spriteBatch.DrawString(this.spriteFont, menuTxt, titleDraw + shadowOffset, Color.Black * 0.2f, 0f, textOrg, 1.0f, SpriteEffects.None, 0.091f);
                
               fontColor = fontUnhighlightedColor;
                if (this.menuOptHighlighted == menuOptions.gameSettings)
                {
                    fontColor = fontHighlightedColor;
                    textFogPos.Y = titleDraw.Y + 50 + height;
                }
                
                titleDraw.Y = titleDraw.Y + 50;
                menuTxt = "Settings";
                textOrg.X = spriteFont.MeasureString(menuTxt).X / 2f;
                this.spriteBatch.DrawString(this.spriteFont, menuTxt, titleDraw, fontColor, 0f, textOrg, 1.0f, SpriteEffects.None, 0.100f);
                this.spriteBatch.DrawString(this.spriteFont, menuTxt, titleDraw + shadowOffset, Color.Black * 0.2f, 0f, textOrg, 1.0f, SpriteEffects.None, 0.091f);
               
            }
            titleDraw = drawTextFog(titleDraw);               // draws adaptive text noise-type background after title is drawn
                                                                // but before stars are drawn.  Makes sure text is visible yet
                                                                // still background is visible
            this.origin.X = 0;
            this.origin.Y = 0;
            // The source rectangle takes a back-buffer-sized region from the top-left of the star
            // texture. Scale 2 with origin (10, 10) doubles it and shifts it 20 pixels up and
            // left.
            this.backgroundRect = new Rectangle(0, 0, Game.GraphicsDevice.PresentationParameters.BackBufferWidth, Game.GraphicsDevice.PresentationParameters.BackBufferHeight);
            this.spriteBatch.Draw(this.background, this.origin, this.backgroundRect, Color.White, 0, new Vector2(10, 10), 2.0f, SpriteEffects.None, 1f);

            
            
            // Each frame the planet moves 0.5% of the remaining distance to the center in X and 1%
            // in Y, so it slows as it arrives. For example, at X 256 heading for 640, the next X
            // is 256 + 384 × 0.005 = 257.92.
            this.planetPos.X = this.planetPos.X + (Game.GraphicsDevice.PresentationParameters.BackBufferWidth / 2 - this.planetPos.X) * .005f;
            this.planetPos.Y = this.planetPos.Y + (Game.GraphicsDevice.PresentationParameters.BackBufferHeight / 2 - this.planetPos.Y) * .010f;

            // Growing 3% per frame from 0.01, the planet reaches the cap after about 304 frames.
            // Math.Min makes the final value exactly 80, which the equality test further down
            // relies on.
            this.planetScale = Math.Min(this.planetScale * this.planetScaleMult, 80);


            Vector2 planetOrg = new Vector2();
            planetOrg.X = foreground.Width / 2;
            planetOrg.Y = foreground.Height / 2;

            // The planet stops being drawn once the sea backdrop is fully faded in.
            if (this.finalBackgroundFade < 1)
            {
                this.spriteBatch.Draw(foreground, planetPos, null, Color.White, 0, planetOrg, planetScale, SpriteEffects.None, 0.900f);
            }

           

            Vector2 instPos = new Vector2();

            // The hint alpha rises 0.01 per frame to just above 0.8, then falls to below -0.2,
            // then moves to the next image of three, wrapping after 3. A full cycle is about 180
            // frames.
            float TransInc = .01f;

            if (tutorialFadeRising)
            {
                tutorialFade += TransInc;
                if (tutorialFade > .8f)
                {
                    tutorialFadeRising = false;
                }
            }
            else
            {
                tutorialFade -= TransInc;
                if (tutorialFade < -.2f)
                {
                    tutorialFadeRising = true;
                    tutorialImage++;
                    if (tutorialImage > 3)
                        tutorialImage = 1;
                }
            }



            // Hints appear only after the backdrop fade passes 1, about 100 frames after the
            // planet reaches full size.
            if (this.finalBackgroundFade > 1)
            {
                

                // Restarts the cycle so the first visible hint is image 1 fading in from near 0,
                // not wherever the cycle had reached.
                if (tutorialStart == false)
                {
                    tutorialImage = 1;
                    tutorialFade = 0.01f;
                    tutorialFadeRising = true;
                    tutorialStart = true;
                }

                if (tutorialImage == 1)
                {
                    // The three hints are placed around the menu, relative to the screen center
                    // and the menu frame's top.
                    instPos.X = titleDraw.X - 450;
                    instPos.Y = this.borderPos.Y - 150;
                    
                    this.spriteBatch.Draw(this.eatAndGrowTexture, instPos, null, Color.White * tutorialFade, 0, Vector2.Zero, 0.3f, SpriteEffects.None, 0.1f);
                }
                else
                if (tutorialImage == 2)
                {
                    instPos.X = titleDraw.X + 350;
                    instPos.Y = this.borderPos.Y - 50;
                   
                    this.spriteBatch.Draw(this.reproduceAndEvolveTexture, instPos, null, Color.White * tutorialFade, 0, Vector2.Zero, 0.3f, SpriteEffects.None, 0.1f);
                }
                else
                {
                    instPos.X = titleDraw.X + 300;
                    instPos.Y = this.borderPos.Y + 150;
                    
                    this.spriteBatch.Draw(this.takeOverTexture, instPos, null, Color.White * tutorialFade, 0, Vector2.Zero, 0.3f, SpriteEffects.None, 0.1f);
                }
             
            }

            // The backdrop sits 40 pixels right of the planet. It uses the planet texture's center
            // as origin, is drawn at scale 5, and is tinted aquamarine with alpha
            // finalBackgroundFade.
            Vector2 finalBackgroundPlanetDrawPos = this.planetPos;
            finalBackgroundPlanetDrawPos.X = this.planetPos.X + 40;
            this.spriteBatch.Draw(this.finalBackground, finalBackgroundPlanetDrawPos, null, Color.Aquamarine * this.finalBackgroundFade, 0, planetOrg, 5.0f, SpriteEffects.None, 0.8f);
            // Exact comparison works only because the scale is clamped to 80 by Math.Min.
            if (this.planetScale == 80)
            {
                // Once the planet has reached it's final size, the backgroud fog planet fades in.
                
                this.finalBackgroundFade += .01f;
            }

            // The sprites are only sorted and rendered at End, which is why the call order above
            // does not set the stacking.
            this.spriteBatch.End();


        }

        // Adds random, pulsing text "noise" in background to make text easier to read without
        // blocking background planets from view.
        private Vector2 drawTextFog(Vector2 textDrawPos)
        {

            // ******** Changes textFogScale over time for each of 3 text fog layers         *******
            // ******** Begins transparently small and grows while changing to white, then     ******
            // ******** vanishes after getting large and transparent                            *******
            if (textFogScale1.X > 1.2f)
            {
                // When a layer passes 1.2 it restarts small and nearly opaque.
                textFogScale1.X = 0.3f;
                textFogTrans1 = .9f;
            }

            // Each step adds to the scale what it removes from the alpha, so alpha stays about 1.2
            // minus scale and reaches about 0 just as the layer resets. Layers 1 and 3 take about
            // 90 frames per cycle.
            textFogScale1.X = textFogScale1.X + .01f;
            textFogTrans1 = textFogTrans1 - .01f;

            if (textFogScale2.X > 1.2f)
            {
                textFogScale2.X = 0.3f;
                textFogTrans2 = .9f;
            }

            // Layer 2 moves at a fifth of that rate, about 450 frames per cycle, which slows the
            // overall pulsing.
            textFogScale2.X = textFogScale2.X + .002f;
            textFogTrans2 = textFogTrans2 - .002f;

            if (textFogScale3.X > 1.2f)
            {
                textFogScale3.X = 0.3f;
                textFogTrans3 = .9f;
            }

            textFogScale3.X = textFogScale3.X + .01f;
            textFogTrans3 = textFogTrans3 - .01f;

            // Equal X and Y keep the growth uniform. Only the X width adjustment makes the fog
            // wider than tall.
            textFogScale1.Y = textFogScale1.X;
            textFogScale2.Y = textFogScale2.X;
            textFogScale3.Y = textFogScale3.X;

            Vector2 textFogOrg = new Vector2();
            textFogOrg.X = (textBackground.Width / 2f);
            textFogOrg.Y = (textBackground.Height / 2f);

            // The caller passes titleDraw, whose X is the screen center, so the fog is centered
            // horizontally under the menu.
            textFogPos.X = textDrawPos.X;


            // The black and gray pixel background texture works better for this type of scene, but the
            // white pixel backgrounds with more contrast seemed to work better in the gameplay scene.
            Color textFogColor = Color.White;

            // All three layers share position, origin and depth 0.5. They differ only in alpha and
            // scale.
            this.spriteBatch.Draw(this.textBackground, textFogPos, null, textFogColor * textFogTrans1, 0, textFogOrg, textFogScale1 + textFogScaleWidthAdj, SpriteEffects.None, 0.5f);
            this.spriteBatch.Draw(this.textBackground, textFogPos, null, textFogColor * textFogTrans2, 0, textFogOrg, textFogScale2 + textFogScaleWidthAdj, SpriteEffects.None, 0.5f);
            this.spriteBatch.Draw(this.textBackground, textFogPos, null, textFogColor * textFogTrans3, 0, textFogOrg, textFogScale3 + textFogScaleWidthAdj, SpriteEffects.None, 0.5f);

            // Returned unchanged. Draw assigns the result back to titleDraw, which has no effect.
            return textDrawPos;
        }

        #endregion
    }
}
