/*
 * Copies an array into a new one of the same element type and rank but with new dimension sizes.
 */
using System;

namespace GeneralPurpose {
    class GeneralPurposeClass {

        public static Array ResizeArray(Array arr, int[] newSizes) {
            if(newSizes.Length != arr.Rank) {
                throw new ArgumentException("arr must have the same number of dimensions " +
                                            "as there are elements in newSizes", "newSizes");
            }
            var temp = Array.CreateInstance(arr.GetType().GetElementType(), newSizes);
            int length = arr.Length <= temp.Length ? arr.Length : temp.Length;
            // Copies the smaller element count in flat row-major order, so a 2×3 array resized to
            // 3×2 moves [0,2] to [1,0].
            Array.ConstrainedCopy(arr, 0, temp, 0, length);
            return temp;
        }
    }
}
