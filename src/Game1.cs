/*
 * Top-level game loop that moves between a start and settings menu, the running simulation and a
 * bug-choice prompt by turning two components on and off. Each Update first passes the active
 * controller index to both components. Then updateGameState reads the keyboard and all four pads,
 * records one input per press, and turns its release into a new curGameState or a changed menu
 * setting. Update then applies that state: settings shows the start screen, runGame hides it and
 * enables the simulation, and restart copies the chosen settings into the Run component and
 * reinitializes it. Menu values are kept both here and in StartScreen, and each adjustment is
 * copied back into this class.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

namespace EvolutionFightingForSurvival
{
    /// <summary>
    /// Owns the StartScreen and Run components and the menu settings that are handed to Run when a
    /// new game starts.
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;         //used to diaplay graphics device, i.e. render targets, graphics card capabilities ...easier interface to graphics device
        
        SpriteBatch spriteBatch;                /*is a helper class, simplifies commands necessary for drawing sprites using a 
                                                limited amount of code ... used for 2d rendering*/

        public Vector2 viewPortSizeVec;
            
        /// <summary>
        /// Keyboard snapshot, taken once per updateGameState call and shared by every check in that
        /// call.
        /// </summary>
        KeyboardState keyState;

        /// <summary>
        /// State of the active pad, read again for lastPlayerInd after all four pads have been
        /// scanned.
        /// </summary>
        GamePadState padState;

        StartScreen startScreen;

        Run runningGame;

        /// <summary>
        /// Debounce flag. It is set when the recorded key is seen up again and cleared when a new
        /// key is recorded, so a held key is recorded only once.
        /// </summary>
        bool lastKeyReleased = true;

        bool lastButtonReleased = true;

        public bool startScreenEnabled = true;  //used to trigger start screen

        /// <summary>
        /// Wanted enabled and visible state of Run and its bugs; updateGameStatus copies it to
        /// both.
        /// </summary>
        bool gameEnabled = true;

        public enum GameState                   //allows to turn on or off a section of code based on condition//
        {
            settings,   

            startGame,

            runGame,

            pause,

            statistics,

            quit,

            restart,

            chooseBug,

            tutorial
        }

        public GameState curGameState;             /**this will track all parts of the game - see enum defintion for 
                                                the various states included in this variable**/


        public bool firstRun = true;            

        /// <summary>
        /// Key taken from the last press. Pad input is mapped onto keys too: Start becomes Escape,
        /// A becomes Enter, Y and X keep their letters, and sticks or D-pad become Left and Right.
        /// </summary>
        Keys lastKeyPressed = Keys.None;

        Buttons lastButtonPressed;

        /// <summary>
        /// True from the moment a key is recorded until it is handled, so one press causes at most
        /// one action.
        /// </summary>
        bool keyPressed = false;

        /// <summary>
        /// Set once play has started; from then on Y can return from the menu to the game.
        /// </summary>
        public bool gameStarted = false;

        /// <summary>
        /// Bug count setting runs from 10 to 20 in steps of 5 (minNumBugs, maxMaxNumBugs,
        /// maxNumBugIncr) and starts at 15.
        /// </summary>
        int minNumBugs = 10;

        int maxNumBugs = 15;

        int maxMaxNumBugs = 20;

        int maxMaxNumAppendages = 8;

        int maxNumBugIncr = 5;

        SoundEffect clickSound;

        SoundEffect failSound;
        /// <summary>
        /// Plant probability setting runs from 5 to 50 in steps of 5 and starts at 30.
        /// </summary>
        int plantProb = 30;

        int plantProbIncr = 5;

        int maxPlantProb = 50;

        int minPlantProb = 5;

        /// <summary>
        /// Mutation probability setting runs from 5 to 90 in steps of 5 and starts at 30.
        /// </summary>
        int mutationProb = 30;

        int mutationProbIncr = 5;

        int maxMutationProb = 90;

        int minMutationProb = 5;

        IAsyncResult result;

        object stateobj;

        bool GameSaveRequested = false;

        /// <summary>
        /// Appendage setting runs from 6 to 8 in steps of 2 and starts at 8, so it only switches
        /// between 6 and 8.
        /// </summary>
        int minNumAppendages = 6;

        int maxNumAppendages = 8;

        int maxNumAppendagesIncr = 2;

        GamePadState currentState;
        /// <summary>
        /// Starts true and is cleared once any pad gives input. Only after that do a disconnected
        /// pad or the Guide overlay send play back to the menu.
        /// </summary>
        bool usingKeyboard = true;
        /// <summary>
        /// Pad that gave input most recently; it drives menu navigation and is passed to both
        /// components every frame.
        /// </summary>
        PlayerIndex lastPlayerInd;
        /// <summary>
        /// Pad that chose New Game, stored when the restart is requested.
        /// </summary>
        public PlayerIndex playingPlayerInd;

        public Game1()
        {
            // Created in the constructor so the handler below is attached before the graphics
            // device is created.
            graphics = new GraphicsDeviceManager(this);

            Content.RootDirectory = "Content";

            graphics.PreparingDeviceSettings += new EventHandler<PreparingDeviceSettingsEventArgs>(graphics_PreparingDeviceSettings);

        }

        /// <summary>
        /// Each supported display mode overwrites the values set for the one before it. The back
        /// buffer therefore ends up in full screen with the format and size of the last mode the
        /// adapter lists.
        /// </summary>
        void graphics_PreparingDeviceSettings(object sender, PreparingDeviceSettingsEventArgs e)
        {
            foreach (DisplayMode dm in GraphicsAdapter.DefaultAdapter.SupportedDisplayModes)
            {
                e.GraphicsDeviceInformation.PresentationParameters.BackBufferFormat = dm.Format;
                e.GraphicsDeviceInformation.PresentationParameters.BackBufferHeight = dm.Height;
                e.GraphicsDeviceInformation.PresentationParameters.BackBufferWidth = dm.Width;
                e.GraphicsDeviceInformation.PresentationParameters.IsFullScreen = true;
            }
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            //added components to game

            //getting viewport size vec
            viewPortSizeVec.X = GraphicsDevice.Viewport.Width;
            // Read before the components are built, because Run takes the size in its constructor.
            // The value reflects the back buffer chosen in graphics_PreparingDeviceSettings.
            viewPortSizeVec.Y = GraphicsDevice.Viewport.Height;

            // The start screen gets the starting settings, so its menu shows the same values this
            // class clamps against.
            startScreen = new StartScreen(this, maxNumBugs);
            Components.Add(startScreen);
            startScreen.plantProb = plantProb;
            startScreen.mutationProb = mutationProb;
            startScreen.maxNumAppendages = maxNumAppendages;

            // Run gets only the starting bug count here; the other settings reach it through the
            // restart state.
            runningGame = new Run(this, viewPortSizeVec, maxNumBugs);
            Components.Add(runningGame);

            // Gamer services back the Guide.IsVisible check in updateGameState.
            Components.Add(new Microsoft.Xna.Framework.GamerServices.GamerServicesComponent(this));

            base.Initialize();
        }
        

        /// <summary>
        /// LoadContent will be called once per game and is the place to load all of your content
        /// for this game.  Initially, we are using it to initialize our sprite batch for drawing
        /// the screen.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            // failSound plays when a setting reaches its limit; clickSound plays when a key is
            // released in settings mode.
            failSound = Content.Load<SoundEffect>("Sounds\\failSound");
            clickSound = Content.Load<SoundEffect>("Sounds\\click");
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // Passes the last active pad to both components before input is read; updateGameState
            // does the same again whenever a different pad gives input.
            runningGame.bugs.setPlayerInd(lastPlayerInd);
            startScreen.setPlayerInd(lastPlayerInd);

            // Input may change curGameState here, and the switch below applies the new state in
            // the same frame.
            updateGameState();

            switch (curGameState)
            {
                case GameState.settings:        //any state of menu

                    // The simulation is disabled and the start screen shown. The start screen is
                    // updated directly because base.Update is skipped in this state.
                    gameEnabled = false;
                    updateGameStatus();

                    startScreenEnabled = true;
                    startScreen.Enabled = startScreenEnabled;      //settings still (not updating), turn it on
                    startScreen.Visible = startScreenEnabled;
                    startScreen.Update(gameTime);

                    runningGame.Enabled = false;
                    runningGame.bugs.Enabled = false;

                    // Played every frame the menu is up. It is stopped when play resumes or a bug
                    // choice starts.
                    if (startScreen.introSoundInstance != null)
                        startScreen.introSoundInstance.Play();

                    //added this to make sure we don't keep vibrating after client is finished
                    GamePad.SetVibration(PlayerIndex.One, 0, 0);
                    GamePad.SetVibration(PlayerIndex.Two, 0, 0);
                    GamePad.SetVibration(PlayerIndex.Three, 0, 0);
                    GamePad.SetVibration(PlayerIndex.Four, 0, 0);
                    break;

                case GameState.runGame:          //any running game state   
                    firstRun = false;
                    gameStarted = true;
                    startScreen.gameStarted = true;

                    // If startScreenEnabled is still true, the previous frame showed the menu, so
                    // the menu is hidden and the game is enabled once.
                    if (startScreenEnabled)   //came from menu
                    {
                        gameEnabled = true;
                        updateGameStatus();

                        startScreenEnabled = false;
                        startScreen.Enabled = startScreenEnabled;      //start screen still running, turn it off
                        startScreen.Visible = startScreenEnabled;
                    }

                    // Covers the return from chooseBug, which disables Run without showing the
                    // menu.
                    if (!runningGame.Enabled)
                    {
                        gameEnabled = true;
                        updateGameStatus();
                    }

                    startScreen.introSoundInstance.Stop();
                break;

                case GameState.restart:
                    //remvoe everything except the main start screen, the running game and gamer services
                    int numComponents = Components.Count;

                    // Components 0, 1 and 2 are the start screen, the running game and the gamer
                    // services component, because Initialize added them first. Every later
                    // component is removed by deleting index 3 repeatedly. With 5 components, the
                    // loop runs 2 times.
                    int index = 3;

                    for (int i = 0; i <= numComponents - 4; i++)
                    {
                        Components.RemoveAt(index);
                    }


                    runningGame.maxNumBugs = maxNumBugs;
                    runningGame.mutationProb = mutationProb;

                    runningGame.bugs.initNumBugs = maxNumBugs;
                    runningGame.bugs.maxNumBugs = maxNumBugs;
                    runningGame.plantProb = plantProb;
                    runningGame.maxNumAppendages = maxNumAppendages;

                    runningGame.Initialize();
                    // On the next frame the runGame case finds startScreenEnabled true, hides the
                    // menu and enables Run.
                    curGameState = GameState.runGame;
                    break;

                case GameState.quit:
                    this.Exit();
                    break;

                case GameState.chooseBug:
                    // Freezes both the simulation and the menu while the player answers the
                    // new-bug prompt with Y or X.
                    startScreen.introSoundInstance.Stop();

                    runningGame.Enabled = false;
                    runningGame.bugs.Enabled = false;

                    startScreenEnabled = false;
                    startScreen.Enabled = startScreenEnabled;      //start screen still running, turn it off
                    startScreen.Visible = startScreenEnabled;

                    startScreen.updateDraw(false);

                    break;
            }

            // Pause, settings and chooseBug skip base.Update, so the game loop updates no
            // components in those states; the settings case updates the start screen itself.
            if (!(curGameState == GameState.pause) && !(curGameState == GameState.settings) && !(curGameState == GameState.chooseBug))
                base.Update(gameTime);
        }

        /// <summary>
        /// Reads input and chooses the next state. A key is recorded when pressed but acted on only
        /// in the last block, once it has been released while keyPressed is still set. The action
        /// branches are tested in a fixed order and only the first match runs.
        /// </summary>
        private void updateGameState()
        {
            //should look for any input, determines what to do next -- should always be in loop, else set state back to itself
            keyState = Keyboard.GetState();

            // A stick pushed past 0.9 either way counts as a press; smaller tilts are ignored.
            float stickUpAmount = .9f;

            // Pads are scanned One to Four. If several give input in the same frame, the highest
            // index wins because it is assigned last.
            for (PlayerIndex playerInd = PlayerIndex.One; playerInd <= PlayerIndex.Four; playerInd++)
            {
                GamePadState tempPadState = GamePad.GetState(playerInd);

                if (tempPadState.IsConnected)
                {
                    bool leftUp = tempPadState.ThumbSticks.Left.Y > stickUpAmount || tempPadState.ThumbSticks.Left.Y < -(stickUpAmount);
                    bool rightUp = tempPadState.ThumbSticks.Right.Y > stickUpAmount || tempPadState.ThumbSticks.Right.Y < -(stickUpAmount);
                    bool upDown = tempPadState.DPad.Up == ButtonState.Pressed || tempPadState.DPad.Down == ButtonState.Pressed;

                    // Only these inputs make a pad the active one; other buttons on another pad do
                    // not switch control.
                    if (leftUp || rightUp || upDown || tempPadState.IsButtonDown(Buttons.B) || tempPadState.IsButtonDown(Buttons.A) ||
                        tempPadState.IsButtonDown(Buttons.Y) || tempPadState.IsButtonDown(Buttons.X) || tempPadState.IsButtonDown(Buttons.Start))
                    {
                        padState = GamePad.GetState(playerInd);
                        lastPlayerInd = playerInd;
                        runningGame.bugs.setPlayerInd(lastPlayerInd);
                        startScreen.setPlayerInd(lastPlayerInd);
                        usingKeyboard = false;
                    }
                }
            }

            // Read again for the active pad even when no pad gave input this frame, so the last
            // active pad keeps driving the menu.
            padState = GamePad.GetState(lastPlayerInd);

            if (!usingKeyboard)
            {
                if ((!padState.IsConnected) && (curGameState == GameState.runGame))     //pause if controller disconnected
                {
                  curGameState = GameState.settings;
                }

                if (curGameState == GameState.runGame && Guide.IsVisible)
                {
                    curGameState = GameState.settings;
                }
            }

            // Once the recorded key is up again, the debounce resets. In settings mode a click
            // sounds on the frame a held key is first seen as released.
            if (keyState.IsKeyUp(lastKeyPressed) || padState.IsButtonUp(lastButtonPressed))
            {
                //switch, else update key that was pressed but not released
                if ( startScreen.gameSettingsMode && !lastKeyReleased )   //if in game settings mode, clicked a button, play click
                    clickSound.Play();

                lastKeyReleased = true;
            }

            // Only one input is recorded per frame, taken in this order: P, Escape or Start, C, N,
            // Y, A, X, Enter or pad A, left, then right.
            if (lastKeyReleased)
            {
                // Left and right are read from the X axis of either stick or from the D-pad.
                bool leftMoved = padState.ThumbSticks.Left.X < -(stickUpAmount) || padState.ThumbSticks.Right.X < -(stickUpAmount)
                    || padState.DPad.Left == ButtonState.Pressed;

                bool rightMoved = padState.ThumbSticks.Left.X > stickUpAmount || padState.ThumbSticks.Right.X > stickUpAmount
                    || padState.DPad.Right == ButtonState.Pressed;

                if (keyState.IsKeyDown(Keys.P))
                {
                    lastKeyPressed = Keys.P;
                    keyPressed = true;
                    lastKeyReleased = false;
                }
                else if (keyState.IsKeyDown(Keys.Escape) | padState.IsButtonDown(Buttons.Start))      //go to pause screen
                {
                    lastKeyPressed = Keys.Escape;
                    keyPressed = true;
                    lastKeyReleased = false;
                }

                else if (keyState.IsKeyDown(Keys.C))
                {
                    lastKeyPressed = Keys.C;
                    keyPressed = true;
                    lastKeyReleased = false;
                }

                else if (keyState.IsKeyDown(Keys.N))
                {
                    lastKeyPressed = Keys.N;
                    keyPressed = true;
                    lastKeyReleased = false;    
                }
                else if (keyState.IsKeyDown(Keys.Y) || padState.IsButtonDown(Buttons.Y))    //yes to new bug question
                {
                    lastKeyPressed = Keys.Y;
                    keyPressed = true;
                    lastKeyReleased = false;

                }
                else if (keyState.IsKeyDown(Keys.A))
                {
                    // Keys.A is grouped with Enter in the tutorial branches below.
                    lastKeyPressed = Keys.A;
                    keyPressed = true;
                    lastKeyReleased = false;
                }
                else if (keyState.IsKeyDown(Keys.X) || padState.IsButtonDown(Buttons.X))    //no keep bug
                {
                    lastKeyPressed = Keys.X;
                    keyPressed = true;
                    lastKeyReleased = false;
                }
                else if (keyState.IsKeyDown(Keys.Enter) || padState.IsButtonDown(Buttons.A))
                {
                    lastKeyPressed = Keys.Enter;
                    keyPressed = true;
                    lastKeyReleased = false;
                }
                else if (keyState.IsKeyDown(Keys.Left ) || leftMoved )
                {
                    lastKeyPressed = Keys.Left;
                    keyPressed = true;
                    lastKeyReleased = false;
                }
                else if (keyState.IsKeyDown(Keys.Right) || rightMoved )
                {
                    lastKeyPressed = Keys.Right;
                    keyPressed = true;
                    lastKeyReleased = false;
                }
            }

            if ( ( padState.IsButtonUp(lastButtonPressed) ) )
            {
                lastButtonReleased = true;
            }


            // Acting on release instead of press means a key held over many frames triggers its
            // action once.
            if ( (lastKeyReleased && !( lastKeyPressed == Keys.None)) ||   //last key pressed has been released
                (lastButtonReleased && !(lastButtonPressed == 0)))      //last button has been released
            {
                //first check to see if we're supposed to do anything else
                if ((runningGame.bugs.askPlayerIfWantsNewBug) && (!keyPressed))
                {
                    // Returning here skips key handling for this frame.
                    curGameState = GameState.chooseBug;
                    return;
                }
                else if (keyPressed)              //then start checking the keys
                {                 
                    
                    // Escape or Start during play opens the menu.
                    if ( ( lastKeyPressed == Keys.Escape  || lastButtonPressed == Buttons.Start ) && curGameState == GameState.runGame)
                    {
                        curGameState = GameState.settings;
                    }
                    else if ((lastKeyPressed == Keys.Y || (lastButtonPressed == Buttons.Y && !firstRun )) &&
                        (curGameState == GameState.settings) && gameStarted)
                    {
                        curGameState = GameState.runGame;
                    }
                    else if ((lastKeyPressed == Keys.Y || (lastButtonPressed == Buttons.Y )) && (curGameState == GameState.chooseBug) )
                    {
                        //possess new bug
                        runningGame.bugs.possessNewBug();
                        // Y takes the offered bug and X declines it. Both clear the question and
                        // call cancelNewBug before play resumes.
                        runningGame.bugs.askPlayerIfWantsNewBug = false;
                        runningGame.bugs.cancelNewBug();
                        curGameState = GameState.runGame;

                    }
                    else if ((lastKeyPressed == Keys.X || (lastButtonPressed == Buttons.X )) && (curGameState == GameState.chooseBug))
                    {
                        runningGame.bugs.askPlayerIfWantsNewBug = false;
                        runningGame.bugs.cancelNewBug();
                        curGameState = GameState.runGame;
                    }
                    else if ( (lastKeyPressed == Keys.Enter || lastKeyPressed == Keys.A || lastButtonPressed == Buttons.A ) && curGameState == GameState.settings && 
                        startScreen.menuOptHighlighted == StartScreen.menuOptions.tutorial )
                    {
                        // Picking the tutorial option moves helpInd from 0 to page 1; each later
                        // Enter moves one page on.
                        curGameState = GameState.tutorial;
                        startScreen.helpInd++;
                    }
                    else if ((lastKeyPressed == Keys.Enter || lastKeyPressed == Keys.A || lastButtonPressed == Buttons.A ) && curGameState == GameState.tutorial )
                    {
                        startScreen.helpInd++;
                        // From page 1, the fourth press brings helpInd to 5, which resets it to 0
                        // and returns to the menu.
                        if (startScreen.helpInd == 5)
                        {
                            startScreen.helpInd = 0;
                            curGameState = GameState.settings;
                        }
                    }
                    else if ((lastKeyPressed == Keys.Right ) && (curGameState == GameState.settings) &&
                        (startScreen.gameSettingHighlighted == StartScreen.GameSettingOptions.numOrgs) 
                        && startScreen.gameSettingsMode)
                    {
                        // Each setting branch steps the start screen's value, clamps it to its
                        // range with a fail sound, then copies it back here. With bugs at 20,
                        // Right gives 25, which is clamped back to 20.
                        startScreen.maxNumBugs += maxNumBugIncr;
                        if (startScreen.maxNumBugs > maxMaxNumBugs)
                        {
                            startScreen.maxNumBugs = maxMaxNumBugs;
                            failSound.Play();
                        }

                        maxNumBugs = startScreen.maxNumBugs;
                            

                    }
                    
                    else if ((lastKeyPressed == Keys.Left) && (curGameState == GameState.settings) &&
                        (startScreen.gameSettingHighlighted == StartScreen.GameSettingOptions.numOrgs) &&
                        startScreen.gameSettingsMode)
                    {
                        // With bugs at 10, Left gives 5, which is clamped back to 10.
                        startScreen.maxNumBugs -= maxNumBugIncr;
                        if (startScreen.maxNumBugs < minNumBugs)
                        {
                            startScreen.maxNumBugs = minNumBugs;
                            failSound.Play();
                        }

                        maxNumBugs = startScreen.maxNumBugs;
                        
                    }
                    else if ((lastKeyPressed == Keys.Right) && (curGameState == GameState.settings) &&
                        (startScreen.gameSettingHighlighted == StartScreen.GameSettingOptions.plantToAnimalProb) &&
                        startScreen.gameSettingsMode)
                    {
                        // With plant probability at 50, Right gives 55, which is clamped to 50.
                        startScreen.plantProb += plantProbIncr;
                        if (startScreen.plantProb > maxPlantProb)
                        {
                            startScreen.plantProb = maxPlantProb;
                            failSound.Play();
                        }

                        plantProb = startScreen.plantProb;

                    }

                    else if ((lastKeyPressed == Keys.Left) && (curGameState == GameState.settings) &&
                        (startScreen.gameSettingHighlighted == StartScreen.GameSettingOptions.plantToAnimalProb) &&
                        startScreen.gameSettingsMode)
                    {
                        startScreen.plantProb -= plantProbIncr;
                        if (startScreen.plantProb < minPlantProb)
                        {
                            startScreen.plantProb = minPlantProb;
                            failSound.Play();
                        }

                        plantProb = startScreen.plantProb;
                    }
                    else if ((lastKeyPressed == Keys.Right) && (curGameState == GameState.settings) &&
                        (startScreen.gameSettingHighlighted == StartScreen.GameSettingOptions.mutationProb) &&
                        startScreen.gameSettingsMode)
                    {
                        // Capped at 90, so at 90 Right plays the fail sound and the value stays
                        // 90.
                        startScreen.mutationProb += mutationProbIncr;
                        if (startScreen.mutationProb > maxMutationProb)
                        {
                            startScreen.mutationProb = maxMutationProb;
                            failSound.Play();
                        }

                        mutationProb = startScreen.mutationProb;

                    }

                    else if ((lastKeyPressed == Keys.Left) && (curGameState == GameState.settings) &&
                        (startScreen.gameSettingHighlighted == StartScreen.GameSettingOptions.mutationProb) &&
                        startScreen.gameSettingsMode)
                    {
                        startScreen.mutationProb -= mutationProbIncr;
                        if (startScreen.mutationProb < minMutationProb)
                        {
                            startScreen.mutationProb = minMutationProb;
                            failSound.Play();
                        }

                        mutationProb = startScreen.mutationProb;
                    }

                    else if ((lastKeyPressed == Keys.Left) && (curGameState == GameState.settings) &&
                        (startScreen.gameSettingHighlighted == StartScreen.GameSettingOptions.numAppendages) &&
                        startScreen.gameSettingsMode)
                    {
                        // From the starting 8, Left gives 6; a second Left gives 4, which is
                        // clamped back to 6.
                        startScreen.maxNumAppendages -= maxNumAppendagesIncr;
                        if (startScreen.maxNumAppendages < minNumAppendages)
                        {
                            startScreen.maxNumAppendages = minNumAppendages;
                            failSound.Play();
                        }

                        maxNumAppendages = startScreen.maxNumAppendages;
                    }
                    else if ((lastKeyPressed == Keys.Right) && (curGameState == GameState.settings) &&
                        (startScreen.gameSettingHighlighted == StartScreen.GameSettingOptions.numAppendages) &&
                        startScreen.gameSettingsMode)
                    {
                        startScreen.maxNumAppendages += maxNumAppendagesIncr;
                        if (startScreen.maxNumAppendages > maxMaxNumAppendages)
                        {
                            startScreen.maxNumAppendages = maxMaxNumAppendages;
                            failSound.Play();
                        }

                        maxNumAppendages = startScreen.maxNumAppendages;

                    }
                      

                    else if (lastKeyPressed == Keys.Enter && curGameState == GameState.settings && startScreen.helpInd == 0 )
                    {
               
                        //this will check which option was selected from curGameState, then set curGameState to match the rule
                        if ( startScreen.menuOptHighlighted == StartScreen.menuOptions.newGame)  //check for new game
                        {
                            //start new game

                            curGameState = GameState.restart;
                            // Records which pad started the new game.
                            playingPlayerInd = lastPlayerInd;
                        }
                        else if (startScreen.menuOptHighlighted == StartScreen.menuOptions.quit)
                        {
                            curGameState = GameState.quit;
                        }
                        else if (startScreen.menuOptHighlighted == StartScreen.menuOptions.continueGame)
                        {
                            // Continue resumes play without reinitializing Run.
                            curGameState = GameState.runGame;
                        }
                        else if (startScreen.menuOptHighlighted == StartScreen.menuOptions.gameSettings
                            && !startScreen.gameSettingsMode)
                        {
                            // Enter on the settings option puts the menu in settings mode, where
                            // Left and Right change the highlighted value; Enter on the exit
                            // option leaves that mode.
                            startScreen.gameSettingsMode = true;
                        
                        }

                        else if ( startScreen.gameSettingHighlighted == StartScreen.GameSettingOptions.exitGameSettings
                            && startScreen.gameSettingsMode)
                        {
                            startScreen.gameSettingsMode = false;
                        }
                    }

                    // Cleared after every branch, matched or not, so an unused key is dropped and
                    // not retried.
                    keyPressed = false;
                }        
            }
        }
        
        /// <summary>
        /// Applies gameEnabled to Run and to its bugs together, so they are always enabled and
        /// drawn as one.
        /// </summary>
        private void updateGameStatus()
        {
            runningGame.Enabled = gameEnabled;
            runningGame.Visible = gameEnabled;

            runningGame.bugs.Enabled = gameEnabled;
            runningGame.bugs.Visible = gameEnabled;
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {

            // Draws the visible components; this class draws nothing itself.
            base.Draw(gameTime);
        }
    }
}
