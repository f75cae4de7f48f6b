/*
 * Lookup tables keyed by building number 1 to 16, each a pure static switch with no shared state.
 * GetRadius and BuildingSize scale by the tile size passed in, so their results are in the same
 * unit as that size. GetPoints, GetBasePoints and GetPlacableText return fixed values. GetPoints
 * is a two-level table: the outer switch picks a row by currentSelectedBuilding and the inner one
 * a column by the other building, so swapping the arguments can give a different score. Numbers
 * outside 1 to 16 fall to defaults that differ per method, as noted at each default below.
 */
using Microsoft.Xna.Framework.Input;

namespace DataRetrieval {
    class DataRetrievalClass {
        /// <summary>
        /// Returns a radius as a whole number of tiles times xYSizeOfATile, so it is in the same
        /// unit as the tile size. Example: with a tile size of 32, building 5 gives 14 × 32 = 448
        /// and building 15 gives 2 × 32 = 64. The multiples run from 2 (building 15) to 14
        /// (buildings 5 and 8).
        /// </summary>
        public static int GetRadius(int currentSelectedBuilding, int xYSizeOfATile) {
            switch (currentSelectedBuilding) {
                case 1:
                    return xYSizeOfATile * 6;

                case 2:
                    return xYSizeOfATile * 5;

                case 3:
                    return xYSizeOfATile * 8;

                case 4:
                    return xYSizeOfATile * 12;

                case 5:
                    return xYSizeOfATile * 14;

                case 6:
                    return xYSizeOfATile * 8;

                case 7:
                    return xYSizeOfATile * 10;

                case 8:
                    return xYSizeOfATile * 14;

                case 9:
                    return xYSizeOfATile * 6;

                case 10:
                    return xYSizeOfATile * 12;

                case 11:
                    return xYSizeOfATile * 3;

                case 12:
                    return xYSizeOfATile * 8;

                case 13:
                    return xYSizeOfATile * 8;

                case 14:
                    return xYSizeOfATile * 8;

                case 15:
                    return xYSizeOfATile * 2;

                case 16:
                    return xYSizeOfATile * 8;

                // Any number outside 1 to 16, including 0 and negatives, gets radius 0 rather than
                // an exception, whatever the tile size.
                default:
                    return 0;

            }
        }

        /// <summary>
        /// Returns the signed score that building contributes to currentSelectedBuilding: the outer
        /// switch chooses the row by currentSelectedBuilding and the inner one the column by
        /// building. The table is not symmetric. GetPoints(2, 3) reads row 3, column 2 and gives
        /// 15, while GetPoints(3, 2) reads row 2, column 3 and gives 5. Negative entries sit mostly
        /// where both arguments are the same building number.
        /// </summary>
        public static int GetPoints(int building, int currentSelectedBuilding) {
            switch (currentSelectedBuilding) {
                // Row 1 is one of only two rows whose inner default is not 0; it is 3. So
                // buildings 5, 7, 8, 10, 11, 12 and 14, and any out-of-range building number, each
                // score 3 here, and every listed case scores 3 or less.
                case 1:
                    switch (building) {
                        case 1:
                            return 1;
                        case 2:
                            return 1;
                        case 3:
                            return 2;
                        case 4:
                            return 2;
                        case 6:
                            return 3;
                        case 9:
                            return 2;
                        case 13:
                            return 3;
                        case 15:
                            return 3;
                        case 16:
                            return 1;
                        default:
                            return 3;
                    }

                // Row 2 scores only four buildings, and its own type gives +2 rather than a
                // penalty.
                case 2:
                    switch (building) {
                        case 1:
                            return 1;
                        case 2:
                            return 2;
                        case 3:
                            return 5;
                        case 15:
                            return 3;
                        default:
                            return 0;
                    }

                // Row 3 pairs -1 for its own type with large positives for buildings 2 (15) and 12
                // (10).
                case 3:
                    switch (building) {
                        case 2:
                            return 15;
                        case 3:
                            return -1;
                        case 5:
                            return 3;
                        case 8:
                            return 3;
                        case 12:
                            return 10;
                        case 15:
                            return 3;

                        default:
                            return 0;
                    }

                case 4:
                    switch (building) {
                        case 1:
                            return 1;
                        case 4:
                            return -1;
                        case 5:
                            return 2;
                        case 6:
                            return 1;
                        case 8:
                            return 3;
                        case 15:
                            return 5;
                        default:
                            return 0;
                    }

                // Row 5 is the other row with a non-zero inner default: buildings not listed,
                // including out-of-range numbers, give 1. Its own type gives -20, tied with row 8
                // for the largest penalty after row 15's -30.
                case 5:
                    switch (building) {
                        case 3:
                            return 2;
                        case 4:
                            return 2;
                        case 5:
                            return -20;
                        case 6:
                            return 2;
                        case 7:
                            return 3;
                        case 8:
                            return 3;
                        case 11:
                            return 5;
                        case 12:
                            return 3;
                        case 14:
                            return 5;
                        case 15:
                            return 10;
                        case 16:
                            return 4;
                        default:
                            return 1;
                    }

                // Row 6 has no negative entry; its own type scores 2.
                case 6:
                    switch (building) {
                        case 3:
                            return 3;
                        case 5:
                            return 6;
                        case 6:
                            return 2;
                        case 7:
                            return 4;
                        case 8:
                            return 5;
                        case 9:
                            return 2;
                        case 10:
                            return 5;
                        case 11:
                            return 3;
                        case 12:
                            return 5;
                        case 14:
                            return 5;
                        case 15:
                            return 5;
                        default:
                            return 0;
                    }

                // Building 15 at 30 is the highest positive value anywhere in the table.
                case 7:
                    switch (building) {
                        case 1:
                            return 2;
                        case 6:
                            return 4;
                        case 7:
                            return -10;
                        case 15:
                            return 30;
                        case 16:
                            return 6;
                        default:
                            return 0;
                    }

                // Row 8 lists the most columns, twelve; its own type gives -20 and building 5
                // gives 10.
                case 8:
                    switch (building) {
                        case 1:
                            return 1;
                        case 3:
                            return 3;
                        case 4:
                            return 3;
                        case 5:
                            return 10;
                        case 6:
                            return 2;
                        case 8:
                            return -20;
                        case 9:
                            return 5;
                        case 10:
                            return 5;
                        case 12:
                            return 5;
                        case 14:
                            return 5;
                        case 15:
                            return 5;
                        case 16:
                            return 3;
                        default:
                            return 0;
                    }

                case 9:
                    switch (building) {
                        case 1:
                            return 2;
                        case 5:
                            return 4;
                        case 6:
                            return 1;
                        case 8:
                            return 5;
                        case 9:
                            return -5;
                        case 15:
                            return 5;
                        default:
                            return 0;
                    }

                case 10:
                    switch (building) {
                        case 1:
                            return 2;
                        case 5:
                            return 5;
                        case 6:
                            return 3;
                        case 10:
                            return -5;
                        // Building 11 is listed with 0, the same value the default would give.
                        case 11:
                            return 0;
                        case 15:
                            return 5;
                        case 16:
                            return 2;
                        default:
                            return 0;
                    }

                // Row 11 scores its own type at +5 and building 15 at 20.
                case 11:
                    switch (building) {
                        case 1:
                            return 3;
                        case 4:
                            return 2;
                        case 5:
                            return 7;
                        case 6:
                            return 4;
                        case 7:
                            return 10;
                        case 8:
                            return 5;
                        case 11:
                            return 5;
                        case 15:
                            return 20;
                        case 16:
                            return 5;
                        default:
                            return 0;
                    }

                case 12:
                    switch (building) {
                        case 1:
                            return 1;
                        case 3:
                            return 10;
                        case 5:
                            return 5;
                        case 6:
                            return 2;
                        case 8:
                            return 5;
                        case 12:
                            return -10;
                        case 15:
                            return 5;
                        case 16:
                            return 2;
                        default:
                            return 0;
                    }

                case 13:
                    switch (building) {
                        case 1:
                            return 1;
                        case 6:
                            return 1;
                        case 8:
                            return 5;
                        case 10:
                            return 5;
                        case 14:
                            return 20;
                        case 15:
                            return 5;
                        default:
                            return 0;
                    }

                case 14:
                    switch (building) {
                        case 5:
                            return 5;
                        case 6:
                            return 2;
                        case 7:
                            return 5;
                        case 8:
                            return 5;
                        case 13:
                            return 15;
                        case 14:
                            return -5;
                        case 15:
                            return 5;
                        case 16:
                            return 4;
                        default:
                            return 0;
                    }

                // Row 15 lists only two columns, and every other building scores 0 here. Its own
                // type at -30 is the lowest value in the table.
                case 15:
                    switch (building) {
                        case 11:
                            return 10;
                        case 15:
                            return -30;
                        default:
                            return 0;
                    }

                case 16:
                    switch (building) {
                        case 5:
                            return 3;
                        case 7:
                            return 3;
                        case 8:
                            return 3;
                        case 10:
                            return 3;
                        case 12:
                            return 10;
                        case 14:
                            return 10;
                        case 15:
                            return 5;
                        case 16:
                            return 3;
                        default:
                            return 0;
                    }

                // An unknown currentSelectedBuilding scores 0 for any building, unlike an unknown
                // building number inside rows 1 and 5.
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Returns a fixed score for the building on its own, with no pairing. Building 11 has the
        /// only negative value, -5.
        /// </summary>
        public static int GetBasePoints(int currentSelectedBuilding) {
            switch (currentSelectedBuilding) {
                case 3:
                    return 3;
                case 5:
                    return 10;
                case 6:
                    return 2;
                case 7:
                    return 5;
                case 8:
                    return 5;
                case 10:
                    return 5;
                case 11:
                    return -5;
                case 12:
                    return 5;
                case 13:
                    return 1;
                case 14:
                    return 5;
                case 15:
                    return 10;
                case 16:
                    return 5;
                // Buildings 1, 2, 4 and 9, and any number outside 1 to 16, fall here and score 1,
                // so an unknown building is worth 1 rather than the 0 that GetRadius gives it.
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Writes the footprint width and height through the ref parameters as a whole number of
        /// tiles times xYSizeOfATile. Footprints in tiles are 1×1 for 15, 1×2 for 9 (one wide, two
        /// high), 2×1 for 11, 2×3 for 6 and 7, 3×2 for 14, 3×3 for 5, 8 and 16, and 2×2 for the
        /// rest of 1 to 16. Example: tile size 32 and building 14 give 96 wide and 64 high.
        /// </summary>
        public static void BuildingSize(int building, ref int buildingXSize, ref int buildingYSize, int xYSizeOfATile) {
            switch (building) {
                case 1:
                    buildingXSize = (2 * xYSizeOfATile);
                    buildingYSize = (2 * xYSizeOfATile);
                    break;

                case 2:
                    buildingXSize = (2 * xYSizeOfATile);
                    buildingYSize = (2 * xYSizeOfATile);
                    break;

                case 3:
                    buildingXSize = (2 * xYSizeOfATile);
                    buildingYSize = (2 * xYSizeOfATile);
                    break;

                case 4:
                    buildingXSize = (2 * xYSizeOfATile);
                    buildingYSize = (2 * xYSizeOfATile);
                    break;

                case 5:
                    buildingXSize = (3 * xYSizeOfATile);
                    buildingYSize = (3 * xYSizeOfATile);
                    break;

                case 6:
                    buildingXSize = (2 * xYSizeOfATile);
                    buildingYSize = (3 * xYSizeOfATile);
                    break;

                case 7:
                    buildingXSize = (2 * xYSizeOfATile);
                    buildingYSize = (3 * xYSizeOfATile);
                    break;

                case 8:
                    buildingXSize = (3 * xYSizeOfATile);
                    buildingYSize = (3 * xYSizeOfATile);
                    break;

                case 9:
                    buildingXSize = (xYSizeOfATile);
                    buildingYSize = (2 * xYSizeOfATile);
                    break;

                case 10:
                    buildingXSize = (2 * xYSizeOfATile);
                    buildingYSize = (2 * xYSizeOfATile);
                    break;

                case 11:
                    buildingXSize = (2 * xYSizeOfATile);
                    buildingYSize = (xYSizeOfATile);
                    break;

                case 12:
                    buildingXSize = (2 * xYSizeOfATile);
                    buildingYSize = (2 * xYSizeOfATile);
                    break;

                case 13:
                    buildingXSize = (2 * xYSizeOfATile);
                    buildingYSize = (2 * xYSizeOfATile);
                    break;

                case 14:
                    buildingXSize = (3 * xYSizeOfATile);
                    buildingYSize = (2 * xYSizeOfATile);
                    break;

                case 15:
                    buildingXSize = (xYSizeOfATile);
                    buildingYSize = (xYSizeOfATile);
                    break;

                case 16:
                    buildingXSize = (3 * xYSizeOfATile);
                    buildingYSize = (3 * xYSizeOfATile);
                    break;

                // An unknown building number writes nothing, so both ref values keep whatever the
                // caller held before the call.
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns a label for where a building may be placed; only 13 and 15 have their own text.
        /// </summary>
        public static string GetPlacableText(int building) {
            switch (building) {
                case 13:
                    return "Mountains";
                case 15:
                    return "Brightest Floor / Ground";
                // Every other number, including values outside 1 to 16, gets this general label.
                default:
                    return "Everything besides Water & Mountains";
            }
        }
    }
}
