/*
 * Checks placement, the offer of building 13, and the menu background on a running game. The
 * helpers set the held building, the terrain and other state straight through private fields,
 * without going through the tray.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace VelleVio.Tests
{
    public class GameRuleTests
    {
        // Holds the building with the pointer at x, y over terrain of one value (and an odd value
        // in one cell), tries to place it and reports whether it stood.
        static bool Place(Pixellanders game, int building, int terrain, int x = 700, int y = 475, int oddCell = 0, int oddValue = 0)
        {
            game.SetTerrain(terrain);
            if (oddCell > 0)
            {
                game.Get<int[,]>("backgroundTextureArray")[oddCell, oddCell] = oddValue;
            }
            // Resetting the placed count to 0 makes a result of 1 mean that this call's building
            // stood, whatever earlier calls placed.
            game.Set("realAmountofBuildings", 0);
            game.Set("currentSelectedBuilding", building);
            game.Set("isSomethingClicked", true);
            game.Frame(x, y);
            game.TryPlaceSomething();
            return game.Get<int>("realAmountofBuildings") == 1;
        }

        [Fact]
        public void TerrainDecidesWhereEachBuildingMayStand()
        {
            GameHost.Run(game =>
            {
                game.StartGame();
                // Building 1 stands on 20 but not on -100 or 100.
                Assert.True(Place(game, 1, 20));
                Assert.False(Place(game, 1, -100));
                Assert.False(Place(game, 1, 100));
                // The pointer at 700, 475 puts a 2 by 2 footprint on cells 45 and 46.
                Assert.False(Place(game, 1, 20, oddCell: 46, oddValue: 60));
                // Building 13 needs terrain of 100, and building 15 needs 0. Each is refused on
                // 20.
                Assert.False(Place(game, 13, 20));
                Assert.True(Place(game, 13, 100));
                Assert.False(Place(game, 15, 20));
                Assert.True(Place(game, 15, 0));
            });
        }

        [Fact]
        public void WideBuildingAtTheRightOrBottomEdgeIsRefused()
        {
            GameHost.Run(game =>
            {
                game.StartGame();
                // Land everywhere but the last cell of the diagonal, which the clamped
                // footprint of a 3 by 3 centre still covers.
                Assert.False(Place(game, 5, 20, 1390, 940, 91, -100));
                // A refused placement leaves the building held.
                Assert.True(game.Get<bool>("isSomethingClicked"));
            });
        }

        [Fact]
        public void MinesAreOfferedOnlyWhereThereAreMountains()
        {
            GameHost.Run(game =>
            {
                game.StartGame();
                int Mines(int mountainTiles)
                {
                    // Reseeding with 1 on every call gives both counts the same random sequence,
                    // so any difference comes only from mountainTileCounter.
                    game.Set("random", new Random(1));
                    game.Set("amountBigHome", 1);
                    game.Set("amountMine", 0);
                    game.Set("mountainTileCounter", mountainTiles);
                    int mines = 0;
                    for (int i = 0; i < 300; i++)
                    {
                        mines += game.CreateBuilding() == 13 ? 1 : 0;
                    }
                    return mines;
                }
                Assert.Equal(0, Mines(0));
                // Over 300 draws, no building 13 is offered without mountain tiles, and five are
                // offered with 40.
                Assert.Equal(5, Mines(40));
            });
        }

        [Fact]
        public void MenuShowsTheBackgroundPickedAfterAGame()
        {
            GameHost.Run(game =>
            {
                game.StartGame();
                // Clearing the field shows that GameReset loads it again. Assert.Same holds
                // because ContentManager caches each loaded asset and returns the same instance.
                game.Set("menuBack", null);
                game.GameReset(true);
                Assert.Same(game.Content.Load<Texture2D>("Images/Menu/Menu" + game.Get<int>("mainMenuBackground")), game.Get<Texture2D>("menuBack"));
            });
        }
    }
}
