/*
 * Sizes a square tile grid to fit the window height and fills an integer height map with up to
 * three randomly placed islands. CalculateMatrix picks the grid size and tile size.
 * CalculateMainIslands then resizes the matrix, fills it with a base value of 130 and lowers a
 * round area around each island centre through IslandGenerationMatrixFunction. That function
 * subtracts into the shared matrix, so overlapping islands lower the same cells further.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Xna.Framework.Graphics;

namespace IslandCalculation {
    class IslandCalculationClass {
        /// <summary>
        /// Starting from asc, counts down until height minus 30 divides exactly by it, then uses
        /// that count as both grid dimensions. Example: height 830 gives 800; asc 30, 29, 28, 27
        /// and 26 leave remainders and 25 divides, so the grid is 25×25 with tiles of 32. A
        /// whole-number asc of 1 or more always stops, at 1 at the latest.
        /// </summary>
        public static void CalculateMatrix(double asc, ref double assignedWindowSize, int height, ref int gameWidthArrayMain, ref int gameHeightArrayMain, ref int xYSizeOfATile, ref int realArraySize) {
            bool foundDivider = false;
            assignedWindowSize = height - 30;
            // Calculation of nice size

            while (foundDivider == false) {
                if (assignedWindowSize / asc % 1 == 0) {
                    gameWidthArrayMain = (int)asc;
                    gameHeightArrayMain = (int)asc;
                    foundDivider = true;
                } else {
                    asc -= 1;
                }
            }
            xYSizeOfATile = (int)assignedWindowSize / (int)asc;
            realArraySize = (int)asc;

            Console.WriteLine("ClosestWindowDivider: " + asc.ToString());
            Console.WriteLine("XYSizeOfATile: " + xYSizeOfATile.ToString());


        }

        public static void CalculateMainIslands(ref int[,] mainIslandsMatrix, int gameWidthArray, int gameHeightArray, ref int[] firstIslandMain, ref int[] secondIslandMain, ref int[] thirdIslandMain, int continuity) {
            int myIslandMatrixValue, thatDividor, thatDividor2, subMin1P1, subMin1P2, subMax1P1, subMax1P2;
            System.Random rnd = new System.Random();
            // The fill loop below overwrites every cell, so only the new shape matters from the
            // resize.
            mainIslandsMatrix = (int[,])GeneralPurpose.GeneralPurposeClass.ResizeArray(mainIslandsMatrix, new int[] { gameWidthArray, gameHeightArray });
            myIslandMatrixValue = 130;
            // Calculating main islands

            for (int i = 0; i < gameWidthArray; i++) {
                for (int p = 0; p < gameHeightArray; p++) {
                    mainIslandsMatrix[i, p] = myIslandMatrixValue;
                }
            }

            thatDividor = 3;
            thatDividor2 = 4;

            // Island centres are drawn away from the edges. With width 25 the first centre gets
            // coordinates 8 to 15, because Random.Next excludes the upper bound 16, and the other
            // two get 6 to 17. The y coordinates are drawn from the width as well.
            subMin1P1 = gameWidthArray / thatDividor;
            subMax1P1 = (gameWidthArray / thatDividor) * (thatDividor - 1);
            subMin1P2 = gameWidthArray / thatDividor2;
            subMax1P2 = (gameWidthArray / thatDividor2) * (thatDividor2 - 1);

            firstIslandMain[0] = rnd.Next(subMin1P1, subMax1P1);   // X first Main
            firstIslandMain[1] = rnd.Next(subMin1P1, subMax1P1);
            secondIslandMain[0] = rnd.Next(subMin1P2, subMax1P2);   // X second Main (right)
            secondIslandMain[1] = rnd.Next(subMin1P2, subMax1P2);
            thirdIslandMain[0] = rnd.Next(subMin1P2, subMax1P2);   // X second Main (left)
            thirdIslandMain[1] = rnd.Next(subMin1P2, subMax1P2);


            IslandGenerationMatrixFunction(firstIslandMain[0], firstIslandMain[1], myIslandMatrixValue, thatDividor, ref mainIslandsMatrix, gameWidthArray, gameHeightArray);
            IslandGenerationMatrixFunction(secondIslandMain[0], secondIslandMain[1], myIslandMatrixValue, thatDividor2, ref mainIslandsMatrix, gameWidthArray, gameHeightArray);
            // The third centre is drawn on every call but is only carved into the matrix when
            // continuity is above 1.
            if(continuity > 1) {
                IslandGenerationMatrixFunction(thirdIslandMain[0], thirdIslandMain[1], myIslandMatrixValue, thatDividor2, ref mainIslandsMatrix, gameWidthArray, gameHeightArray);
            }


        }
        public static void IslandGenerationMatrixFunction(int xValue, int yValue, int myIslandMatrixValue, int dividor, ref int[,] mainIslandsMatrix, int gameWidthArray, int gameHeightArray) {
            int xSubtractorUp = 0;
            int ySubtractorUp = 0;
            for (int i = xValue - gameWidthArray / dividor - xSubtractorUp; i < xValue + gameWidthArray / dividor + xSubtractorUp; i++) {
                for (int p = yValue - gameWidthArray / dividor - ySubtractorUp; p < yValue + gameWidthArray / dividor + ySubtractorUp; p++) {
                    float xValueFloat = (xValue - i) * (xValue - i);
                    float yValueFloat = (yValue - p) * (yValue - p);
                    float bothFloat = (float)Math.Sqrt(xValueFloat + yValueFloat);




                    // The amount removed falls by 4 per cell of distance from the centre: 130 at
                    // the centre and 90 at distance 10. With the base of 130, a single island
                    // leaves 0 at its centre.
                    int myIslandValue = myIslandMatrixValue - (int)(bothFloat * 4);

                    int allInValue = 0;
                    
                    if(i < 0) {
                        i = 0;
                    }
                    if(p < 0) {
                        p = 0;
                    }

                    if(i > (gameWidthArray - 1)) {
                        i = (gameWidthArray - 1);
                    }
                    if(p > (gameHeightArray - 1)) {
                        p = (gameHeightArray - 1);
                    }

                    // A cell is not pushed below -50. A second island at distance 0 would give 0 -
                    // 130 = -130, so allInValue becomes -80 and the cell ends at -50.
                    if(mainIslandsMatrix[i, p] - myIslandValue < -50) {
                        allInValue = mainIslandsMatrix[i, p] - myIslandValue + 50;
                    }
                    mainIslandsMatrix[i, p] = mainIslandsMatrix[i, p] - myIslandValue - allInValue;

                    if(p <= yValue) {
                        ySubtractorUp++;
                    } else {
                        ySubtractorUp--;
                    }
                }
                if (i <= xValue) {
                    xSubtractorUp++;
                } else {
                    xSubtractorUp--;
                }
            }
        }
    }
}
