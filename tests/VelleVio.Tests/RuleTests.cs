/*
 * Tests the static rule helpers directly, without starting a game. They cover the points lookups,
 * the radius and footprint sizes, the ground text, the tray helpers, the high-score file, nickname
 * typing and the grid sizing.
 */
using System.IO;
using Containor;
using DataRetrieval;
using DataSaving;
using IslandCalculation;
using Microsoft.Xna.Framework.Input;
using Nickname;
using Xunit;

namespace VelleVio.Tests
{
    public class RuleTests
    {
        [Fact]
        public void PointsTableIsOneSidedWithItsOwnDefaults()
        {
            // The lookup depends on order: (2, 3) gives 15, but (3, 2) gives 5.
            Assert.Equal(15, DataRetrievalClass.GetPoints(2, 3));
            Assert.Equal(5, DataRetrievalClass.GetPoints(3, 2));
            Assert.Equal(-20, DataRetrievalClass.GetPoints(5, 5));
            Assert.Equal(5, DataRetrievalClass.GetPoints(11, 11));
            Assert.Equal(3, DataRetrievalClass.GetPoints(7, 1));
            Assert.Equal(1, DataRetrievalClass.GetPoints(9, 5));
            // A pair can score 0, and an id of 99 still has base points of 1.
            Assert.Equal(0, DataRetrievalClass.GetPoints(9, 2));
            Assert.Equal(-5, DataRetrievalClass.GetBasePoints(11));
            Assert.Equal(1, DataRetrievalClass.GetBasePoints(99));
        }

        [Fact]
        public void RadiusFootprintAndGroundFollowTheBuilding()
        {
            // The radius grows with the tile size passed in: 14 tiles of 10 give 140 for building
            // 5, and 2 tiles give 20 for building 15.
            Assert.Equal(140, DataRetrievalClass.GetRadius(5, 10));
            Assert.Equal(20, DataRetrievalClass.GetRadius(15, 10));
            Assert.Equal(0, DataRetrievalClass.GetRadius(0, 10));

            // Both values start at 7, so each result below shows the call wrote them.
            int width = 7, height = 7;
            DataRetrievalClass.BuildingSize(6, ref width, ref height, 10);
            Assert.Equal((20, 30), (width, height));
            DataRetrievalClass.BuildingSize(14, ref width, ref height, 10);
            Assert.Equal((30, 20), (width, height));
            // Id 99 gives the same 30 by 20 as building 14.
            DataRetrievalClass.BuildingSize(99, ref width, ref height, 10);
            Assert.Equal((30, 20), (width, height));

            Assert.Equal("Mountains", DataRetrievalClass.GetPlacableText(13));
            Assert.Equal("Brightest Floor / Ground", DataRetrievalClass.GetPlacableText(15));
            Assert.Equal("Everything besides Water & Mountains", DataRetrievalClass.GetPlacableText(1));
        }

        [Fact]
        public void TrayStacksShareARowAndCountItsMiddlePieces()
        {
            int[,] tray = new int[20, 2];
            tray[0, 0] = 4;
            tray[0, 1] = 2;
            tray[1, 0] = 9;
            tray[1, 1] = 1;
            // A found building sets position to its row, 1 here. A miss sets it to 0.
            int position = 5;
            Assert.True(ContainorClass.BuildingExistsInContainorArray(9, ref position, 2, tray));
            Assert.Equal(1, position);
            Assert.False(ContainorClass.BuildingExistsInContainorArray(5, ref position, 2, tray));
            Assert.Equal(0, position);

            int counter = 0, middleSegments = 0;
            bool changed = true;
            tray[2, 0] = 1;
            tray[3, 0] = 2;
            ContainorClass.ChangeInBuildingContainor(ref counter, ref middleSegments, ref changed, tray);
            // With rows 0 to 3 filled, counter becomes 4 and middleSegments becomes 1, and the
            // changed flag is cleared.
            Assert.Equal((4, 1, false), (counter, middleSegments, changed));
        }

        [Fact]
        public void HighscoreGoesBelowATieAndDropsTheLastRow()
        {
            string folder = Directory.CreateTempSubdirectory("vellevio").FullName;
            DataSavingClass.HighScoreData table = new DataSavingClass.HighScoreData(5);
            table.playerName = new[] { "A", "B", "C", "D", "E" };
            table.playerScore = new[] { 50, 40, 30, 20, 10 };
            DataSavingClass.SaveHighScores(table, "Highscores.xml", folder);

            // A tie at 40 goes below the older 40. The row that pushes E out is the new one. A
            // score of 5 is below every remaining row, so it changes nothing.
            DataSavingClass.SaveHighScore("New", "Highscores.xml", folder, 40);
            DataSavingClass.SaveHighScore("Low", "Highscores.xml", folder, 5);
            table = DataSavingClass.LoadHighScores("Highscores.xml", folder);
            Assert.Equal(new[] { "A", "B", "New", "C", "D" }, table.playerName);
            Assert.Equal(new[] { 50, 40, 40, 30, 20 }, table.playerScore);
        }

        [Fact]
        public void NicknameTypesEachPressOnceWithShiftForCapitals()
        {
            string name = "Ab";
            string last = "";
            KeyboardState none = new KeyboardState();
            NicknameClass.AddOrRemoveCharFromNickname(ref name, new KeyboardState(Keys.C), none, ref last);
            // A key counts only when the old state lacks it. Holding C across both states adds
            // nothing more.
            NicknameClass.AddOrRemoveCharFromNickname(ref name, new KeyboardState(Keys.C), new KeyboardState(Keys.C), ref last);
            Assert.Equal("Abc", name);
            NicknameClass.AddOrRemoveCharFromNickname(ref name, none, new KeyboardState(Keys.C), ref last);
            // After C is released, Shift with C adds a capital C.
            NicknameClass.AddOrRemoveCharFromNickname(ref name, new KeyboardState(Keys.RightShift, Keys.C), none, ref last);
            Assert.Equal("AbcC", name);
            NicknameClass.AddOrRemoveCharFromNickname(ref name, new KeyboardState(Keys.Back), none, ref last);
            // Backspace follows the same rule and removes one letter per press.
            NicknameClass.AddOrRemoveCharFromNickname(ref name, new KeyboardState(Keys.Back), new KeyboardState(Keys.Back), ref last);
            Assert.Equal("Abc", name);
        }

        [Fact]
        public void MatrixIsTheLargestSquareGridThatDividesTheWindow()
        {
            double size = 0;
            int width = 0, height = 0, tile = 0, real = 0;
            IslandCalculationClass.CalculateMatrix(92, ref size, 950, ref width, ref height, ref tile, ref real);
            // With 92 cells and a window height of 950, the result is 92 by 92 cells of tile size
            // 10.
            Assert.Equal((92, 92, 10, 92), (width, height, tile, real));
            IslandCalculationClass.CalculateMatrix(47, ref size, 930, ref width, ref height, ref tile, ref real);
            // Asking for 47 cells at a height of 930 gives 45 by 45 cells of tile size 20.
            Assert.Equal((45, 45, 20, 45), (width, height, tile, real));
        }
    }
}
