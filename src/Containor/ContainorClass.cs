using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics.PackedVector;
using Microsoft.Xna.Framework.Input.Touch;

namespace Containor
{
    class ContainorClass
    {
        public static bool BuildingExistsInContainorArray(int building, ref int position, int amount, int[,] buildingContainorArray)//Checks if a Building already exists in Containor
        {
            // The loop bound is inclusive, so rows 0 through amount are checked and the array
            // needs at least amount + 1 rows.
            for (int c = 0; c <= amount; c++)
            {
                if (buildingContainorArray[c, 0] == building)
                {
                    // Only the first matching row is reported; position is 0 both for a miss and
                    // for a match in row 0.
                    position = c;
                    return true;
                }
            }
            position = 0;
            return false;
        }
        public static void ChangeInBuildingContainor(ref int containorBuildingCounter, ref int middleSegments, ref bool containorChanged, int[,] buildingContainorArray)//Checks if there are building currently on the Containor
        {
            bool foundFree = false;
            containorBuildingCounter = 0;
            while (!foundFree)
            {
                // Column 0 equal to 0 marks a free row, so stored buildings must sit in
                // consecutive rows from 0 and some row must stay free.
                if (buildingContainorArray[containorBuildingCounter, 0] == 0)
                {
                    foundFree = true;
                }
                else
                {
                    containorBuildingCounter += 1;
                }
            }
            if (containorBuildingCounter > 0)//For the Containor Sprite: counts the amount of needed middle segments
            {
                // Worked numbers: 3 buildings give 2*(1)-3 = -1, 4 give 1, 5 give 3.
                middleSegments = 2 * (containorBuildingCounter - 2) - 3;//Pattern recognised trough many test; there is a mistake at a six building containor but at this point there wont be any buildings placeable anymore. If there are 7+ buildings placed, a new design must be taken
            }
            else
            {
                middleSegments = 0;
            }
            containorChanged = false;
        }
    }
}
