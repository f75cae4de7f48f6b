/*
 * Switches the game to a new state by writing it into the caller's state variable.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics.PackedVector;
using Microsoft.Xna.Framework.Input.Touch;

namespace VelleVio
{
    class GameStatesClass
    {
        public static void ChangeState(GameStates newGameState, ref GameStates myGameState)
        {
            // The ref parameter makes this assignment visible to the caller.
            myGameState = newGameState;
        }
    }
}
