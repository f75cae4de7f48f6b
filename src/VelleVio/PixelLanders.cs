/*
 * Runs a MonoGame island-building puzzle. Update reads mouse and keyboard edges and moves a state
 * machine between the menu, highscore, nickname, guide, stats, play, pause and game-over screens.
 * Draw renders whichever screen the state selects through render targets. Starting an island
 * builds a noise terrain grid, fills a bottom tray with random building ids and sets a first score
 * goal. Picking a tray building and clicking the map snaps it to the grid, checks terrain and
 * overlap, and adds neighbour-based points. Each goal reached refills the tray, and an empty tray
 * below the goal ends the run and saves the score.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Diagnostics;
using NoiseTest;

using GeneralPurpose;
using IslandCalculation;
using Containor;
using DataRetrieval;
using DataSaving;
using Nickname;

namespace VelleVio
{
    /// <summary>
    /// This is the main class.
    /// </summary>
    public class Pixellanders : Game
    {
        //The normal int "seed"
        Random random = new Random();
        //Defining the size of the game window!
        private int height = 950;
        /// <summary>
        /// Width 1400 and height 950 form the logical canvas. Screen rectangles, render target
        /// sizes and pan limits are all laid out in these pixels.
        /// </summary>
        private int width = 1400;
        //Defining the game state
        private GameStates myGameState;
        //For the Guide
        private GameStates lastGameState;

        /// <summary>
        /// Holds 1, 2 or 3, because random.Next(1, 4) excludes 4. It picks which Images/Menu/MenuN
        /// texture LoadContent loads as the menu backdrop.
        /// </summary>
        private int mainMenuBackground;

        //The Thresholds for the different "stufen" / "tier"
        private int secondaryMainStartValue = -30;
        /// <summary>
        /// Together with the values around it, these limits split terrain into five bands, used
        /// alike by TileCounter, GetTier, TryPlaceSomething and Draw. Below -30 is water, -30 to 9
        /// the second main texture, 10 to 54 the main texture, 55 to 89 stone, and 90 or more
        /// mountain. A value of 55, for example, is stone, tier 3.
        /// </summary>
        private int mainStartValue = 10;
        private int stoneStartValue = 55;
        /// <summary>
        /// Values at or above this limit are mountain. TryPlaceSomething allows only id 13 on them
        /// and requires id 13 to stand on them.
        /// </summary>
        private int mountainStartValue = 90;

        //The amount of continuity increases every new game won (win = reach islands)
        private int continuity = 0;

        /// <summary>
        /// Zoom factor from 1 to 5, changed by ChangeZoom and set back to 1 by GameReset. It
        /// multiplies the drawn map size, the pan speed and the pan limits, and divides pointer
        /// positions back into map pixels.
        /// </summary>
        int scale = 1;

        /// <summary>
        /// Passed to IslandCalculationClass.CalculateMatrix, which fills the grid dimensions and
        /// tile size from it and the viewport height.
        /// </summary>
        int arraySizeClose = 92;
        //The array that determines the islands
        int[,] mainIslandsMatrix = new int[1, 1];

        //The vectors that determie the start point of the main islands
        int[] firstIslandMain = new int[2];
        int[] secondIslandMain = new int[2];
        int[] thirdIslandMain = new int[2];

        //The calcution for the main island is done ^
        //_______________
        //Initializes the Perlin Noise
        OpenSimplexNoise perlinNoise = new OpenSimplexNoise();
        //The Calculated noise background is saved here
        int[,] backgroundTextureArray = new int[1, 1];

        /// <summary>
        /// GameInitilizer starts these stopwatches. fullScreenWatch and zoomWatch are restarted
        /// after each toggle or zoom step, and Update waits for 150 ms on them. highscoreUpdate
        /// limits the placement preview to one recalculation per 50 ms.
        /// </summary>
        Stopwatch fullScreenWatch = new Stopwatch();
        Stopwatch zoomWatch = new Stopwatch();
        Stopwatch clickWatch = new Stopwatch();
        Stopwatch highscoreUpdate = new Stopwatch();

        //The Graphics objects, save all my sprites here!
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        /// <summary>
        /// Set once the goal counter passes the island's limit in Update. It shows the next-island
        /// art, lets WhatWasClicked accept that button and blocks the game-over check.
        /// </summary>
        bool canGoToNextIsland = false;
        //The "Tilemap" of the Menu
        Texture2D menuFront;
        Texture2D menuBack;
        Texture2D nameChange;
        Texture2D highscoreBackground;
        Texture2D inGameButtons;
        Texture2D nextIslandTexture;

        // The Tilemap of the Background of the Islands
        Texture2D darkGrassTexture;
        Texture2D grassTexture;
        Texture2D waterTexture;
        Texture2D stoneTexture;
        Texture2D darkStoneTexture;
        Texture2D ice1Texture;
        Texture2D ice2Texture;
        Texture2D mudTexture;
        Texture2D lightMudTexture;
        //basic containor for menus
        Texture2D roofTexture;
        Texture2D highscoreTexture;
        //Some basic color textures
        Texture2D white;

        Texture2D borderTexture;

        //The main texture for the islands
        Texture2D mainTexture;
        Texture2D secondMainTexture;

        //Building Containor
        Texture2D buildingContainorLeft;
        Texture2D buildingContainorMiddle;
        Texture2D buildingContainorRight;

        //The Buildings that are available
        Texture2D normalHome, field, windmill, woodcutter, center, bigHome, church, market, smallHome, tavern, park, bakery, mine, smithery, monument, luxuryHome;

        //The guide and the buildingspecific guide
        Texture2D guideMenuTexture;
        Texture2D guideBuildingMenuTexture;

        //Every kind of Font used 
        SpriteFont score;
        SpriteFont scoreIncrease;
        SpriteFont scoreIncreaseOther;
        SpriteFont amountOfBuildings;
        SpriteFont alphBetaGenerealText;

        //RenderTargets
        RenderTarget2D menu;
        RenderTarget2D backgroundColor;
        RenderTarget2D nativeRenderTarget;
        RenderTarget2D buildingContainor;
        RenderTarget2D buildingsInTheContainor;
        RenderTarget2D highscoreShowing;
        RenderTarget2D gameButtons;
        RenderTarget2D gamePauseOrGameOver;
        RenderTarget2D buildingAttachedToMouse;

        //For saving the mouse clicks and key presses later on for intern use!
        MouseState mouseState;
        KeyboardState keyboardState;
        //Saving there information so one can use this in stuff like "hold down key"
        MouseState lastMouseState;
        KeyboardState lastKeybordState;
        int previousScrollValue;

        //If something is clicked
        bool isSomethingClicked = false;
        /// <summary>
        /// Building id, in the WhichBuilding numbering 1 to 16, currently held on the pointer while
        /// isSomethingClicked is true. GameReset sets it back to 0.
        /// </summary>
        int currentSelectedBuilding = 0;

        //This array saves all the buildings that are in the bottom containor
        int[,] buildingContainorArray = new int[20, 2];
        /// <summary>
        /// Click boxes for the tray icons, rewritten on every in-game Draw: column 0 and 1 hold
        /// screen x and y, column 2 the side of a square box. WhatWasClicked tests the pointer
        /// against these, so a click uses the boxes from the latest drawn frame.
        /// </summary>
        int[,] buildingPositionInContainor = new int[20, 3];
        /// <summary>
        /// Set whenever buildingContainorArray (column 0 building id, column 1 stack count) is
        /// edited. The next Update passes the array, this flag, containorBuildingCounter and
        /// middleSegments by ref to ContainorClass.ChangeInBuildingContainor.
        /// </summary>
        bool containorChanged = false;
        /// <summary>
        /// Number of occupied tray slots. Together with an unmet goal, an unwon island and an empty
        /// hand, a value of 0 ends the game in Update.
        /// </summary>
        int containorBuildingCounter = 0;
        int middleSegments;

        //This array save the buildings (ids) in which everything will be drawn
        int[,] buildingPositionInBackground = new int[500, 5];
        /// <summary>
        /// Runs parallel to buildingPositionInBackground, whose rows hold id, pixel x, pixel y,
        /// pixel width and pixel height up to realAmountofBuildings. Here column 0 flags whether
        /// the held building's range reaches that building, and column 1 holds the points that
        /// neighbour adds.
        /// </summary>
        int[,] buildingPositionInBackgroundModifierShowing = new int[500, 2];
        /// <summary>
        /// Count of placed buildings and the next free row of buildingPositionInBackground. It is
        /// raised only after the new building has been scored.
        /// </summary>
        int realAmountofBuildings = 0;

        //these two hold the numbers in which the screen can slide up / down or left / right
        int zoomAreaX;
        /// <summary>
        /// The screen offset of the scaled map, changed by WASD panning and ChangeZoom and clamped
        /// in Update.
        /// </summary>
        int zoomAreaY;
        //Rectangles for the Zoom
        Rectangle backgroundRectangle;
        /// <summary>
        /// backgroundRectangle stretches the plain water target behind everything.
        /// actualScreenRectangle places the tile map at the pan offset, scale times the canvas
        /// size.
        /// </summary>
        Rectangle actualScreenRectangle;

        //The number of Buildings that have been built
        int amountNormalHome = 0;
        /// <summary>
        /// These counters record buildings handed out by CreateBuilding, not buildings placed. Its
        /// rules read them to decide which ids may still appear, and GameReset zeroes them.
        /// </summary>
        int amountField = 0;
        int amountWindmill = 0;
        int amountWoodcutter = 0;
        int amountCenter = 0;
        int amountBigHome = 0;
        int amountChurch = 0;
        int amountMarket = 0;
        int amountSmallHome = 0;
        int amountTavern = 0;
        int amountPark = 0;
        int amountBakery = 0;
        int amountMine = 0;
        int amountSmithery = 0;
        int amountMonument = 0;
        int amountLuxuryHome = 0;

        //The Score of the Highscore
        int highscoreCounter = 1;
        //Currently the highscore parm is 0
        float nextHighscore = 0;
        /// <summary>
        /// nextHighscore is the goal, currentScore the running total and lastHighscore the score at
        /// which the previous goal was passed. The ring in the score box shows progress from
        /// lastHighscore toward nextHighscore.
        /// </summary>
        float currentScore = 0;
        float lastHighscore = 0;
        /// <summary>
        /// Points the held building would earn at the pointer, set by CalculateHighScore and
        /// printed beside the dragged building.
        /// </summary>
        int buildingIncreaseToHighscore;

        //The data retrieved by NoiseMap.cs gets then saved in the different "stufen" / "tier"
        int waterTileCounter;
        /// <summary>
        /// Tile totals per terrain band, filled by TileCounter. Besides being logged, only
        /// mountainTileCounter is read, by the mine rule in CreateBuilding.
        /// </summary>
        int mainTileCounter;
        int secondMainTileCounter;
        int stoneTileCounter;
        int mountainTileCounter;

        //Helps with the Zoom
        double assignedWindowSize;
        /// <summary>
        /// CalculateMatrix fills these by ref. gameWidthArray and gameHeightArray are the terrain
        /// columns and rows, xYSizeOfATile the tile side in pixels, and realArraySize the size
        /// TryPlaceSomething uses to undo the map's centring. Update recomputes arrayStartPositionX
        /// and Y each frame so the grid sits centred in the viewport.
        /// </summary>
        int gameWidthArray;
        int gameHeightArray;
        int realArraySize;
        int arrayStartPositionX;
        int arrayStartPositionY;
        int xYSizeOfATile;

        //Saved what startblock is used!
        int startblock;

        //The score that gets saved when the game ends
        int endHighscore;

        /// <summary>
        /// Building id whose details the ShowBuildingStats screen draws; WhatWasClickedGuide sets
        /// it.
        /// </summary>
        int buildingToShow = 1;

        /// <summary>
        /// Passed by ref to NicknameClass.AddOrRemoveCharFromNickname, so its value carries from
        /// one frame to the next.
        /// </summary>
        string lastKeyPressed;

        //__________HIGHSCORE / SAVING / LOADING
        string specificFolder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Pixellanders");
        /// <summary>
        /// Both save files sit in the Pixellanders folder under the user's roaming application data
        /// directory, the path held in specificFolder.
        /// </summary>
        public readonly string highScoresFilename = "Highscores.xml";
        /// <summary>
        /// The name written with saved scores. Initialize replaces this default with the name
        /// loaded from the name file, and the nickname screen edits it.
        /// </summary>
        string currentPlayer = "Syrebex";
        //Saves The name of the player
        public readonly string nameDataFilename = "NameData.xml";

        /// <summary>
        /// The preferred back buffer matches the logical canvas, so screen rectangles line up in
        /// windowed mode. Content paths in LoadContent are relative to the Content folder.
        /// </summary>
        public Pixellanders()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferHeight = height;
            graphics.PreferredBackBufferWidth = width;
            Content.RootDirectory = "Content";
        }

        /// <summary>
        /// Runs before LoadContent. It sets the start state, picks the menu backdrop number that
        /// LoadContent reads, and makes sure both save files exist before the name is read back
        /// from disk. A name saved in an earlier session therefore replaces the default.
        /// </summary>
        protected override void Initialize()
        {
            myGameState = GameStates.Menu;
            //The main menu background is random
            mainMenuBackground = random.Next(1, 4);

            // The menu target is made here, before any island exists, because the menu, guide and
            // stats screens all draw into it.
            menu = new RenderTarget2D(GraphicsDevice, width, height);

            //The mouse is visible
            IsMouseVisible = true;

            //Standard for Exeutable on Windows
            //The path is the roaming application data folder of the user
            if (!System.IO.Directory.Exists(specificFolder))
            {
                // The folder is created only when missing; both saves below are written into it.
                System.IO.Directory.CreateDirectory(specificFolder);
            }
            System.Console.WriteLine("Saved Data: " + specificFolder);

            string highscorePath = System.IO.Path.Combine(specificFolder, highScoresFilename);
            string namePath = System.IO.Path.Combine(specificFolder, nameDataFilename);

            //First the Highscore
            if (System.IO.File.Exists(highscorePath) == false)
            {
                // A fresh table has five entries with score 0, the same five slots the highscore
                // screen reads by index 0 to 4.
                DataSavingClass.HighScoreData hSaveData = new DataSavingClass.HighScoreData(5);
                hSaveData.playerName[0] = "Syrebex";
                hSaveData.playerScore[0] = 0;
                hSaveData.playerName[1] = "Syrebex";
                hSaveData.playerScore[1] = 0;
                hSaveData.playerName[2] = "Syrebex";
                hSaveData.playerScore[2] = 0;
                hSaveData.playerName[3] = "Syrebex";
                hSaveData.playerScore[3] = 0;
                hSaveData.playerName[4] = "Syrebex";
                hSaveData.playerScore[4] = 0;
                DataSavingClass.SaveHighScores(hSaveData, highScoresFilename, specificFolder);
                System.Console.WriteLine("Highscore Save File existiert nicht!");
            }
            else
            {
                System.Console.WriteLine("Highscore Save File existiert!");
            }

            //Second the Name
            if (System.IO.File.Exists(namePath) == false)
            {
                // The constructor receives the current default name, and the field is set to that
                // same value again before saving.
                DataSavingClass.CurrentSelectedName nSaveData = new DataSavingClass.CurrentSelectedName(currentPlayer);
                nSaveData.currentSelectedName = currentPlayer;
                DataSavingClass.SaveNameData(nSaveData, nameDataFilename, specificFolder);
                System.Console.WriteLine("Highscore Save File existiert nicht!");
            }
            else
            {
                System.Console.WriteLine("Name Save File existiert!");
            }
            //And Save it onto the string
            currentPlayer = DataSavingClass.LoadNameData(nameDataFilename, specificFolder);

            base.Initialize();
        }

        /// <summary>
        /// Loads every texture and font once at start. Only menuBack depends on the random number
        /// from Initialize, and GameReset replaces it later.
        /// </summary>
        protected override void LoadContent()
        {
            // One sprite batch serves every Draw pass; each pass begins and ends it around a
            // single render target.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            //Loads the IslandTexture: Every ("stufe") / ("tier")
            white = Content.Load<Texture2D>("Images/White");

            darkGrassTexture = Content.Load<Texture2D>("Images/DarkGrass");
            grassTexture = Content.Load<Texture2D>("Images/Grass");
            stoneTexture = Content.Load<Texture2D>("Images/Stone");
            darkStoneTexture = Content.Load<Texture2D>("Images/DarkStone");
            waterTexture = Content.Load<Texture2D>("Images/Water");
            mudTexture = Content.Load<Texture2D>("Images/Mud");
            lightMudTexture = Content.Load<Texture2D>("Images/LightMud");
            ice1Texture = Content.Load<Texture2D>("Images/Ice1");
            ice2Texture = Content.Load<Texture2D>("Images/Ice2");

            roofTexture = Content.Load<Texture2D>("Images/Roof");
            highscoreTexture = Content.Load<Texture2D>("Images/Highscore");

            //Load Building Containor
            buildingContainorLeft = Content.Load<Texture2D>("Images/Building_Containor/Building_Containor_Left");
            buildingContainorMiddle = Content.Load<Texture2D>("Images/Building_Containor/Building_Containor_Middle");
            buildingContainorRight = Content.Load<Texture2D>("Images/Building_Containor/Building_Containor_Right");

            //In Game Elements
            nextIslandTexture = Content.Load<Texture2D>("Images/InGame/NextIsland");
            inGameButtons = Content.Load<Texture2D>("Images/InGame/Buttons");

            //Makes the Fonts available
            score = Content.Load<SpriteFont>("Fonts/Score");
            scoreIncrease = Content.Load<SpriteFont>("Fonts/ScoreIncrease");
            scoreIncreaseOther = Content.Load<SpriteFont>("Fonts/ScoreIncreaseOther");
            amountOfBuildings = Content.Load<SpriteFont>("Fonts/AmountOfBuildings");
            alphBetaGenerealText = Content.Load<SpriteFont>("Fonts/AlphBetaText");

            //Loads Buildings
            normalHome = Content.Load<Texture2D>("Images/Buildings/NormalHome");
            field = Content.Load<Texture2D>("Images/Buildings/Field");
            windmill = Content.Load<Texture2D>("Images/Buildings/Windmill");
            woodcutter = Content.Load<Texture2D>("Images/Buildings/Woodcutter");
            center = Content.Load<Texture2D>("Images/Buildings/Center");
            bigHome = Content.Load<Texture2D>("Images/Buildings/BigHome");
            church = Content.Load<Texture2D>("Images/Buildings/Church");
            market = Content.Load<Texture2D>("Images/Buildings/Market");
            smallHome = Content.Load<Texture2D>("Images/Buildings/SmallHome");
            tavern = Content.Load<Texture2D>("Images/Buildings/Tavern");
            bakery = Content.Load<Texture2D>("Images/Buildings/Bakery");
            mine = Content.Load<Texture2D>("Images/Buildings/Mine");
            smithery = Content.Load<Texture2D>("Images/Buildings/Smithery");
            monument = Content.Load<Texture2D>("Images/Buildings/Monument");
            luxuryHome = Content.Load<Texture2D>("Images/Buildings/LuxuryHome");
            park = Content.Load<Texture2D>("Images/Buildings/Park");

            //Loads Menu
            menuFront = Content.Load<Texture2D>("Images/Menu/Menu");

            // mainMenuBackground is 1 to 3 at this point, so exactly one of these branches loads
            // menuBack.
            if (mainMenuBackground == 1)
            {
                menuBack = Content.Load<Texture2D>("Images/Menu/Menu1");
            }
            if (mainMenuBackground == 2)
            {
                menuBack = Content.Load<Texture2D>("Images/Menu/Menu2");
            }
            if (mainMenuBackground == 3)
            {
                menuBack = Content.Load<Texture2D>("Images/Menu/Menu3");
            }

            nameChange = Content.Load<Texture2D>("Images/Menu/Nickname");

            //Load Guide
            guideMenuTexture = Content.Load<Texture2D>("Images/GuideMenu/Help");
            guideBuildingMenuTexture = Content.Load<Texture2D>("Images/GuideMenu/SpecificBuilding");

            highscoreBackground = Content.Load<Texture2D>("Images/Menu/Highscores");

        }

        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Each frame reads fresh input, runs the branch for the current state, and stores this
        /// frame's input as the previous one at the end. Most actions fire on edges, pressed now
        /// and released last frame, so holding a key or button does not repeat them. Panning,
        /// zooming and F11 act while held, but zooming and F11 are rate-limited and panning moves a
        /// fixed amount per frame.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {

            mouseState = Mouse.GetState();
            keyboardState = Keyboard.GetState();

            //Menu:
            if (myGameState == GameStates.Menu)
            {
                //Mouse state
                if (mouseState.LeftButton == ButtonState.Pressed && lastMouseState.LeftButton == ButtonState.Released)
                {
                    // The released check on lastMouseState means one physical click reaches the
                    // menu handler once.
                    WhatWasClickedMenu();
                }
                //Keyboard state
                if (keyboardState.IsKeyDown(Keys.Escape) && lastKeybordState.IsKeyUp(Keys.Escape))
                {
                    Exit();
                }
            }
            //Highscore:
            else if (myGameState == GameStates.Highscore || myGameState == GameStates.ChangingNickname)
            {

                // Escape pressed this frame or a new right click leaves these screens. Leaving the
                // nickname screen writes the edited name first.
                if (keyboardState.IsKeyDown(Keys.Escape) && lastKeybordState.IsKeyUp(Keys.Escape) || mouseState.RightButton == ButtonState.Pressed && lastMouseState.RightButton == ButtonState.Released)
                {
                    //When going out of the nickname menu, the nickname gets saved
                    if (myGameState == GameStates.ChangingNickname)
                    {
                        DataSavingClass.SaveName(currentPlayer, nameDataFilename, specificFolder);
                    }
                    myGameState = GameStates.Menu;
                }

                //Makes the keyboard states available
                if (myGameState == GameStates.ChangingNickname)
                {
                    // Runs after the exit check, so typing is still read on the screen that is
                    // open after that check.
                    NicknameClass.AddOrRemoveCharFromNickname(ref currentPlayer, keyboardState, lastKeybordState, ref lastKeyPressed);
                }

            }
            //Game:
            else if (myGameState == GameStates.Playing || myGameState == GameStates.GameOver)
            {
                // With nothing held, a click tries to pick up a tray building or press a button;
                // with something held, the same click tries to place it. WhatWasClicked sets
                // isSomethingClicked, but this test already ran this frame, so the pick-up click
                // is not also taken as a placement.
                if (!isSomethingClicked)
                {
                    //Mouse state
                    if (mouseState.LeftButton == ButtonState.Pressed && lastMouseState.LeftButton == ButtonState.Released)
                    {
                        WhatWasClicked();
                    }
                }
                else
                {
                    //The case that something is currently selected
                    if (highscoreUpdate.ElapsedMilliseconds > 50)
                    {
                        // The preview of points under the pointer is refreshed at most every 50
                        // ms. Passing false keeps currentScore unchanged.
                        CalculateHighScore(false);
                        highscoreUpdate.Restart();
                    }

                    if (mouseState.LeftButton == ButtonState.Pressed && lastMouseState.LeftButton == ButtonState.Released)
                    {
                        TryPlaceSomething();
                    }

                }

                if (myGameState == GameStates.Playing)
                {

                    //Back to menu
                    if (keyboardState.IsKeyDown(Keys.Escape) && lastKeybordState.IsKeyUp(Keys.Escape) || mouseState.RightButton == ButtonState.Pressed && lastMouseState.RightButton == ButtonState.Released)
                    {
                        //Only if nothing is currently selected!
                        if (isSomethingClicked == false)
                        {
                            // Pausing needs an empty hand. With a building held, the check below
                            // returns it to the tray instead.
                            GameStatesClass.ChangeState(GameStates.Paused, ref myGameState);
                        }
                    }

                    // This check uses held state, not an edge, and runs after the pause check. On
                    // the frame Escape or a right click first arrives with a building held, the
                    // pause is skipped and the building goes back. On later frames the input is no
                    // longer a new press, so no pause follows.
                    if (keyboardState.IsKeyDown(Keys.Escape) || mouseState.RightButton == ButtonState.Pressed)
                    {
                        if (isSomethingClicked)
                        {
                            PutBuildingBack();
                        }
                    }

                }
                //If the game is over
                else if (myGameState == GameStates.GameOver)
                {
                    //Back to menu
                    if (keyboardState.IsKeyDown(Keys.Escape) && lastKeybordState.IsKeyUp(Keys.Escape) || mouseState.RightButton == ButtonState.Pressed && lastMouseState.RightButton == ButtonState.Released)
                    {
                        //Only if nothing is currently selected!
                        if (isSomethingClicked == false)
                        {
                            // The score was saved when the game ended. The full reset here clears
                            // score, continuity and counters and returns to the menu.
                            GameReset(true);
                        }
                    }
                }

                //Zooming in and out with mouse wheel
                if (keyboardState.IsKeyDown(Keys.Up) || keyboardState.IsKeyDown(Keys.E) || previousScrollValue < mouseState.ScrollWheelValue)
                {
                    // Scroll direction comes from comparing against previousScrollValue, saved at
                    // the end of Update. The 150 ms zoomWatch gap makes a held key zoom one step
                    // at a time.
                    if (zoomWatch.ElapsedMilliseconds > 150)
                    {
                        ChangeZoom(true);
                    }
                }
                if (keyboardState.IsKeyDown(Keys.Down) || keyboardState.IsKeyDown(Keys.Q) || previousScrollValue > mouseState.ScrollWheelValue)
                {
                    if (zoomWatch.ElapsedMilliseconds > 150)
                    {
                        ChangeZoom(false);
                    }
                }

                //Switching to full screen and back
                if (keyboardState.IsKeyDown(Keys.F11))
                {
                    if (fullScreenWatch.ElapsedMilliseconds > 150)
                    {
                        ToggleFullScreen();
                    }
                }

                // Pan speed grows with zoom, 4 pixels per frame at scale 1 and 20 at scale 5.
                int speed = scale * 4;

                //Changing the position
                if (keyboardState.IsKeyDown(Keys.W))
                {
                    zoomAreaY += speed;
                }
                if (keyboardState.IsKeyDown(Keys.S))
                {
                    zoomAreaY -= speed;
                }
                if (keyboardState.IsKeyDown(Keys.D))
                {
                    zoomAreaX -= speed;
                }
                if (keyboardState.IsKeyDown(Keys.A))
                {
                    zoomAreaX += speed;
                }

                // The pan limits allow at most 100 pixels of empty border. The upper limit is 100,
                // and the lower limit is -100 minus how much larger the zoomed map is than the
                // canvas. At scale 3, for example, X cannot go below -100 - 1400 * 2 = -2900, and
                // at scale 1 both axes stay within -100 to 100.
                if (zoomAreaX > 100)
                {
                    zoomAreaX = 100;
                }

                if (zoomAreaY > 100)
                {
                    zoomAreaY = 100;
                }

                if (zoomAreaX < -100 - width * (scale - 1))
                {
                    zoomAreaX = -100 - width * (scale - 1);
                }

                if (zoomAreaY < -100 - height * (scale - 1))
                {
                    zoomAreaY = -100 - height * (scale - 1);
                }

                //Check highscore!
                if (currentScore >= nextHighscore)
                {
                    // When the goal is reached, the score becomes the new base, the goal grows by
                    // 6 times the counter, and three buildings are added. Starting at 6 with
                    // counter 1, the goals run 6, 12, 24, 42, 66. Only one goal is handled per
                    // frame, so a score past several goals is caught on the following frames.
                    lastHighscore = currentScore;

                    nextHighscore += 6 * highscoreCounter;
                    highscoreCounter++;
                    FillContainorUp(3);
                }

                //Only rearenges the array when something has been added or removed!
                if (containorChanged == true)
                {
                    // The tray bookkeeping is redone only after an edit, and before Draw reads
                    // containorBuildingCounter and middleSegments.
                    ContainorClass.ChangeInBuildingContainor(ref containorBuildingCounter, ref middleSegments, ref containorChanged, buildingContainorArray);
                }

                //Centers the tile map in the window
                arrayStartPositionY = (GraphicsDevice.Viewport.Height - (xYSizeOfATile * gameHeightArray)) / 2;
                // Centres the grid in the viewport. With a viewport 950 high, 20-pixel tiles and
                // 40 rows, (950 - 800) / 2 = 75 pixels lie above the grid.
                arrayStartPositionX = (GraphicsDevice.Viewport.Width - (xYSizeOfATile * gameWidthArray)) / 2;


                //The rectangle is used for zooming then in the end!
                actualScreenRectangle = new Rectangle(zoomAreaX, zoomAreaY, scale * width, scale * height);

                // The island is won once the goal counter passes floor(sqrt(continuity) * 17).
                // That limit is 17 on the first island, so counter 18 after 17 goals, then 24 on
                // the second island and 29 on the third.
                if (highscoreCounter > (int)(Math.Sqrt(continuity) * 17))
                {
                    canGoToNextIsland = true;
                }

                //When the game is over
                if (containorBuildingCounter == 0 && currentScore < nextHighscore && canGoToNextIsland == false && !isSomethingClicked && myGameState == GameStates.Playing)
                {
                    // All five conditions must hold at once: empty tray, goal not reached, island
                    // not won, nothing in hand and state Playing.
                    GameStatesClass.ChangeState(GameStates.GameOver, ref myGameState);

                    //Saves The data into the file, only when the game is over!
                    endHighscore = (int)currentScore;
                    // The score is written to the highscore file here, once, on the frame the
                    // state changes to GameOver. The ChangeState call above changes the state, so
                    // this branch does not run again on later frames.
                    DataSavingClass.SaveHighScore(currentPlayer, highScoresFilename, specificFolder, endHighscore);
                }
            }
            else if (myGameState == GameStates.Paused)
            {
                //If the game is paused
                //Back to the Game
                if (keyboardState.IsKeyDown(Keys.Escape) && lastKeybordState.IsKeyUp(Keys.Escape) || mouseState.RightButton == ButtonState.Pressed && lastMouseState.RightButton == ButtonState.Released)
                {
                    // Unpausing only changes the state; the island, tray and score stay as they
                    // were.
                    GameStatesClass.ChangeState(GameStates.Playing, ref myGameState);
                }

                //Back to the Menu
                if (keyboardState.IsKeyDown(Keys.Space) && lastKeybordState.IsKeyUp(Keys.Space) || mouseState.LeftButton == ButtonState.Pressed && lastMouseState.LeftButton == ButtonState.Released)
                {
                    // Going from pause to the menu saves the run's current score, as the game-over
                    // branch does.
                    endHighscore = (int)currentScore;
                    DataSavingClass.SaveHighScore(currentPlayer, highScoresFilename, specificFolder, endHighscore);
                    // The full reset afterwards clears the score, so the next game starts from
                    // zero with continuity 0.
                    GameReset(true);
                }

            }
            else if (myGameState == GameStates.Guide)
            {
                //If we are in the Guide
                if (keyboardState.IsKeyDown(Keys.Escape) && lastKeybordState.IsKeyUp(Keys.Escape) || mouseState.RightButton == ButtonState.Pressed && lastMouseState.RightButton == ButtonState.Released)
                {
                    // GoToGuide stored the previous state, so the guide returns to the menu or to
                    // the running game, whichever opened it.
                    GameStatesClass.ChangeState(lastGameState, ref myGameState);
                }

                if (mouseState.LeftButton == ButtonState.Pressed && lastMouseState.LeftButton == ButtonState.Released)
                {
                    // A click on a building picture in the guide opens the stats screen for that
                    // building.
                    WhatWasClickedGuide();
                }
            }
            else if (myGameState == GameStates.ShowBuildingStats)
            {
                //If we are in the stats Guide
                if (keyboardState.IsKeyDown(Keys.Escape) && lastKeybordState.IsKeyUp(Keys.Escape) || mouseState.RightButton == ButtonState.Pressed && lastMouseState.RightButton == ButtonState.Released)
                {
                    // The stats screen returns to the guide, which keeps its own way back.
                    GameStatesClass.ChangeState(GameStates.Guide, ref myGameState);
                }
            }

            //Scrolling value
            //Is calculated when the key is pressed; then write this off!
            previousScrollValue = mouseState.ScrollWheelValue;

            // Storing the states last lets every branch above compare this frame with the previous
            // one for edge detection.
            lastMouseState = mouseState;
            lastKeybordState = Keyboard.GetState();

            base.Update(gameTime);
        }

        #region "Non awesome stuff"

        //This method sets up a new island.
        public void GameInitilizer()
        {
            // Starting an island sets Playing, clears the win flag and raises continuity.
            // CalculateMainIslands and the win limit in Update both read continuity.
            myGameState = GameStates.Playing;
            canGoToNextIsland = false;
            continuity++;

            // CalculateMatrix must run first: it fills the grid and tile sizes by ref, and
            // CalculateMainIslands needs those sizes to fill mainIslandsMatrix.
            IslandCalculationClass.CalculateMatrix(arraySizeClose, ref assignedWindowSize, GraphicsDevice.Viewport.Height, ref gameWidthArray, ref gameHeightArray, ref xYSizeOfATile, ref realArraySize);

            IslandCalculationClass.CalculateMainIslands(ref mainIslandsMatrix, gameWidthArray, gameHeightArray, ref firstIslandMain, ref secondIslandMain, ref thirdIslandMain, continuity);


            //The render targets of the last island are released before new ones are made
            backgroundColor?.Dispose();
            nativeRenderTarget?.Dispose();
            buildingContainor?.Dispose();
            buildingsInTheContainor?.Dispose();
            highscoreShowing?.Dispose();
            gameButtons?.Dispose();
            buildingAttachedToMouse?.Dispose();
            gamePauseOrGameOver?.Dispose();

            //The rectangle is used for scalling up the game window for the scaly zoom!
            backgroundColor = new RenderTarget2D(GraphicsDevice, width * 2, height * 2);
            // The water backdrop and the pause overlay are twice the canvas size so they can be
            // stretched past the edges. The other targets match the canvas.
            nativeRenderTarget = new RenderTarget2D(GraphicsDevice, width, height);
            buildingContainor = new RenderTarget2D(GraphicsDevice, width, height);
            buildingsInTheContainor = new RenderTarget2D(GraphicsDevice, width, height);
            highscoreShowing = new RenderTarget2D(GraphicsDevice, width, height);
            gameButtons = new RenderTarget2D(GraphicsDevice, width, height);
            buildingAttachedToMouse = new RenderTarget2D(GraphicsDevice, width, height);

            gamePauseOrGameOver = new RenderTarget2D(GraphicsDevice, width * 2, height * 2);


            // Starting half a canvas left and up, the backdrop covers the area around the zoomed
            // map on every side.
            backgroundRectangle = new Rectangle(-(width / 2), -(height / 2), width * 3, height * 2);
            actualScreenRectangle = new Rectangle(zoomAreaX, zoomAreaY, scale * width, scale * height);

            //A random Startblock is selected! This selects the design of the island
            //The difference between Main Terrian Blocks
            startblock = random.Next(0, 3);
            // startblock is 0, 1 or 2 and picks grass, ice or mud textures in Draw, with 0 taking
            // the default branch.
            System.Console.WriteLine("Startblock: " + startblock.ToString());

            //Adjust the main arrays!
            backgroundTextureArray = (int[,])GeneralPurposeClass.ResizeArray(backgroundTextureArray, new int[] { gameWidthArray, gameHeightArray });

            //Starts the watch so zooming doesn't happen at the start
            fullScreenWatch.Start();
            zoomWatch.Start();
            clickWatch.Start();
            highscoreUpdate.Start();


            //calcualting the actual matrix for the backgorund!
            for (int i = 0; i < gameWidthArray; i++)
            {
                for (int j = 0; j < gameHeightArray; j++)
                {
                    // Dividing the cell index by 9 samples the noise in small steps, so
                    // neighbouring cells get close values and form patches. The result is scaled
                    // by 100 and truncated to an int before the island matrix is subtracted. A
                    // noise value of 0.347 gives 34, for example, and an island value of 50 at
                    // that cell leaves -16, second-main ground.
                    int scaleSize = 9;
                    double noiseValue = perlinNoise.Evaluate((double)i / scaleSize, (double)j / scaleSize) * 100;

                    //Saves the calculated perlin noise into the textureArray
                    backgroundTextureArray[i, j] = ((int)noiseValue);

                    //Modifies the background with the main IslandMap
                    backgroundTextureArray[i, j] = backgroundTextureArray[i, j] - mainIslandsMatrix[i, j];
                }
            }

            //Counts every block on the array
            TileCounter();

            //The 6 Game highscore calculates
            if (currentScore == 0)
            {
                // On the first island the goal is 6 from zero. A later island keeps the carried
                // score and sets the goal 6 above it: with a score of 130 the goal is 136 and the
                // ring starts empty.
                nextHighscore = 6;
                currentScore = 0;
                lastHighscore = 0;
            }
            else
            {
                nextHighscore = currentScore + 6;
                lastHighscore = currentScore;
            }

            // Each island starts with four buildings. ChangeInBuildingContainor is called here
            // directly so the tray count is set before the first Update draws or tests it.
            FillContainorUp(4);
            ContainorClass.ChangeInBuildingContainor(ref containorBuildingCounter, ref middleSegments, ref containorChanged, buildingContainorArray);


            System.Console.WriteLine("WaterTileCounter: " + waterTileCounter.ToString());
            System.Console.WriteLine("MainTileCounter: " + mainTileCounter.ToString());
            System.Console.WriteLine("SecondMainTileCounter: " + secondMainTileCounter.ToString());
            System.Console.WriteLine("StoneTileCounter: " + stoneTileCounter.ToString());
            System.Console.WriteLine("MountainTileCounter: " + mountainTileCounter.ToString());

        }

        /// <summary>
        /// Flips full screen, applies it, and restarts the timer Update waits on for 150 ms before
        /// allowing another toggle.
        /// </summary>
        public void ToggleFullScreen()
        {
            graphics.IsFullScreen = !graphics.IsFullScreen;
            graphics.ApplyChanges();
            fullScreenWatch.Restart();
        }

        //The change in zoom is calculated here!
        public void ChangeZoom(bool zoom)
        {
            // Zooming rescales the pan offset and shifts it by half the viewport divided by the
            // smaller of the two scales, all in integer arithmetic, so the view stays near the
            // centre. From scale 1 at offset 0 on a 1400-wide viewport, zooming in gives 0 / 1 * 2
            // - 700 / 1 = -700, and zooming back out gives -700 / 2 * 1 + 700 / 2 = 0. Scale stays
            // within 1 to 5, and a call at a limit only restarts the timer.
            if (zoom)
            {
                if (scale < 5)
                {
                    scale++;
                    zoomAreaX = zoomAreaX / (scale - 1) * scale - ((GraphicsDevice.Viewport.Width / 2) / (scale - 1));
                    zoomAreaY = zoomAreaY / (scale - 1) * scale - ((GraphicsDevice.Viewport.Height / 2) / (scale - 1));
                }
            }
            if (!zoom)
            {
                if (scale > 1)
                {
                    scale--;
                    zoomAreaX = zoomAreaX / (scale + 1) * scale + ((GraphicsDevice.Viewport.Width / 2) / (scale + 1));
                    zoomAreaY = zoomAreaY / (scale + 1) * scale + ((GraphicsDevice.Viewport.Height / 2) / (scale + 1));
                }
            }
            //Restarts the delay before the next zoom
            zoomWatch.Restart();
        }

        //This methode saves the sumtotal of the blocks in an interger
        public void TileCounter()
        {
            // Sorts every cell into one of the five bands and adds it to that band's total. The
            // totals are only added to here; GameReset sets them back to zero before the next
            // island.
            for (int j = 0; j < gameHeightArray; j++)
            {
                for (int i = 0; i < gameWidthArray; i++)
                {
                    if (backgroundTextureArray[i, j] < secondaryMainStartValue)
                    {
                        waterTileCounter++;
                    }
                    else if (backgroundTextureArray[i, j] < mainStartValue)
                    {
                        secondMainTileCounter++;
                    }
                    else if (backgroundTextureArray[i, j] < stoneStartValue)
                    {
                        mainTileCounter++;
                    }
                    else if (backgroundTextureArray[i, j] < mountainStartValue)
                    {
                        stoneTileCounter++;
                    }
                    else
                    {
                        mountainTileCounter++;
                    }
                }
            }

        }

        //Where was something clicked on the "Menu"?
        public void WhatWasClickedMenu()
        {
            // Each button is a fixed rectangle in window pixels matching the menu artwork, and the
            // click is tested against all of them in turn.
            System.Console.WriteLine("mouseState.X: " + mouseState.X.ToString());
            System.Console.WriteLine("mouseState.Y: " + mouseState.Y.ToString());

            //Then "Start Button"
            Rectangle startButton = new Rectangle(0, 252, 460, 105);
            Rectangle highscoreButton = new Rectangle(235, 370, 565, 105);
            Rectangle nameButton = new Rectangle(0, 488, 460, 105);
            Rectangle helpButton = new Rectangle(235, 610, 460, 105);
            Rectangle exitButton = new Rectangle(0, 725, 460, 105);
            //"Main scene"
            if (startButton.Contains(mouseState.X, mouseState.Y))
            {
                // Start builds a fresh island, using the score fields left by the last full reset
                // or by the first start.
                GameInitilizer();
            }
            if (highscoreButton.Contains(mouseState.X, mouseState.Y))
            {
                GameStatesClass.ChangeState(GameStates.Highscore, ref myGameState);
            }
            if (nameButton.Contains(mouseState.X, mouseState.Y))
            {
                GameStatesClass.ChangeState(GameStates.ChangingNickname, ref myGameState);
            }
            if (helpButton.Contains(mouseState.X, mouseState.Y))
            {
                GoToGuide();
            }
            if (exitButton.Contains(mouseState.X, mouseState.Y))
            {
                Exit();
            }

        }

        //Where was something clicked on the "Guide"?
        public void WhatWasClickedGuide()
        {
            // Each box covers one building picture in the guide art. It sets buildingToShow to an
            // id in the WhichBuilding numbering, which does not follow the box order, and opens
            // the stats screen.
            System.Console.WriteLine("mouseState.X: " + mouseState.X.ToString());
            System.Console.WriteLine("mouseState.Y: " + mouseState.Y.ToString());

            Rectangle buildingOne = new Rectangle(98, 521, 80, 101);
            Rectangle buildingTwo = new Rectangle(206, 521, 72, 108);
            Rectangle buildingThree = new Rectangle(306, 521, 80, 108);
            Rectangle buildingFour = new Rectangle(414, 521, 92, 108);
            Rectangle buildingFive = new Rectangle(534, 521, 103, 138);
            Rectangle buildingSix = new Rectangle(665, 521, 98, 130);
            Rectangle buildingSeven = new Rectangle(791, 521, 99, 108);
            Rectangle buildingEight = new Rectangle(918, 521, 99, 113);
            Rectangle buildingNine = new Rectangle(1045, 521, 99, 113);
            Rectangle buildingTen = new Rectangle(1172, 521, 130, 113);
            Rectangle buildingEleven = new Rectangle(262, 671, 150, 136);
            Rectangle buildingTwelve = new Rectangle(434, 671, 150, 136);
            Rectangle buildingThirteen = new Rectangle(606, 671, 122, 136);
            Rectangle buildingFourteen = new Rectangle(750, 678, 103, 138);
            Rectangle buildingFiveteen = new Rectangle(875, 671, 107, 171);
            Rectangle buildingSixteen = new Rectangle(985, 671, 153, 172);
            //"Show building stat menu"
            if (buildingOne.Contains(mouseState.X, mouseState.Y))
            {
                buildingToShow = 1;
                GameStatesClass.ChangeState(GameStates.ShowBuildingStats, ref myGameState);
            }
            if (buildingTwo.Contains(mouseState.X, mouseState.Y))
            {
                buildingToShow = 2;
                GameStatesClass.ChangeState(GameStates.ShowBuildingStats, ref myGameState);
            }
            if (buildingThree.Contains(mouseState.X, mouseState.Y))
            {
                buildingToShow = 3;
                GameStatesClass.ChangeState(GameStates.ShowBuildingStats, ref myGameState);
            }
            if (buildingFour.Contains(mouseState.X, mouseState.Y))
            {
                buildingToShow = 4;
                GameStatesClass.ChangeState(GameStates.ShowBuildingStats, ref myGameState);
            }
            if (buildingFive.Contains(mouseState.X, mouseState.Y))
            {
                buildingToShow = 9;
                GameStatesClass.ChangeState(GameStates.ShowBuildingStats, ref myGameState);
            }
            if (buildingSix.Contains(mouseState.X, mouseState.Y))
            {
                buildingToShow = 11;
                GameStatesClass.ChangeState(GameStates.ShowBuildingStats, ref myGameState);
            }
            if (buildingSeven.Contains(mouseState.X, mouseState.Y))
            {
                buildingToShow = 12;
                GameStatesClass.ChangeState(GameStates.ShowBuildingStats, ref myGameState);
            }
            if (buildingEight.Contains(mouseState.X, mouseState.Y))
            {
                buildingToShow = 10;
                GameStatesClass.ChangeState(GameStates.ShowBuildingStats, ref myGameState);
            }
            if (buildingNine.Contains(mouseState.X, mouseState.Y))
            {
                buildingToShow = 13;
                GameStatesClass.ChangeState(GameStates.ShowBuildingStats, ref myGameState);
            }
            if (buildingTen.Contains(mouseState.X, mouseState.Y))
            {
                buildingToShow = 14;
                GameStatesClass.ChangeState(GameStates.ShowBuildingStats, ref myGameState);
            }
            if (buildingEleven.Contains(mouseState.X, mouseState.Y))
            {
                buildingToShow = 15;
                GameStatesClass.ChangeState(GameStates.ShowBuildingStats, ref myGameState);
            }
            if (buildingTwelve.Contains(mouseState.X, mouseState.Y))
            {
                buildingToShow = 6;
                GameStatesClass.ChangeState(GameStates.ShowBuildingStats, ref myGameState);
            }
            if (buildingThirteen.Contains(mouseState.X, mouseState.Y))
            {
                buildingToShow = 7;
                GameStatesClass.ChangeState(GameStates.ShowBuildingStats, ref myGameState);
            }
            if (buildingFourteen.Contains(mouseState.X, mouseState.Y))
            {
                buildingToShow = 5;
                GameStatesClass.ChangeState(GameStates.ShowBuildingStats, ref myGameState);
            }
            if (buildingFiveteen.Contains(mouseState.X, mouseState.Y))
            {
                buildingToShow = 16;
                GameStatesClass.ChangeState(GameStates.ShowBuildingStats, ref myGameState);
            }
            if (buildingSixteen.Contains(mouseState.X, mouseState.Y))
            {
                buildingToShow = 8;
                GameStatesClass.ChangeState(GameStates.ShowBuildingStats, ref myGameState);
            }

        }

        //Where was something clicked in the actual game?
        public void WhatWasClicked()
        {
            // Stays true unless the pointer hit a tray icon; the next-island button reacts only
            // when it is true.
            bool notClickedStuff = true;

            //If something in the containor was clicked
            for (int i = 0; i < containorBuildingCounter; i++)
            {


                // The boxes come from the last Draw, and width is reused as height because the
                // boxes are square.
                int x = buildingPositionInContainor[i, 0];
                int y = buildingPositionInContainor[i, 1];
                int width = buildingPositionInContainor[i, 2];
                int height = width;

                Rectangle checkObject = new Rectangle(x, y, width, height);

                if (checkObject.Contains(mouseState.X, mouseState.Y))
                {
                    notClickedStuff = false;

                    // A stack of one is removed by shifting later slots left and zeroing the last
                    // used slot; a larger stack just loses one. With slots [A x1, B x2, C x1] and
                    // a click on A, the array becomes [B x2, C x1, empty].
                    currentSelectedBuilding = buildingContainorArray[i, 0];
                    //Lowers the value by one and when it's zero, remove it from the array!
                    //Or change it!
                    if (buildingContainorArray[i, 1] == 1)
                    {
                        //Changes the current array, so the selected building will be in the back
                        for (int j = i; j < containorBuildingCounter; j++)
                        {
                            if (j == containorBuildingCounter - 1)
                            {
                                buildingContainorArray[j, 0] = 0;
                                buildingContainorArray[j, 1] = 0;
                            }
                            else
                            {
                                buildingContainorArray[j, 0] = buildingContainorArray[j + 1, 0];
                                buildingContainorArray[j, 1] = buildingContainorArray[j + 1, 1];
                            }

                        }
                    }
                    else
                    {
                        buildingContainorArray[i, 1]--;
                    }

                    //Makes the changes final, so the array can be changed step by step into the correct apperance!
                    containorChanged = true;

                    // While a building is held the system cursor is hidden, and the building image
                    // drawn at the pointer takes its place.
                    isSomethingClicked = true;

                    IsMouseVisible = false;
                    graphics.ApplyChanges();
                    System.Console.WriteLine("Clicked Object: " + i.ToString());

                }
            }

            //When going to the next island
            if (canGoToNextIsland == true && notClickedStuff == true)
            {
                // GameReset(false) clears the island but keeps currentScore and continuity.
                // GameInitilizer then raises continuity and sets the goal 6 above the kept score.
                Rectangle nextButton = new Rectangle(1062, 721, 264, 162);
                if (nextButton.Contains(mouseState.X, mouseState.Y))
                {
                    //Reset
                    GameReset(false);
                    GameInitilizer();
                }
            }

            // The guide and pause buttons are checked after the tray, whether or not an icon was
            // hit.
            Rectangle guideButton = new Rectangle(50, 56, 185, 106);
            if (guideButton.Contains(mouseState.X, mouseState.Y))
            {
                GoToGuide();
            }

            Rectangle pauseButton = new Rectangle(1233, 56, 118, 106);
            if (pauseButton.Contains(mouseState.X, mouseState.Y))
            {
                GameStatesClass.ChangeState(GameStates.Paused, ref myGameState);
            }

        }

        //After the game this game is reset
        public void GameReset(bool resetHigshcore)
        {
            //Get a new menu sceene
            mainMenuBackground = random.Next(1, 4);
            // The menu backdrop is chosen again and loaded by name, Images/Menu/Menu followed by 1
            // to 3, the same files LoadContent chooses from.
            menuBack = Content.Load<Texture2D>("Images/Menu/Menu" + mainMenuBackground);

            //Go back to the menu
            myGameState = GameStates.Menu;

            //The ways to make arrays nonexisting!
            scale = 1;
            // Zoom and pan return to their starting values, so the next island appears whole.
            zoomAreaX = 0;
            zoomAreaY = 0;

            // The handed-out counters restart, so CreateBuilding's rules apply from scratch on the
            // next island.
            amountNormalHome = 0;
            amountField = 0;
            amountWindmill = 0;
            amountWoodcutter = 0;
            amountCenter = 0;
            amountBigHome = 0;
            amountChurch = 0;
            amountMarket = 0;
            amountSmallHome = 0;
            amountTavern = 0;
            amountPark = 0;
            amountBakery = 0;
            amountMine = 0;
            amountSmithery = 0;
            amountMonument = 0;
            amountLuxuryHome = 0;
            containorBuildingCounter = 0;

            // Both paths start the goal counter at 1, so each island's goals step up from 6 as in
            // a new game.
            highscoreCounter = 1;

            // Only a full reset, used when returning to the menu, clears the score, the goals and
            // continuity. Moving on to the next island passes false and keeps them.
            if (resetHigshcore == true)
            {
                currentScore = 0;
                nextHighscore = 6;
                lastHighscore = 0;

                continuity = 0;

                buildingIncreaseToHighscore = 0;
                endHighscore = 0;
            }

            // The band totals are zeroed because TileCounter only adds to them.
            waterTileCounter = 0;
            secondMainTileCounter = 0;
            mainTileCounter = 0;
            stoneTileCounter = 0;
            mountainTileCounter = 0;

            buildingContainorArray = null;
            buildingPositionInContainor = null;
            buildingPositionInBackground = null;

            // Fresh arrays replace the old ones, so the tray and the placed-building list start
            // empty.
            buildingContainorArray = new int[20, 2];
            buildingPositionInContainor = new int[20, 3];
            buildingPositionInBackground = new int[300, 5];

            // With the hand cleared, the next game's first click goes to WhatWasClicked.
            isSomethingClicked = false;
            currentSelectedBuilding = 0;
            realAmountofBuildings = 0;
        }

        //Goes to the guide
        public void GoToGuide()
        {
            // The state before the guide is kept so Escape in the guide can return to it.
            lastGameState = myGameState;
            GameStatesClass.ChangeState(GameStates.Guide, ref myGameState);
        }

        //Fills the container at the lower end up with buildings!
        public void FillContainorUp(int amount)
        {
            // Adds amount new buildings from CreateBuilding. An id already in the tray raises that
            // stack and containorCounterModifier, so the next new id fills the next free slot
            // without a gap. With two slots used and amount 3: if the first id matches slot 0,
            // that count rises and the modifier becomes 1, and a new second id goes to slot 1 + 2
            // - 1 = 2. containorBuildingCounter itself is updated by ChangeInBuildingContainor,
            // which the flag triggers.
            int createdBuilding;

            //The Building containor is not filled completly, so sometimes there are empty spots (when a building is there more than one time!)
            int containorCounterModifier = 0;
            for (int i = 0; i < amount; i++)
            {
                createdBuilding = CreateBuilding();
                int posInArray = 0;
                if (ContainorClass.BuildingExistsInContainorArray(createdBuilding, ref posInArray, (i + containorBuildingCounter), buildingContainorArray))
                {
                    //The value is changeged
                    buildingContainorArray[posInArray, 1]++;
                    containorCounterModifier++;
                }
                else
                {
                    buildingContainorArray[(i + containorBuildingCounter) - containorCounterModifier, 0] = createdBuilding;
                    buildingContainorArray[(i + containorBuildingCounter) - containorCounterModifier, 1] = 1;
                }
            }

            //The arrays need a change
            containorChanged = true;

        }

        //Returns the building
        public int CreateBuilding()
        {
            // Draws an id from 1 to 16 plus four independent rolls; each yesNPercent equals 1 with
            // that chance, for example random.Next(1, 3) gives 1 or 2. When a rule refuses the id,
            // the method calls itself and returns that result, whose counter the inner call
            // raised. The counters track ids handed out, so the rules change as the tray fills.
            int posNumber = random.Next(1, 17);
            int yes50Percent = random.Next(1, 3);
            int yes33Percent = random.Next(1, 4);
            int yes25Percent = random.Next(1, 5);
            int yes20Percent = random.Next(1, 6);
            //Boundries of the creation of buildings
            switch (posNumber)
            {
                //Normal Home
                case 1:
                    // A normal home is refused one time in three once a big home exists, and one
                    // time in five once a luxury home exists.
                    if (amountBigHome > 0 && yes33Percent == 1)
                    {
                        posNumber = CreateBuilding();
                    }
                    else if (amountLuxuryHome > 0 && yes20Percent == 1)
                    {
                        posNumber = CreateBuilding();
                    }
                    else
                    {
                        amountNormalHome++;
                    }
                    break;
                //Field
                case 2:
                    // Fields are refused one time in four once more than three have been handed
                    // out.
                    if (amountField > 3 && yes25Percent == 1)
                    {
                        posNumber = CreateBuilding();
                    }
                    else
                    {
                        amountField++;
                    }
                    break;
                //Windmill
                case 3:
                    // A windmill needs a field and a normal home, may not exceed half the field
                    // count, and must pass a coin flip. With 3 fields, 3 / 2 = 1, so it is refused
                    // once 2 windmills exist. After a big home it is also refused one time in
                    // three.
                    if (amountField == 0 || amountNormalHome == 0 || ((amountField / 2) < amountWindmill) || yes50Percent == 1)
                    {
                        posNumber = CreateBuilding();
                    }
                    else if (amountBigHome > 0 && yes33Percent == 1)
                    {
                        posNumber = CreateBuilding();
                    }
                    else
                    {
                        amountWindmill++;
                    }
                    break;
                //Woodcutter
                case 4:
                    // A woodcutter needs a normal home and passes only one time in three.
                    if (amountNormalHome == 0 || yes33Percent != 1)
                    {
                        posNumber = CreateBuilding();
                    }
                    else
                    {
                        amountWoodcutter++;
                    }
                    break;
                //Center
                case 5:
                    // A center needs at least four normal homes and passes one time in three.
                    if (amountNormalHome < 4 || yes33Percent != 1)
                    {
                        posNumber = CreateBuilding();
                    }
                    else
                    {
                        amountCenter++;
                    }
                    break;
                //Big Home
                case 6:
                    // A big home needs both a center and a windmill; once both exist it is never
                    // refused.
                    if (amountCenter == 0 || amountWindmill == 0)
                    {
                        posNumber = CreateBuilding();
                    }
                    else
                    {
                        amountBigHome++;
                    }
                    break;
                //Church
                case 7:
                    // A church needs a big home and passes one time in four.
                    if (amountBigHome == 0 || yes25Percent != 1)
                    {
                        posNumber = CreateBuilding();
                    }
                    else
                    {
                        amountChurch++;
                    }
                    break;
                //Market
                case 8:
                    // Markets are limited by big homes through integer halving. With 1 big home
                    // the limit is 1 / 2 = 0, so a second market is refused. With 3 big homes, 3 /
                    // 2 = 1, so a market is refused once 2 exist.
                    if (amountBigHome == 0 || amountMarket > (amountBigHome / 2))
                    {
                        posNumber = CreateBuilding();
                    }
                    else
                    {
                        amountMarket++;
                    }
                    break;
                //Small Home
                case 9:
                    // A small home must pass a coin flip, and once a luxury home exists it is also
                    // refused one time in four.
                    if (yes50Percent == 1)
                    {
                        posNumber = CreateBuilding();
                    }
                    else if (amountLuxuryHome > 0 && yes25Percent == 1)
                    {
                        posNumber = CreateBuilding();
                    }
                    else
                    {
                        amountSmallHome++;
                    }
                    break;
                //Tavern
                case 10:
                    // A tavern needs normal and big homes together to reach ten and passes two
                    // times in three.
                    if ((amountNormalHome + amountBigHome) < 10 || yes33Percent == 1)
                    {
                        posNumber = CreateBuilding();
                    }
                    else
                    {
                        amountTavern++;
                    }
                    break;
                //Park
                case 11:
                    // Parks are capped at one per big home and must pass a coin flip, so with no
                    // big home they are always refused.
                    if (amountPark >= amountBigHome || yes50Percent == 1)
                    {
                        posNumber = CreateBuilding();
                    }
                    else
                    {
                        amountPark++;
                    }
                    break;
                //Bakery
                case 12:
                    // A bakery needs a big home and passes two times in three.
                    if (amountBigHome == 0 || yes33Percent == 1)
                    {
                        posNumber = CreateBuilding();
                    }
                    else {
                        amountBakery++;
                    }
                    break;
                //Mine
                case 13:
                    // Mines need a big home, and they are rejected while (mountain tiles / 8) -
                    // mines is less than 1. With 40 mountain tiles this gives 5, so up to 5 mines
                    // are allowed, and none on an island without mountains.
                    if (amountBigHome == 0 || (((mountainTileCounter / 8) - amountMine) < 1))
                    {
                        posNumber = CreateBuilding();
                    }
                    else
                    {
                        amountMine++;
                    }
                    break;
                //Smithery
                case 14:
                    // A smithery needs a big home and a mine and passes one time in three.
                    if (amountBigHome == 0 || amountMine == 0 || yes33Percent != 1)
                    {
                        posNumber = CreateBuilding();
                    }
                    else
                    {
                        amountSmithery++;
                    }
                    break;
                //Monument
                case 15:
                    // At most three monuments are handed out, each one needing a coin flip.
                    if (amountMonument > 2 || yes50Percent == 1)
                    {
                        posNumber = CreateBuilding();
                    }
                    else
                    {
                        amountMonument++;
                    }
                    break;
                //Luxury Home
                case 16:
                    // A luxury home needs a smithery or a bakery to have been handed out.
                    if ((amountSmithery == 0) && (amountBakery == 0))
                    {
                        posNumber = CreateBuilding();
                    }
                    else {
                        amountLuxuryHome++;
                    }
                    break;
                default:
                    break;
            }
            // The returned id has had its counter raised in whichever call accepted it.
            return posNumber;
        }

        //Calculates the highScoreIncrease
        public void CalculateHighScore(bool addToCurrent)
        {
            // The pointer becomes map pixels by removing the pan offset and dividing by scale; all
            // three are ints, so the division is whole-number. It is then snapped to the grid as
            // in TryPlaceSomething, but without the size shift. With 10-pixel tiles and map point
            // 47, 23: x rounds 4.7 to 5, giving 50 - 10 = 40; y rounds (23 + 5) / 10 = 2.8 to 3,
            // giving 30 - 15 = 15.
            double x = (((mouseState.X - zoomAreaX) / scale));
            double y = (((mouseState.Y - zoomAreaY) / scale));
            int mouseToX = (int)((Math.Round((x) / xYSizeOfATile, 0) * xYSizeOfATile) - xYSizeOfATile);
            int mouseToY = (int)((Math.Round((y + (xYSizeOfATile / 2)) / xYSizeOfATile, 0) * xYSizeOfATile) - (xYSizeOfATile * 3 / 2));
            // GetRadius scales the held building's reach by the tile size; placed buildings closer
            // than this count as neighbours.
            int currentRadius = DataRetrievalClass.GetRadius(currentSelectedBuilding, xYSizeOfATile);

            //_____________ HighSore
            int positionHighscore = 0;

            //Goes through every "real" building 
            for (int i = 0; i < realAmountofBuildings; i++)
            {
                int positionBuilding = buildingPositionInBackground[i, 0];
                int posX = buildingPositionInBackground[i, 1];
                int posY = buildingPositionInBackground[i, 2];

                //Clear da ting
                buildingPositionInBackgroundModifierShowing[i, 0] = 0;
                buildingPositionInBackgroundModifierShowing[i, 0] = 0;
                // Distances are compared squared, between the snapped pointer and each stored
                // top-left corner. With radius 30, offsets of 20 and 10 give 400 + 100 = 500 <
                // 900, so that building counts. Offsets of 30 and 0 give 900, which does not.
                if (((mouseToX - posX) * (mouseToX - posX)) + ((mouseToY - posY) * (mouseToY - posY)) < (currentRadius * currentRadius))
                {
                    // GetPoints takes the placed building first and the held one second. The
                    // per-neighbour value is also stored so Draw can print it over that building.
                    int tempPositionHighscore = DataRetrievalClass.GetPoints(positionBuilding, currentSelectedBuilding);
                    positionHighscore += tempPositionHighscore;
                    buildingPositionInBackgroundModifierShowing[i, 0] = 1;
                    buildingPositionInBackgroundModifierShowing[i, 1] = tempPositionHighscore;
                }
            }

            // The held building's own base points are added once, whatever its neighbours.
            positionHighscore += DataRetrievalClass.GetBasePoints(currentSelectedBuilding);

            //Sets the increase
            buildingIncreaseToHighscore = positionHighscore;

            //Adds to the current hihgscore
            if (addToCurrent)
            {
                // Only TryPlaceSomething passes true, turning the previewed total into real score;
                // the preview calls from Update pass false.
                System.Console.WriteLine(highscoreCounter);
                //Add the current building increase to other things!
                currentScore += positionHighscore;
            }
        }

        //Tries to place the building
        public void TryPlaceSomething()
        {
            // Placement runs in four steps: snap the pointer to a pixel corner, read the terrain
            // cells under the footprint, test their bands, then test overlap with placed
            // buildings. Only when all pass is the building stored, scored and released from the
            // pointer. Otherwise it stays held and a message is logged.
            double mouseToXDouble = (((mouseState.X - zoomAreaX) / scale));
            double mouseToYDouble = (((mouseState.Y - zoomAreaY) / scale));
            Texture2D currentTexture = WhichBuilding(currentSelectedBuilding);

            //Not all of the training citys have the same start block!
            int compensateX = 0;
            int compensateY = 0;

            // The snap is shifted by texture size so the footprint lands under the pointer. Widths
            // of 10, 20 and 30 shift x by half a tile, nothing and minus half a tile. Heights of
            // 10, 20 and 30 shift y by a tile, half a tile and nothing, and other sizes get no
            // shift.
            if (currentTexture.Width == 10)
            {
                compensateX = xYSizeOfATile / 2;
            }
            else if (currentTexture.Width == 20)
            {
                compensateX = 0;
            }
            else if (currentTexture.Width == 30)
            {
                compensateX = -(xYSizeOfATile / 2);
            }

            if (currentTexture.Height == 10)
            {
                compensateY = xYSizeOfATile;
            }
            else if (currentTexture.Height == 20)
            {
                compensateY = xYSizeOfATile / 2;
            }
            else if (currentTexture.Height == 30)
            {
                compensateY = 0;
            }

            // This is the same rounding as CalculateHighScore, applied after the shift. With
            // 10-pixel tiles, a texture 10 wide and map x 43: (43 + 5) / 10 = 4.8 rounds to 5, so
            // the corner is 50 - 10 = 40.
            int mouseToX = (int)((Math.Round(((mouseToXDouble + compensateX) / xYSizeOfATile), 0) * xYSizeOfATile) - xYSizeOfATile);
            int mouseToY = (int)((Math.Round(((mouseToYDouble + compensateY) / xYSizeOfATile), 0) * xYSizeOfATile) - (xYSizeOfATile * 3 / 2));

            //All possible Footsteps of both buildings
            int width = 0;
            int height = 0;
            // BuildingSize fills the footprint in pixels; the code below divides by 10 to get the
            // number of cells covered in each direction.
            DataRetrievalClass.BuildingSize(currentSelectedBuilding, ref width, ref height, xYSizeOfATile);

            bool buildHere = true;

            // Subtracting the centring offset and dividing by tile size turns the snapped pixel
            // corner into the terrain column and row of its top-left cell.
            int pointX = (mouseToX - ((GraphicsDevice.Viewport.Width - (xYSizeOfATile * realArraySize)) / 2)) / xYSizeOfATile;
            int pointY = (mouseToY - ((GraphicsDevice.Viewport.Height - (xYSizeOfATile * realArraySize)) / 2)) / xYSizeOfATile;

            // The start cell is clamped so that the whole footprint stays inside the terrain
            // array, even when the pointer is over open water or the edge of the screen.
            if (pointX < 0)
            {
                pointX = 0;
            }
            if (pointX > gameWidthArray - width / 10)
            {
                pointX = gameWidthArray - width / 10;
            }
            if (pointY < 0)
            {
                pointY = 0;
            }
            if (pointY > gameHeightArray - height / 10)
            {
                pointY = gameHeightArray - height / 10;
            }

            // The footprint cells are copied column by column: for a 20 by 30 footprint, cell (j,
            // k) goes to index j * 3 + k, six values in all.
            int[] backgroundAllCurrentPoints = new int[(width * height) / 100];
            for (int j = 0; j < width / 10; j++)
            {
                for (int k = 0; k < height / 10; k++)
                {
                    backgroundAllCurrentPoints[(j * height / 10) + k] = backgroundTextureArray[pointX + j, pointY + k];
                }
            }

            //Can the building be placed?
            bool onlyOnMountains = false;
            // Id 13, the mine in WhichBuilding, reverses the terrain rule below.
            if (currentSelectedBuilding == 13)
            {
                onlyOnMountains = true;
            }

            // Each cell is compared by band with the next one through GetTier, so the whole
            // footprint must lie in one band, and the loop runs at least once. For a one-cell
            // footprint the partner value stays 0, which GetTier puts in band 1.
            for (int i = 0; i < Math.Max(backgroundAllCurrentPoints.Length - 1, 1); i++)
            {
                int valueOne = backgroundAllCurrentPoints[i];
                int valueTwo = 0;
                if (backgroundAllCurrentPoints.Length - 1 != 0)
                {
                    valueTwo = backgroundAllCurrentPoints[i + 1];
                }

                valueOne = GetTier(valueOne);
                valueTwo = GetTier(valueTwo);

                if (!onlyOnMountains)
                {
                    // Other buildings may not stand on water, below -30, or on mountain, 90 and
                    // up, so they need the two main bands or stone.
                    if (backgroundAllCurrentPoints[i] < secondaryMainStartValue || backgroundAllCurrentPoints[i] >= mountainStartValue || valueOne != valueTwo)
                    {
                        buildHere = false;
                        break;
                    }
                }
                else
                {
                    //The mine can only be placed on the mountains
                    if (backgroundAllCurrentPoints[i] < mountainStartValue || valueOne != valueTwo)
                    {
                        buildHere = false;
                        break;
                    }
                }
            }

            //Are there other buildings in the way? 
            if (buildHere == true)
            {
                // Overlap is tested in pixel space against every stored rectangle.
                // Rectangle.Intersects does not count shared edges, so buildings can stand side by
                // side.
                for (int i = 0; i < realAmountofBuildings; i++)
                {
                    int otherX = buildingPositionInBackground[i, 1];
                    int otherY = buildingPositionInBackground[i, 2];
                    int otherWidth = buildingPositionInBackground[i, 3];
                    int otherHeigth = buildingPositionInBackground[i, 4];
                    Rectangle rectangleOne = new Rectangle(otherX, otherY, otherWidth, otherHeigth);
                    Rectangle rectangleTwo = new Rectangle(mouseToX, mouseToY, width, height);

                    if (rectangleOne.Intersects(rectangleTwo))
                    {
                        buildHere = false;
                        break;
                    }
                }
            }
            else
            {
                buildHere = false;
            }

            if (buildHere == true)
            {
                // The new row is written at realAmountofBuildings before the count rises.
                // CalculateHighScore below therefore loops only over earlier buildings, and the
                // new one does not score against itself.
                buildingPositionInBackground[realAmountofBuildings, 0] = currentSelectedBuilding;
                buildingPositionInBackground[realAmountofBuildings, 1] = mouseToX;
                buildingPositionInBackground[realAmountofBuildings, 2] = mouseToY;
                buildingPositionInBackground[realAmountofBuildings, 3] = width;
                buildingPositionInBackground[realAmountofBuildings, 4] = height;

                //And then clear the Highscore Array so that no highscore increase displays anymore!
                for (int i = 0; i < realAmountofBuildings; i++)
                {
                    // Old neighbour values are cleared so no numbers stay on screen after the
                    // drop.
                    buildingPositionInBackgroundModifierShowing[i, 0] = 0;
                    buildingPositionInBackgroundModifierShowing[i, 1] = 0;
                }

                //This finalized the highscore after the Building has been placed
                CalculateHighScore(true);

                // Releasing the building brings the cursor back, mirroring the pick-up in
                // WhatWasClicked.
                isSomethingClicked = false;
                IsMouseVisible = true;
                graphics.ApplyChanges();
                realAmountofBuildings++;
            }
            else
            {
                System.Console.WriteLine("The Building coudn't be placed!");
            }
        }

        /// <summary>
        /// Returns the band 0 to 4 for a terrain value, using the same limits as TileCounter and
        /// Draw. For example, -31 gives 0, -30 gives 1, 10 gives 2, 55 gives 3 and 90 gives 4.
        /// </summary>
        public int GetTier(int terrainValue)
        {
            if (terrainValue < secondaryMainStartValue)
            {
                return 0;
            }
            else if (terrainValue < mainStartValue)
            {
                return 1;
            }
            else if (terrainValue < stoneStartValue)
            {
                return 2;
            }
            else if (terrainValue < mountainStartValue)
            {
                return 3;
            }
            else
            {
                return 4;
            }
        }

        //This methode takes the selected building back into the container!
        public void PutBuildingBack()
        {
            // Returns the held id to the tray. An existing stack grows by one; otherwise the id
            // goes into the slot at containorBuildingCounter with a count of 1. The flag then lets
            // Update redo the tray bookkeeping.
            int posInArray = 0;
            if (ContainorClass.BuildingExistsInContainorArray(currentSelectedBuilding, ref posInArray, containorBuildingCounter, buildingContainorArray))
            {
                //The value is changeged
                buildingContainorArray[posInArray, 1]++;
            }
            else
            {
                buildingContainorArray[containorBuildingCounter, 0] = currentSelectedBuilding;
                buildingContainorArray[containorBuildingCounter, 1] = 1;
            }

            //Makes the changes final, so the array can be changed step by step into the correct apperance!
            containorChanged = true;

            isSomethingClicked = false;
            IsMouseVisible = true;
            graphics.ApplyChanges();
        }
        #endregion

        //____DRAW________//
        protected override void Draw(GameTime gameTime)
        {
            //If we are in the Menu
            if (myGameState == GameStates.Menu || myGameState == GameStates.ChangingNickname || myGameState == GameStates.Highscore)
            {
                // Draw renders one screen per frame, chosen by the state. The menu-type screens
                // are drawn into the menu target at canvas size and then copied to the back
                // buffer.
                GraphicsDevice.SetRenderTarget(menu);
                GraphicsDevice.Clear(new Color(47, 166, 168));

                spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null);
                //TileMap of the back
                spriteBatch.Draw(menuBack, new Rectangle(0, 0, width, height), Color.White);
                //TileMap of the front!
                spriteBatch.Draw(menuFront, new Rectangle(0, 0, width, height), Color.White);

                if (myGameState == GameStates.ChangingNickname)
                {
                    spriteBatch.Draw(white, new Rectangle(0, 0, width, height), Color.White * 0.3f);
                    spriteBatch.Draw(nameChange, new Rectangle(0, 0, width, height), Color.White);

                    // The name is centred by its measured size and placed a seventh of the
                    // viewport height below the centre.
                    int posX = (int)amountOfBuildings.MeasureString(currentPlayer).X;
                    int posY = (int)amountOfBuildings.MeasureString(currentPlayer).Y;

                    //Drawn last so it is over overything!
                    spriteBatch.DrawString(amountOfBuildings, currentPlayer, new Vector2((GraphicsDevice.Viewport.Width - posX) / 2, ((GraphicsDevice.Viewport.Height - posY) / 2) + (GraphicsDevice.Viewport.Height / 7)), Color.White);
                }

                // The file is read on every frame this screen is shown. Entry 0 is a centred line;
                // entries 1 to 4 form two pairs shifted left and right by a fifth of the width, a
                // twelfth and a sixth of the height below the centre.
                if (myGameState == GameStates.Highscore)
                {
                    //Load the Highscores
                    DataSavingClass.HighScoreData hLoadedData = DataSavingClass.LoadHighScores(highScoresFilename, specificFolder);

                    spriteBatch.Draw(white, new Rectangle(0, 0, width, height), Color.White * 0.3f);
                    spriteBatch.Draw(highscoreBackground, new Rectangle(0, 0, width, height), Color.White);

                    //Display
                    int posX = (int)amountOfBuildings.MeasureString("1. " + hLoadedData.playerName[0] + " | " + hLoadedData.playerScore[0].ToString()).X;
                    int posY = (int)amountOfBuildings.MeasureString("1. " + hLoadedData.playerName[0] + " | " + hLoadedData.playerScore[0].ToString()).Y;
                    spriteBatch.DrawString(amountOfBuildings, "1. " + hLoadedData.playerName[0] + " | " + hLoadedData.playerScore[0].ToString(), new Vector2((GraphicsDevice.Viewport.Width - posX) / 2, (GraphicsDevice.Viewport.Height - posY) / 2), Color.White);

                    posX = (int)amountOfBuildings.MeasureString("2. " + hLoadedData.playerName[1] + " | " + hLoadedData.playerScore[1].ToString()).X;
                    posY = (int)amountOfBuildings.MeasureString("2. " + hLoadedData.playerName[1] + " | " + hLoadedData.playerScore[1].ToString()).Y;
                    spriteBatch.DrawString(amountOfBuildings, "2. " + hLoadedData.playerName[1] + " | " + hLoadedData.playerScore[1].ToString(), new Vector2(((GraphicsDevice.Viewport.Width - posX) / 2) - (GraphicsDevice.Viewport.Width / 5), ((GraphicsDevice.Viewport.Height - posY) / 2) + (GraphicsDevice.Viewport.Height / 12)), Color.White);

                    posX = (int)amountOfBuildings.MeasureString("3. " + hLoadedData.playerName[2] + " | " + hLoadedData.playerScore[2].ToString()).X;
                    posY = (int)amountOfBuildings.MeasureString("3. " + hLoadedData.playerName[2] + " | " + hLoadedData.playerScore[2].ToString()).Y;
                    spriteBatch.DrawString(amountOfBuildings, "3. " + hLoadedData.playerName[2] + " | " + hLoadedData.playerScore[2].ToString(), new Vector2(((GraphicsDevice.Viewport.Width - posX) / 2) + (GraphicsDevice.Viewport.Width / 5), ((GraphicsDevice.Viewport.Height - posY) / 2) + (GraphicsDevice.Viewport.Height / 12)), Color.White);

                    posX = (int)amountOfBuildings.MeasureString("4. " + hLoadedData.playerName[3] + " | " + hLoadedData.playerScore[3].ToString()).X;
                    posY = (int)amountOfBuildings.MeasureString("4. " + hLoadedData.playerName[3] + " | " + hLoadedData.playerScore[3].ToString()).Y;
                    spriteBatch.DrawString(amountOfBuildings, "4. " + hLoadedData.playerName[3] + " | " + hLoadedData.playerScore[3].ToString(), new Vector2(((GraphicsDevice.Viewport.Width - posX) / 2) - (GraphicsDevice.Viewport.Width / 5), ((GraphicsDevice.Viewport.Height - posY) / 2) + (GraphicsDevice.Viewport.Height / 6)), Color.White);

                    posX = (int)amountOfBuildings.MeasureString("5. " + hLoadedData.playerName[4] + " | " + hLoadedData.playerScore[4].ToString()).X;
                    posY = (int)amountOfBuildings.MeasureString("5. " + hLoadedData.playerName[4] + " | " + hLoadedData.playerScore[4].ToString()).Y;
                    spriteBatch.DrawString(amountOfBuildings, "5. " + hLoadedData.playerName[4] + " | " + hLoadedData.playerScore[4].ToString(), new Vector2(((GraphicsDevice.Viewport.Width - posX) / 2) + (GraphicsDevice.Viewport.Width / 5), ((GraphicsDevice.Viewport.Height - posY) / 2) + (GraphicsDevice.Viewport.Height / 6)), Color.White);

                }


                spriteBatch.End();

                // Setting the null target selects the back buffer, where the finished menu target
                // is copied.
                GraphicsDevice.SetRenderTarget(null);

                spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null);
                spriteBatch.Draw(menu, new Rectangle(0, 0, width, height), Color.White);
                spriteBatch.End();

            }
            //If we are playing the Game
            else if (myGameState == GameStates.Playing || myGameState == GameStates.GameOver || myGameState == GameStates.Paused)
            {

                // During play each layer is drawn into its own target first: water backdrop, tile
                // map with buildings, tray frame, tray icons, score box, buttons, held building
                // and overlay. All are composed onto the back buffer at the end.
                GraphicsDevice.SetRenderTarget(backgroundColor);
                GraphicsDevice.Clear(new Color(47, 166, 168));

                GraphicsDevice.SetRenderTarget(nativeRenderTarget);
                GraphicsDevice.Clear(new Color(47, 166, 168));

                // Chooses the textures for the two main bands: 1 gives ice, 2 gives mud, and any
                // other value gives grass.
                switch (startblock)
                {
                    case 1:
                        mainTexture = ice1Texture;
                        secondMainTexture = ice2Texture;
                        break;
                    case 2:
                        mainTexture = mudTexture;
                        secondMainTexture = lightMudTexture;
                        break;
                    default:
                        mainTexture = darkGrassTexture;
                        secondMainTexture = grassTexture;
                        break;
                }

                spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null);

                //Draws the tilemap back ground :D
                for (int j = 0; j < gameHeightArray; j++)
                {
                    for (int i = 0; i < gameWidthArray; i++)
                    {
                        // Each cell is a square of xYSizeOfATile pixels offset by the centring
                        // values from Update, and the band tests match GetTier.
                        Rectangle currDestRect = new Rectangle(arrayStartPositionX + (i * xYSizeOfATile), arrayStartPositionY + j * xYSizeOfATile, xYSizeOfATile, xYSizeOfATile);
                        Texture2D currentDrawing = mainTexture;

                        //Pronounced in the greatest way possible
                        if (backgroundTextureArray[i, j] < secondaryMainStartValue)
                        {
                            currentDrawing = waterTexture;
                        }
                        else if (backgroundTextureArray[i, j] < mainStartValue)
                        {
                            currentDrawing = secondMainTexture;
                        }
                        else if (backgroundTextureArray[i, j] < stoneStartValue)
                        {
                            currentDrawing = mainTexture;
                        }
                        else if (backgroundTextureArray[i, j] < mountainStartValue)
                        {
                            currentDrawing = stoneTexture;
                        }
                        else
                        {
                            currentDrawing = darkStoneTexture;
                        }
                        spriteBatch.Draw(currentDrawing, currDestRect, Color.White);
                    }
                }


                //Go through all the buildings saved and draw them!
                for (int i = 0; i < realAmountofBuildings; i++)
                {
                    int tempBuilding = buildingPositionInBackground[i, 0];
                    Texture2D tempTexture = WhichBuilding(tempBuilding);

                    //The window offset
                    int windowOffsetX = 0;
                    int windowOffsetY = 0;
                    // In full screen the stored positions get half the difference between viewport
                    // and canvas as an offset; the vertical offset is reduced by a tile first.
                    if (graphics.IsFullScreen)
                    {
                        windowOffsetX = (GraphicsDevice.Viewport.Width - width) / 2;
                        windowOffsetY = ((GraphicsDevice.Viewport.Height - height) - xYSizeOfATile) / 2;
                    }

                    int posX = buildingPositionInBackground[i, 1] + windowOffsetX;
                    int posY = buildingPositionInBackground[i, 2] + windowOffsetY;

                    int posWidth = buildingPositionInBackground[i, 3];
                    int posHeight = buildingPositionInBackground[i, 4];

                    spriteBatch.Draw(tempTexture, new Rectangle(posX, posY, posWidth, posHeight), Color.White);

                    // Neighbour points from CalculateHighScore are printed just inside a
                    // building's corner, and only while a building is held.
                    if (buildingPositionInBackgroundModifierShowing[i, 0] == 1 && isSomethingClicked)
                    {
                        int hValueOne = buildingPositionInBackgroundModifierShowing[i, 1];
                        spriteBatch.DrawString(scoreIncreaseOther, hValueOne.ToString(), new Vector2(posX + 2, (posY + 3)), Color.White);
                    }
                }


                spriteBatch.End();

                //The Building Containor
                GraphicsDevice.SetRenderTarget(buildingContainor);
                GraphicsDevice.Clear(Color.Transparent);

                //Draws the building containor!

                //Finds out the middleSegment parm!
                //Adjust the Width so that the middle doesn't go down too much!
                if (middleSegments < 0)
                {
                    middleSegments = 0;
                }

                // widthContainor is the frame's natural size in texture pixels, while each part is
                // drawn into the canvas-sized target with its share of the canvas width. If the
                // left and right pieces were 20 pixels wide and the middle 10, two middle segments
                // give a total of 60. The parts then get 1400 * 20 / 60 = 466 and 1400 * 10 / 60 =
                // 233 pixels.
                int widthContainor = buildingContainorLeft.Width + (buildingContainorMiddle.Width * middleSegments) + buildingContainorRight.Width;
                int heightContainor = buildingContainorMiddle.Height;

                //The estimated translation /// Weiterziehung
                int partOne = (width * buildingContainorLeft.Width) / (buildingContainorLeft.Width + (buildingContainorMiddle.Width * middleSegments) + (buildingContainorRight.Width));
                int partTwo = width * buildingContainorMiddle.Width / (buildingContainorLeft.Width + (buildingContainorMiddle.Width * middleSegments) + (buildingContainorRight.Width));
                int partThree = width * buildingContainorRight.Width / (buildingContainorLeft.Width + (buildingContainorMiddle.Width * middleSegments) + (buildingContainorRight.Width));
                spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null);

                //The compensation
                int rightPieceShift = 0;
                // With middle pieces present, the right piece moves 3 pixels left, and the pieces
                // are drawn a few pixels wider than their share so they overlap slightly.
                if (middleSegments > 0)
                {
                    rightPieceShift = -3;
                }

                spriteBatch.Draw(buildingContainorLeft, new Rectangle(0, 0, partOne, height), Color.Red);
                for (int i = 1; i <= middleSegments; i++)
                {
                    spriteBatch.Draw(buildingContainorMiddle, new Rectangle(partOne + ((i - 1) * partTwo), 0, partTwo + 5, height), Color.Red);
                }
                spriteBatch.Draw(buildingContainorRight, new Rectangle((width - partThree) + rightPieceShift, 0, partThree + 10, height), Color.Red);

                spriteBatch.End();


                GraphicsDevice.SetRenderTarget(buildingsInTheContainor);
                GraphicsDevice.Clear(Color.Transparent);



                spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null);
                // Icons are laid out at the tray's natural size and spaced evenly. With four
                // stacks on a tray 300 wide, the spacing is 300 / 5 = 60, so icon centres sit at
                // 60, 120, 180 and 240.
                if (containorBuildingCounter > 0)
                {
                    // This local scale hides the zoom field inside this block only. It is the tray
                    // height in whole tens times 8, so a tray 64 high gives 6 * 8 = 48.
                    int scale = (heightContainor / 10) * 8;
                    int iconSpacing = widthContainor / (containorBuildingCounter + 1);
                    for (int i = 1; i <= containorBuildingCounter; i++)
                    {
                        int cBuilding = buildingContainorArray[i - 1, 0];
                        int amountInStack = buildingContainorArray[i - 1, 1];
                        Texture2D cTexture = WhichBuilding(cBuilding);

                        int cWidth = 0;
                        int cHeight = 0;
                        DataRetrievalClass.BuildingSize(cBuilding, ref cWidth, ref cHeight, xYSizeOfATile);


                        if (cWidth <= cHeight)
                        {
                            // scale / cHeight is integer division, so the factor is a whole number.
                            // A footprint larger than scale gets a factor of 0.
                            cWidth = cWidth * (scale / cHeight);
                            cHeight = cHeight * (scale / cHeight);
                        }
                        else
                        {
                            cHeight = cHeight * (scale / cWidth);
                            cWidth = cWidth * (scale / cWidth);
                        }

                        // Each icon is centred on its spacing mark across and on the tray height
                        // down. The stack count is printed at its corner only for stacks of two or
                        // more.
                        int cPosX = (iconSpacing * i) - (cWidth / 2);
                        int cPosY = (heightContainor - cHeight) / 2;

                        spriteBatch.Draw(cTexture, new Rectangle(cPosX, cPosY, cWidth, cHeight), Color.White);
                        if (amountInStack > 1)
                        {
                            spriteBatch.DrawString(amountOfBuildings, amountInStack.ToString(), new Vector2(cPosX, cPosY), Color.White);
                        }
                    }
                }

                spriteBatch.End();

                //Implements the highscore box!
                int containorPosX = (GraphicsDevice.Viewport.Width - widthContainor) / 2;
                int containorPosY = ((GraphicsDevice.Viewport.Height - heightContainor) / 13) * 12;

                //Highscore increase goes over the other :D
                GraphicsDevice.SetRenderTarget(highscoreShowing);
                GraphicsDevice.Clear(Color.Transparent);

                // The score box is drawn on a canvas-sized target and later shrunk to a square a
                // fifth of the canvas high. Its 10 by 10 grid makes tiles 140 by 95 pixels.
                int amountInHighscoreBox = 10;
                int localScaleXBox = width / amountInHighscoreBox;
                int localScaleYBox = height / amountInHighscoreBox;

                spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null);
                // Ring tiles light white as the score moves from lastHighscore toward
                // nextHighscore: step i lights once the progress reaches i fortieths of the gap.
                // With goals 6 and 12 each step is 0.15, so a score of 9 lights every step up to i
                // = 20.
                for (int i = 0; i < amountInHighscoreBox * 4 - 1;i++)
                {
                    if (i < amountInHighscoreBox)
                    {
                        if (currentScore - lastHighscore >= ((nextHighscore - lastHighscore) / (amountInHighscoreBox * 4)) * i)
                        {
                            spriteBatch.Draw(highscoreTexture, new Rectangle((localScaleXBox) * (amountInHighscoreBox - i), height - localScaleYBox, localScaleXBox, localScaleYBox), Color.White);
                        }
                        else
                        {
                            spriteBatch.Draw(highscoreTexture, new Rectangle((localScaleXBox) * (amountInHighscoreBox - i), height - localScaleYBox, localScaleXBox, localScaleYBox), Color.Black);
                        }
                    }
                    if (i < amountInHighscoreBox * 2)
                    {
                        if (currentScore - lastHighscore >= ((nextHighscore - lastHighscore) / (amountInHighscoreBox * 4)) * i)
                        {
                            spriteBatch.Draw(highscoreTexture, new Rectangle(0, (height - (localScaleYBox * (i - amountInHighscoreBox))), localScaleXBox, localScaleYBox), Color.White);
                        }
                        else
                        {
                            spriteBatch.Draw(highscoreTexture, new Rectangle(0, (height - (localScaleYBox * (i - amountInHighscoreBox))), localScaleXBox, localScaleYBox), Color.Black);
                        }
                    }
                    if (i < amountInHighscoreBox * 3)
                    {
                        if (currentScore - lastHighscore >= ((nextHighscore - lastHighscore) / (amountInHighscoreBox * 4)) * i)
                        {
                            spriteBatch.Draw(highscoreTexture, new Rectangle((localScaleXBox * (i - (amountInHighscoreBox * 2))), 0, localScaleXBox, localScaleYBox), Color.White);
                        }
                        else
                        {
                            spriteBatch.Draw(highscoreTexture, new Rectangle((localScaleXBox * (i - (amountInHighscoreBox * 2))), 0, localScaleXBox, localScaleYBox), Color.Black);
                        }
                    }
                    else
                    {
                        if (currentScore - lastHighscore >= ((nextHighscore - lastHighscore) / (amountInHighscoreBox * 4)) * i)
                        {
                            spriteBatch.Draw(highscoreTexture, new Rectangle((width - localScaleXBox), localScaleYBox * (i - (amountInHighscoreBox * 3)), localScaleXBox, localScaleYBox), Color.White);
                        }
                        else
                        {
                            spriteBatch.Draw(highscoreTexture, new Rectangle((width - localScaleXBox), localScaleYBox * (i - (amountInHighscoreBox * 3)), localScaleXBox, localScaleYBox), Color.Black);
                        }
                    }
                }

                spriteBatch.Draw(darkStoneTexture, new Rectangle(width - localScaleXBox, height - localScaleYBox, width - ((width - localScaleXBox) * 2), height - ((height - localScaleYBox) * 2)), Color.White * 0.7f);

                //_______________________________
                //this shows the actual amount of highscore
                int currentHighscorePosX = (int)score.MeasureString((currentScore.ToString()) + " / " + nextHighscore.ToString()).X;
                int currentHighscorePosY = (int)score.MeasureString((currentScore.ToString()) + " / " + nextHighscore.ToString()).Y;

                spriteBatch.DrawString(score, (currentScore.ToString()) + " / " + nextHighscore.ToString(), new Vector2((width - currentHighscorePosX) / 2, (height - currentHighscorePosY) / 2), Color.White);

                spriteBatch.End();

                GraphicsDevice.SetRenderTarget(gameButtons);
                GraphicsDevice.Clear(Color.Transparent);

                spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null);

                spriteBatch.Draw(inGameButtons, new Rectangle(0, 0, width, height), Color.White);
                // The next-island art is laid over the buttons only once the island is won,
                // matching when WhatWasClicked accepts that button.
                if (canGoToNextIsland == true)
                {
                    spriteBatch.Draw(nextIslandTexture, new Rectangle(0, 0, width, height), Color.White);
                }

                spriteBatch.End();

                GraphicsDevice.SetRenderTarget(buildingAttachedToMouse);
                GraphicsDevice.Clear(Color.Transparent);

                int attachedHeigth = 0;
                int attachedWidth = 0;

                //When something is clciked!
                if (isSomethingClicked)
                {
                    // The held building's texture fills the whole target. At composition the
                    // target is shrunk to a size from BuildingSize times zoom and centred on the
                    // pointer.
                    spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null);
                    if (isSomethingClicked)
                    {
                        Texture2D toDrawTexture = WhichBuilding(currentSelectedBuilding);
                        int toDrawWidth = 0;
                        int toDrawHeight = 0;
                        DataRetrievalClass.BuildingSize(currentSelectedBuilding, ref toDrawHeight, ref toDrawWidth, xYSizeOfATile);

                        toDrawWidth *= scale;
                        toDrawHeight *= scale;
                        spriteBatch.Draw(toDrawTexture, new Rectangle(0, 0, width, height), Color.White);
                        attachedWidth = toDrawHeight;
                        attachedHeigth = toDrawWidth;
                    }

                    int positionX = 0;
                    // The longer the number, the further left and up the points text moves. For +5
                    // the offset is -300, which puts it at (1400 - 300) / 2 = 550 and (950 - 300)
                    // / 2 = 325.
                    if (buildingIncreaseToHighscore < 10)
                    {
                        positionX = -300;
                    }
                    else if (buildingIncreaseToHighscore >= 10 && buildingIncreaseToHighscore < 100)
                    {
                        positionX = -350;
                    }
                    else
                    {
                        positionX = -450;
                    }

                    string sign = "+";
                    // A plus sign is added only for positive values; negative values print their
                    // own minus.
                    if (buildingIncreaseToHighscore <= 0)
                    {
                        sign = "";
                    }

                    spriteBatch.DrawString(scoreIncrease, sign + buildingIncreaseToHighscore.ToString(), new Vector2((width + positionX) / 2, (height + positionX) / 2), Color.White);
                    spriteBatch.End();
                }

                //The game when either over or paused!
                if (myGameState == GameStates.GameOver)
                {
                    // Game over and pause share one double-size target: a 70 percent white wash
                    // with centred text lines at fixed fractions of the viewport height.
                    GraphicsDevice.SetRenderTarget(gamePauseOrGameOver);
                    GraphicsDevice.Clear(Color.Transparent);
                    spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null);
                    spriteBatch.Draw(white, new Rectangle(-width / 2, -height / 2, width * 2, height * 2), Color.White * 0.7f);

                    int pausePosX = (int)score.MeasureString("GameOver").X;
                    int pausePosY = (int)score.MeasureString("GameOver").Y;
                    spriteBatch.DrawString(score, "GameOver", new Vector2((GraphicsDevice.Viewport.Width - pausePosX) / 2, (GraphicsDevice.Viewport.Height - pausePosY) / 2), Color.Black);
                    pausePosX = (int)alphBetaGenerealText.MeasureString("Press ESC or MB2 to get back to the Menu").X;
                    pausePosY = (int)alphBetaGenerealText.MeasureString("Press ESC or MB2 to get back to the Menu").Y;
                    spriteBatch.DrawString(alphBetaGenerealText, "Press ESC or MB2 to get back to the Menu", new Vector2((GraphicsDevice.Viewport.Width - pausePosX) / 2, ((GraphicsDevice.Viewport.Height - pausePosY) / 2) + (GraphicsDevice.Viewport.Height / 14)), Color.Black);

                    spriteBatch.End();
                }
                if (myGameState == GameStates.Paused)
                {
                    GraphicsDevice.SetRenderTarget(gamePauseOrGameOver);
                    GraphicsDevice.Clear(Color.Transparent);
                    spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null);
                    spriteBatch.Draw(white, new Rectangle(-width / 2, -height / 2, width * 2, height * 2), Color.White * 0.7f);
                    int pausePosX = (int)score.MeasureString("Paused").X;
                    int pausePosY = (int)score.MeasureString("Paused").Y;
                    spriteBatch.DrawString(score, "Paused", new Vector2((GraphicsDevice.Viewport.Width - pausePosX) / 2, (GraphicsDevice.Viewport.Height - pausePosY) / 2), Color.Black);
                    pausePosX = (int)alphBetaGenerealText.MeasureString("Press ESC or MB2 to get back to the Game").X;
                    pausePosY = (int)alphBetaGenerealText.MeasureString("Press ESC or MB2 to get back to the Game").Y;
                    spriteBatch.DrawString(alphBetaGenerealText, "Press ESC or MB2 to get back to the Game", new Vector2((GraphicsDevice.Viewport.Width - pausePosX) / 2, ((GraphicsDevice.Viewport.Height - pausePosY) / 2) + (GraphicsDevice.Viewport.Height / 14)), Color.Black);
                    pausePosX = (int)alphBetaGenerealText.MeasureString("Press SPACEBAR or MB1 to get back the the Menu").X;
                    pausePosY = (int)alphBetaGenerealText.MeasureString("Press SPACEBAR or MB1 to get back the the Menu").Y;
                    spriteBatch.DrawString(alphBetaGenerealText, "Press SPACEBAR or MB1 to get back the the Menu", new Vector2((GraphicsDevice.Viewport.Width - pausePosX) / 2, ((GraphicsDevice.Viewport.Height - pausePosY) / 2) + (GraphicsDevice.Viewport.Height / 10)), Color.Black);
                    pausePosX = (int)alphBetaGenerealText.MeasureString("(The Highscore will be saved)").X;
                    pausePosY = (int)alphBetaGenerealText.MeasureString("(The Highscore will be saved)").Y;
                    spriteBatch.DrawString(alphBetaGenerealText, "(The Highscore will be saved)", new Vector2((GraphicsDevice.Viewport.Width - pausePosX) / 2, ((GraphicsDevice.Viewport.Height - pausePosY) / 2) + (GraphicsDevice.Viewport.Height / 7.7f)), Color.Black);
                    spriteBatch.End();
                }

                GraphicsDevice.SetRenderTarget(null);

                //Implements the building box!
                containorPosX = (GraphicsDevice.Viewport.Width - widthContainor) / 2;
                // The tray position is computed again with the same formulas for the back buffer
                // pass.
                containorPosY = ((GraphicsDevice.Viewport.Height - heightContainor) / 13) * 12;

                //Implements the highscore box!
                int highscorePosX = containorPosY - ((height / 5) - heightContainor) + 10;
                // In the Draw call below, highscorePosX is the score box's top edge and
                // highscorePosY its left edge. The box is a square of height / 5, 190 pixels.
                int highscorePosY = (GraphicsDevice.Viewport.Height - highscorePosX) - (height / 5) + 10;

                // The click boxes that WhatWasClicked uses are refreshed here. Each is a square
                // two thirds of the tray height, centred on its icon's spacing mark and starting a
                // sixth of the height down. With a tray 60 high at x 500 and three stacks on a
                // width of 400, the first box is 40 wide at x 500 + 100 - 20 = 580.
                for (int i = 1; i <= containorBuildingCounter; i++)
                {
                    buildingPositionInContainor[i - 1, 0] = (containorPosX + (i * (widthContainor / (containorBuildingCounter + 1)))) - ((heightContainor / 3) * 2 / 2);
                    buildingPositionInContainor[i - 1, 1] = containorPosY + (heightContainor / 6);
                    buildingPositionInContainor[i - 1, 2] = (heightContainor / 3) * 2;
                }

                // PointClamp sampling keeps the pixel art sharp when the map is stretched by zoom.
                // Layers drawn later cover earlier ones.
                spriteBatch.Begin(SpriteSortMode.Deferred, null, SamplerState.PointClamp, null, null);
                spriteBatch.Draw(backgroundColor, backgroundRectangle, Color.White);
                spriteBatch.Draw(nativeRenderTarget, actualScreenRectangle, Color.White);
                spriteBatch.Draw(highscoreShowing, new Rectangle(highscorePosY, highscorePosX, height / 5, height / 5), Color.White);
                spriteBatch.Draw(gameButtons, new Rectangle(0, 0, width, height), Color.White);
                if (containorBuildingCounter > 0)
                {
                    spriteBatch.Draw(buildingContainor, new Rectangle(containorPosX, containorPosY, widthContainor, heightContainor), Color.White);
                    spriteBatch.Draw(buildingsInTheContainor, new Rectangle(containorPosX, containorPosY, widthContainor, heightContainor), new Rectangle(0, 0, widthContainor, heightContainor), Color.White);
                }
                if (isSomethingClicked)
                {
                    // The held building is centred on the pointer, using the sizes stored while
                    // its target was drawn.
                    spriteBatch.Draw(buildingAttachedToMouse, new Rectangle(mouseState.X - (attachedWidth / 2), mouseState.Y - (attachedHeigth / 2), attachedWidth, attachedHeigth), Color.White);
                }



                // The overlay covers the whole screen and reaches half a canvas beyond each edge.
                if (myGameState == GameStates.Paused || myGameState == GameStates.GameOver)
                {
                    spriteBatch.Draw(gamePauseOrGameOver, new Rectangle(-width / 2, -height / 2, width * 2, height * 2), Color.White);
                }


                spriteBatch.End();
            }
            else if (myGameState == GameStates.Guide)
            {
                // The guide is a single full-canvas image drawn through the menu target.
                GraphicsDevice.SetRenderTarget(menu);
                GraphicsDevice.Clear(new Color(47, 166, 168));

                spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null);
                spriteBatch.Draw(guideMenuTexture, new Rectangle(0, 0, width, height), Color.White);
                spriteBatch.End();

                GraphicsDevice.SetRenderTarget(null);

                spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null);
                spriteBatch.Draw(menu, new Rectangle(0, 0, width, height), Color.White);
                spriteBatch.End();

            }
            else if (myGameState == GameStates.ShowBuildingStats)
            {
                // Shows the chosen building at four times its size with its footprint, range and
                // allowed ground, then a 4 by 4 grid with the points each building gives the
                // chosen one as a neighbour. The tile size 10 is passed, so footprints read as 10
                // pixels per cell.
                GraphicsDevice.SetRenderTarget(menu);
                GraphicsDevice.Clear(new Color(47, 166, 168));

                spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null);
                spriteBatch.Draw(guideBuildingMenuTexture, new Rectangle(0, 0, width, height), Color.White);

                //The upper guide
                int opWidth = 0;
                int opHeight = 0;
                DataRetrievalClass.BuildingSize(buildingToShow, ref opWidth, ref opHeight, 10);
                System.Console.WriteLine("buildingToShow: " + buildingToShow.ToString());

                spriteBatch.Draw(WhichBuilding(buildingToShow), new Rectangle(160, 250, opWidth * 4, opHeight * 4), Color.White);
                spriteBatch.DrawString(alphBetaGenerealText, "X-Tiles: " + (opWidth / 10).ToString() + " Y-Tiles: " + (opHeight / 10).ToString() + " (Pixels X: " + opWidth.ToString() + ", Pixels Y:" + opHeight.ToString() + ")", new Vector2(200 + (opWidth * 4), 250), Color.White);
                spriteBatch.DrawString(alphBetaGenerealText, "Range in Pixels: " + DataRetrievalClass.GetRadius(buildingToShow, 10).ToString(), new Vector2(200 + (opWidth * 4), 290), Color.White);
                spriteBatch.DrawString(alphBetaGenerealText, "Placable on: " + DataRetrievalClass.GetPlacableText(buildingToShow), new Vector2(200 + (opWidth * 4), 330), Color.White);

                //Draws every building, seperated by columns ~240
                for (int i = 0; i <= 3; i++)
                {
                    for (int j = 1; j <= 4; j++)
                    {
                        // localBuildingID runs from 1 to 16: column i holds ids 4i + 1 to 4i + 4,
                        // with columns 300 pixels apart and rows 110 pixels apart.
                        int localBuildingID = (i * 4) + j;
                        DataRetrievalClass.BuildingSize(localBuildingID, ref opWidth, ref opHeight, 10);

                        spriteBatch.Draw(WhichBuilding(localBuildingID), new Rectangle(160 + (i * 300), 300 + j * 110, opWidth * 3, opHeight * 3), Color.White);
                        spriteBatch.DrawString(alphBetaGenerealText, ((DataRetrievalClass.GetPoints(localBuildingID, buildingToShow) >= 0) ? "+" : "") + DataRetrievalClass.GetPoints(localBuildingID, buildingToShow).ToString(), new Vector2(260 + (i * 300), 300 + (j * 110)), Color.White);
                    }
                }
                spriteBatch.End();

                GraphicsDevice.SetRenderTarget(null);

                spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null);
                spriteBatch.Draw(menu, new Rectangle(0, 0, width, height), Color.White);
                spriteBatch.End();

            }

            base.Draw(gameTime);
        }
        //This methode returns a texture it is given a value
        public Texture2D WhichBuilding(int number)
        {
            // Maps building ids 1 to 16 to their textures, the numbering shared by CreateBuilding,
            // the guide and the stats grid. Any other id gets the roof texture.
            switch (number)
            {
                //Normal Home
                case 1:
                    return normalHome;
                //Field
                case 2:
                    return field;
                //Windmill
                case 3:
                    return windmill;
                //Woodcutter
                case 4:
                    return woodcutter;
                //Center
                case 5:
                    return center;
                //Big Home
                case 6:
                    return bigHome;
                //Church
                case 7:
                    return church;
                //Market
                case 8:
                    return market;
                //Small Home
                case 9:
                    return smallHome;
                //Tavern
                case 10:
                    return tavern;
                //Park
                case 11:
                    return park;
                //Bakery
                case 12:
                    return bakery;
                //Mine
                case 13:
                    return mine;
                //Smithery
                case 14:
                    return smithery;
                //Monument
                case 15:
                    return monument;
                //Luxury Home
                case 16:
                    return luxuryHome;
                default:
                    return roofTexture;
            }
        }
    }
}
