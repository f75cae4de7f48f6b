/*
 * Runs the full game through GameHost and checks its state after each simulated step. Each test
 * gets a new game on the host's game thread. A click is one Frame with the pointer at a spot,
 * followed by the matching WhatWasClicked handler. A key press is a Frame that holds the key for
 * that one frame. Private fields are read and written by their string names, so renaming a field
 * in the game breaks these tests only when they run, with a null reference from GetValue or
 * SetValue. Tray steps come after StartGame, because its last frame is what lays out the tray's
 * hit boxes.
 */
using System.IO;
using System.Threading;
using DataSaving;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace VelleVio.Tests
{
    public class GameFlowTests
    {
        [Fact]
        public void StartOpensTheMenuAndWritesTheSaveFiles()
        {
            // Run returns the configuration folder it created, so the rest of the test can inspect
            // the files the game wrote and later start a second game on the same folder.
            string folder = GameHost.Run(game =>
            {
                // The 1400 by 950 window is what every hard-coded pointer position in these tests
                // is measured against, for example 700, 475 as the centre.
                Assert.Equal(new Point(1400, 950), game.Window.ClientBounds.Size);
                Assert.Equal(GameStates.Menu, game.Get<GameStates>("myGameState"));
            });
            // The save files sit in the game's own subfolder of the folder that Run exported as
            // XDG_CONFIG_HOME.
            string saves = Path.Combine(folder, "Pixellanders");
            // A first start writes a five-row high-score table filled with the default nickname,
            // and writes that nickname to the name file.
            DataSavingClass.HighScoreData table = DataSavingClass.LoadHighScores("Highscores.xml", saves);
            Assert.Equal(5, table.valueCount);
            Assert.Equal(new[] { "Syrebex", "Syrebex", "Syrebex", "Syrebex", "Syrebex" }, table.playerName);
            Assert.Equal("Syrebex", DataSavingClass.LoadNameData("NameData.xml", saves));

            DataSavingClass.SaveName("Ada", "NameData.xml", saves);
            // A save with the table gone leaves no empty file behind, so the next start writes it anew.
            File.Delete(Path.Combine(saves, "Highscores.xml"));
            Assert.Throws<FileNotFoundException>(() => DataSavingClass.SaveHighScore("Ada", "Highscores.xml", saves, 10));
            // Passing the same folder makes the second game start on the saved name. It also
            // rebuilds the deleted table, which is why the next line finds five rows again.
            GameHost.Run(game => Assert.Equal("Ada", game.Get<string>("currentPlayer")), folder);
            Assert.Equal(5, DataSavingClass.LoadHighScores("Highscores.xml", saves).valueCount);
        }

        [Fact]
        public void NewGameGeneratesAnIslandAndFillsTheTray()
        {
            GameHost.Run(game =>
            {
                game.StartGame();
                Assert.Equal(GameStates.Playing, game.Get<GameStates>("myGameState"));
                // Both grids are indexed [i, j] with the same 92 by 92 bounds that the loops below
                // walk.
                int[,] terrain = game.Get<int[,]>("backgroundTextureArray");
                int[,] islands = game.Get<int[,]>("mainIslandsMatrix");
                // The noise table is shuffled with an unseeded Random when it is built, so only
                // the game's own instance can reproduce its terrain.
                NoiseTest.OpenSimplexNoise noise = game.Get<NoiseTest.OpenSimplexNoise>("perlinNoise");
                Assert.Equal(92, terrain.GetLength(0));
                Assert.Equal(92, terrain.GetLength(1));
                for (int i = 0; i < 92; i++)
                {
                    for (int j = 0; j < 92; j++)
                    {
                        // Each cell is the noise at (i / 9, j / 9) times 100, cast to int, minus
                        // the island value. The cast truncates toward zero: noise -0.349 gives
                        // -34.9, which becomes -34, and an island value of 10 then gives -44.
                        Assert.Equal((int)(noise.Evaluate(i / 9.0, j / 9.0) * 100) - islands[i, j], terrain[i, j]);
                    }
                }
                // The five tile counters must add up to every cell, so each of the 92 * 92 = 8464
                // cells is counted in exactly one class.
                int tiles = game.Get<int>("waterTileCounter") + game.Get<int>("secondMainTileCounter") + game.Get<int>("mainTileCounter") + game.Get<int>("stoneTileCounter") + game.Get<int>("mountainTileCounter");
                Assert.Equal(92 * 92, tiles);
                Assert.InRange(game.Get<int>("startblock"), 0, 2);
                // A new game holds four buildings in total. TrayCount adds up column 1, the stack
                // sizes, over all rows.
                Assert.Equal(4, game.TrayCount());
                Assert.Equal(0f, game.Get<float>("currentScore"));
                // The first score goal is 6, and the score starts at zero.
                Assert.Equal(6f, game.Get<float>("nextHighscore"));
            });
        }

        [Fact]
        public void PickTakesOneBuildingFromItsStackAndPreviewsItsScore()
        {
            GameHost.Run(game =>
            {
                game.StartGame();
                // Column 0 of row 0 is the building id of the first stack. It is read before the
                // pick, which takes one building from that stack.
                int building = game.Get<int[,]>("buildingContainorArray")[0, 0];
                game.PickFromTray(0);
                Assert.True(game.Get<bool>("isSomethingClicked"));
                Assert.Equal(building, game.Get<int>("currentSelectedBuilding"));
                Assert.Equal(3, game.TrayCount());

                // Because of the host's non-fixed time step, this wall-clock pause becomes elapsed
                // game time in the next frame.
                Thread.Sleep(60);
                game.Frame(700, 475);
                // With nothing placed yet, the previewed gain equals the building's own base
                // points.
                Assert.Equal(DataRetrieval.DataRetrievalClass.GetBasePoints(building), game.Get<int>("buildingIncreaseToHighscore"));
            });
        }

        [Fact]
        public void PlaceAddsThePreviewedScoreAndRefusesAnOverlap()
        {
            GameHost.Run(game =>
            {
                game.StartGame();
                // Every cell gets the same terrain value, so only overlap can decide the
                // placements below.
                game.SetTerrain(20);
                // The tray becomes three stacks of one building each, and slot 0 holds building 3.
                game.SetTray(3, 1, 9);
                game.PickFromTray(0);
                game.Frame(600, 475);
                game.TryPlaceSomething();
                Assert.Equal(1, game.Get<int>("realAmountofBuildings"));
                // The score rises by the previewed gain, here 3, and the building is no longer
                // held.
                Assert.Equal(3f, game.Get<float>("currentScore"));
                Assert.False(game.Get<bool>("isSomethingClicked"));

                // A normal home beside the windmill earns the windmill's points and its own.
                game.PickFromTray(0);
                Thread.Sleep(60);
                game.Frame(600, 475);
                Assert.Equal(2 + 1, game.Get<int>("buildingIncreaseToHighscore"));
                game.TryPlaceSomething();
                // Placing at 600, 475 again is refused. The count stays at 1 and the building
                // stays held, so it can be tried somewhere else.
                Assert.Equal(1, game.Get<int>("realAmountofBuildings"));
                Assert.True(game.Get<bool>("isSomethingClicked"));

                // At 650 the footprint clears the first building. The score goes from 3 to 3 + 3 =
                // 6.
                game.Frame(650, 475);
                game.TryPlaceSomething();
                Assert.Equal(2, game.Get<int>("realAmountofBuildings"));
                Assert.Equal(6f, game.Get<float>("currentScore"));
            });
        }

        [Fact]
        public void EscapePutsTheHeldBuildingBack()
        {
            GameHost.Run(game =>
            {
                game.StartGame();
                game.PickFromTray(0);
                // Escape while holding a building puts it back, so the count returns from 3 to 4.
                // It does not leave the Playing state.
                game.Frame(Keys.Escape);
                Assert.False(game.Get<bool>("isSomethingClicked"));
                Assert.Equal(4, game.TrayCount());
                Assert.Equal(GameStates.Playing, game.Get<GameStates>("myGameState"));
            });
        }

        [Fact]
        public void ZoomStaysWithinOneToFiveAndPanIsClamped()
        {
            GameHost.Run(game =>
            {
                game.StartGame();
                // Six zoom steps are one more than needed, to show the scale stops at 5.
                for (int i = 0; i < 6; i++)
                {
                    game.ChangeZoom(true);
                }
                Assert.Equal(5, game.Get<int>("scale"));
                game.Set("zoomAreaX", 5000);
                game.Set("zoomAreaY", -100000);
                // One frame clamps both pan values into range.
                game.Frame();
                Assert.Equal(100, game.Get<int>("zoomAreaX"));
                // At scale 5 the lowest allowed Y is -100 - 950 * 4 = -3900.
                Assert.Equal(-100 - 950 * 4, game.Get<int>("zoomAreaY"));

                for (int i = 0; i < 6; i++)
                {
                    game.ChangeZoom(false);
                }
                // Zooming out likewise stops at 1.
                Assert.Equal(1, game.Get<int>("scale"));
                Thread.Sleep(200);
                // The E key zooms in by one step, from 1 to 2.
                game.Frame(Keys.E);
                Assert.Equal(2, game.Get<int>("scale"));
                int x = game.Get<int>("zoomAreaX");
                game.Frame(Keys.D);
                // One frame holding D lowers zoomAreaX by 8 at scale 2.
                Assert.Equal(x - 8, game.Get<int>("zoomAreaX"));
            });
        }

        [Fact]
        public void ReachingTheGoalRaisesItAndAddsThreeBuildingsInEveryGame()
        {
            GameHost.Run(game =>
            {
                // The loop runs twice so the second game shows that GameReset brought the goal
                // back to 6 and the tray back to its start.
                for (int run = 0; run < 2; run++)
                {
                    game.StartGame();
                    game.Set("currentScore", 6f);
                    game.Frame();
                    game.Frame();
                    // Meeting the goal of 6 raises it by 6, to 12, and adds three buildings,
                    // taking the tray from 4 to 7.
                    Assert.Equal(12f, game.Get<float>("nextHighscore"));
                    Assert.Equal(7, game.TrayCount());
                    game.GameReset(true);
                }
            });
        }

        [Fact]
        public void NextIslandKeepsTheScore()
        {
            GameHost.Run(game =>
            {
                game.StartGame();
                game.Set("currentScore", 50f);
                // With the score at 50 and highscoreCounter at 18, one frame unlocks the move to
                // the next island.
                game.Set("highscoreCounter", 18);
                game.Frame();
                Assert.True(game.Get<bool>("canGoToNextIsland"));

                game.Frame(1190, 800);
                game.WhatWasClicked();
                // The click at 1190, 800 moves to island 2 and keeps the score. The goal becomes
                // 50 + 6 = 56, and the tray refills to four.
                Assert.Equal(2, game.Get<int>("continuity"));
                Assert.Equal(50f, game.Get<float>("currentScore"));
                Assert.Equal(56f, game.Get<float>("nextHighscore"));
                Assert.Equal(4, game.TrayCount());
                Assert.False(game.Get<bool>("canGoToNextIsland"));

                // The first goal on the new island is raised by 6 and fills the tray once.
                game.Set("currentScore", 56f);
                game.Frame();
                game.Frame();
                // 56 + 6 = 62, and the tray goes from 4 to 7.
                Assert.Equal(62f, game.Get<float>("nextHighscore"));
                Assert.Equal(7, game.TrayCount());
            });
        }

        [Fact]
        public void PauseResumesOrSavesTheScoreAndGoesToTheMenu()
        {
            GameHost.Run(game =>
            {
                game.StartGame();
                // The click at 1290, 100 pauses the game, and Escape on the pause screen resumes
                // play.
                game.Frame(1290, 100);
                game.WhatWasClicked();
                Assert.Equal(GameStates.Paused, game.Get<GameStates>("myGameState"));
                game.Frame(Keys.Escape);
                Assert.Equal(GameStates.Playing, game.Get<GameStates>("myGameState"));

                game.Frame(1290, 100);
                game.WhatWasClicked();
                game.Set("currentScore", 30f);
                // Space on the pause screen goes to the menu and saves the score. The score of 30
                // lands in row 0, ahead of every default row.
                game.Frame(Keys.Space);
                Assert.Equal(GameStates.Menu, game.Get<GameStates>("myGameState"));
                DataSavingClass.HighScoreData table = DataSavingClass.LoadHighScores("Highscores.xml", game.Get<string>("specificFolder"));
                Assert.Equal(30, table.playerScore[0]);
                Assert.Equal("Syrebex", table.playerName[0]);
            });
        }

        [Fact]
        public void GameOverSavesTheScoreUnderTheNickname()
        {
            GameHost.Run(game =>
            {
                game.StartGame();
                game.Set("currentScore", 4f);
                // With no arguments, SetTray empties the tray. Its two redraw frames then end the
                // game and save the score of 4 under the current nickname.
                game.SetTray();
                Assert.Equal(GameStates.GameOver, game.Get<GameStates>("myGameState"));
                DataSavingClass.HighScoreData table = DataSavingClass.LoadHighScores("Highscores.xml", game.Get<string>("specificFolder"));
                Assert.Equal(4, table.playerScore[0]);
                Assert.Equal("Syrebex", table.playerName[0]);

                game.Frame(Keys.Escape);
                Assert.Equal(GameStates.Menu, game.Get<GameStates>("myGameState"));
            });
        }

        [Fact]
        public void HighscoresShowsTheTableAndEscapeGoesBack()
        {
            GameHost.Run(game =>
            {
                // Writing a score straight to the file before opening the table puts real data on
                // the screen that the extra frame draws.
                DataSavingClass.SaveHighScore("Ada", "Highscores.xml", game.Get<string>("specificFolder"), 40);
                game.Frame(500, 420);
                game.WhatWasClickedMenu();
                Assert.Equal(GameStates.Highscore, game.Get<GameStates>("myGameState"));
                game.Frame();
                game.Frame(Keys.Escape);
                Assert.Equal(GameStates.Menu, game.Get<GameStates>("myGameState"));
            });
        }

        [Fact]
        public void NicknameIsTypedSavedAndCarriedByLaterScores()
        {
            GameHost.Run(game =>
            {
                game.Frame(200, 540);
                game.WhatWasClickedMenu();
                Assert.Equal(GameStates.ChangingNickname, game.Get<GameStates>("myGameState"));
                // Backspace removes the last letter of the default name. Shift with A adds a
                // capital A, and B alone adds a lowercase b.
                game.Frame(Keys.Back);
                game.Frame(Keys.LeftShift, Keys.A);
                game.Frame(Keys.B);
                // Escape saves the typed name to the name file and returns to the menu.
                game.Frame(Keys.Escape);
                Assert.Equal(GameStates.Menu, game.Get<GameStates>("myGameState"));
                string saves = game.Get<string>("specificFolder");
                Assert.Equal("SyrebeAb", DataSavingClass.LoadNameData("NameData.xml", saves));

                game.StartGame();
                game.Set("currentScore", 3f);
                game.SetTray();
                // A score saved after the change carries the new name.
                Assert.Equal("SyrebeAb", DataSavingClass.LoadHighScores("Highscores.xml", saves).playerName[0]);
            });
        }

        [Fact]
        public void GuideShowsABuildingsStatsAndGoesBack()
        {
            GameHost.Run(game =>
            {
                game.Frame(400, 650);
                game.WhatWasClickedMenu();
                Assert.Equal(GameStates.Guide, game.Get<GameStates>("myGameState"));
                // The click at 130, 570 on the guide opens the stats of building 1.
                game.Frame(130, 570);
                game.WhatWasClickedGuide();
                Assert.Equal(GameStates.ShowBuildingStats, game.Get<GameStates>("myGameState"));
                Assert.Equal(1, game.Get<int>("buildingToShow"));
                game.Frame();
                game.Frame(Keys.Escape);
                Assert.Equal(GameStates.Guide, game.Get<GameStates>("myGameState"));
                game.Frame();
                // Each Escape steps back one level: from the stats to the guide, then from the
                // guide to the menu.
                game.Frame(Keys.Escape);
                Assert.Equal(GameStates.Menu, game.Get<GameStates>("myGameState"));

                game.StartGame();
                // The guide opened from a game returns to Playing on Escape, not to the menu.
                game.Frame(100, 100);
                game.WhatWasClicked();
                Assert.Equal(GameStates.Guide, game.Get<GameStates>("myGameState"));
                game.Frame(Keys.Escape);
                Assert.Equal(GameStates.Playing, game.Get<GameStates>("myGameState"));
            });
        }

        [Fact]
        public void ExitButtonAndEscapeOnTheMenuCloseTheGame()
        {
            GameHost.Run(game =>
            {
                bool exiting = false;
                game.Exiting += (sender, e) => exiting = true;
                game.Frame(200, 780);
                game.WhatWasClickedMenu();
                // Closing takes one more frame before the Exiting event fires.
                game.Frame();
                Assert.True(exiting);
            });
            GameHost.Run(game =>
            {
                bool exiting = false;
                game.Exiting += (sender, e) => exiting = true;
                // Escape on the menu closes the game in the same way the Exit button does.
                game.Frame(Keys.Escape);
                game.Frame();
                Assert.True(exiting);
            });
        }

        [Fact]
        public void F11SwitchesToFullScreenAndBack()
        {
            GameHost.Run(game =>
            {
                game.StartGame();
                GraphicsDeviceManager graphics = game.Get<GraphicsDeviceManager>("graphics");
                Thread.Sleep(200);
                // Each F11 press follows 200 ms of wall-clock time, and the same key flips the
                // full-screen state both on and off.
                game.Frame(Keys.F11);
                Assert.True(graphics.IsFullScreen);
                Thread.Sleep(200);
                game.Frame(Keys.F11);
                Assert.False(graphics.IsFullScreen);
            });
        }
    }
}
