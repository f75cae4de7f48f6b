/*
 * Entry point that creates the Pixellanders game, runs it, and disposes it once Run returns.
 */
using System;

namespace VelleVio
{
    public static class Program
    {
        [STAThread]
        static void Main()
        {
            using (var game = new Pixellanders())
                game.Run();
        }
    }
}
