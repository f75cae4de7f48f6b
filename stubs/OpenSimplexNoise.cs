// Stand-in for the outside noise library the game names (NoiseTest.OpenSimplexNoise), which no
// package registry serves. It is this project's own smooth 2D gradient noise, not that library:
// each whole-number lattice point gets a random gradient, and a point between them blends the
// four surrounding gradients with a smooth curve, so nearby points give nearby values. Values lie
// roughly within -1..1.
using System;

namespace NoiseTest
{
    public class OpenSimplexNoise
    {
        //A shuffled 0..255 table, written twice so an index plus 255 stays inside
        private readonly int[] permutation = new int[512];

        public OpenSimplexNoise()
        {
            Random random = new Random();
            for (int i = 0; i < 256; i++)
            {
                permutation[i] = i;
            }
            for (int i = 255; i > 0; i--)
            {
                int j = random.Next(i + 1);
                int temp = permutation[i];
                permutation[i] = permutation[j];
                permutation[j] = temp;
            }
            for (int i = 0; i < 256; i++)
            {
                permutation[i + 256] = permutation[i];
            }
        }

        public double Evaluate(double x, double y)
        {
            int cellX = (int)Math.Floor(x);
            int cellY = (int)Math.Floor(y);
            double fractionX = x - cellX;
            double fractionY = y - cellY;

            // The dot product of the corner's gradient (one of eight directions) with the offset
            // from that corner to the point.
            double Corner(int cornerX, int cornerY)
            {
                int hash = permutation[permutation[(cellX + cornerX) & 255] + ((cellY + cornerY) & 255)] & 7;
                double offsetX = fractionX - cornerX;
                double offsetY = fractionY - cornerY;
                switch (hash)
                {
                    case 0: return offsetX + offsetY;
                    case 1: return offsetX - offsetY;
                    case 2: return -offsetX + offsetY;
                    case 3: return -offsetX - offsetY;
                    case 4: return offsetX * 1.4142;
                    case 5: return -offsetX * 1.4142;
                    case 6: return offsetY * 1.4142;
                    default: return -offsetY * 1.4142;
                }
            }

            // The smooth curve 6t^5 - 15t^4 + 10t^3 has zero slope at both ends, so the blend
            // leaves no creases at the cell borders.
            double blendX = fractionX * fractionX * fractionX * (fractionX * (fractionX * 6 - 15) + 10);
            double blendY = fractionY * fractionY * fractionY * (fractionY * (fractionY * 6 - 15) + 10);

            double bottom = Corner(0, 0) + blendX * (Corner(1, 0) - Corner(0, 0));
            double top = Corner(0, 1) + blendX * (Corner(1, 1) - Corner(0, 1));
            return bottom + blendY * (top - bottom);
        }
    }
}
