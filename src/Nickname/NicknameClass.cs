/*
 * Turns per-frame keyboard snapshots into edits of a typed player name. Each frame,
 * StringKeyPressed reduces the keyboard to one letter or an empty string.
 * AddOrRemoveCharFromNickname compares that with the letter remembered from the previous frame to
 * decide whether to append it, and Backspace removes one character per press. The name is split
 * into one-character strings by ReadStringIntoList, edited as a list and joined back, so the
 * caller keeps it only as a string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Input;


namespace Nickname {
    class NicknameClass {
        /// <summary>
        /// Call once per frame, passing the previous frame's keyboard state and the same
        /// lastKeyPressed variable each time. A letter is added only when StringKeyPressed's result
        /// changes other than in case, so holding a key types it once, even when Shift is let go
        /// first. Typing the same letter again needs a frame with no letter down, which resets
        /// lastKeyPressed to "".
        /// </summary>
        public static void AddOrRemoveCharFromNickname(ref string currentPlayer, KeyboardState keyboardState, KeyboardState lastKeybordState, ref string lastKeyPressed) {
            // The list is rebuilt from the string every frame, so only the string and
            // lastKeyPressed carry over between calls.
            List<string> currentPlayerAsListChars = ReadStringIntoList(currentPlayer);
            string lastKeyPressedLoop = StringKeyPressed(keyboardState);
            // When no letter is down after one was, the empty result differs from the remembered
            // letter and is appended; joining an empty string leaves the name unchanged. While
            // Backspace is held nothing is appended, but lastKeyPressed still tracks the held
            // letter. So a letter held through a Backspace press is not typed when Backspace is
            // let go.
            if(keyboardState.IsKeyUp(Keys.Back) && !String.Equals(lastKeyPressed, lastKeyPressedLoop, StringComparison.OrdinalIgnoreCase)) {
                currentPlayerAsListChars.Add(lastKeyPressedLoop);
            }
            // Only the frame on which Backspace goes down deletes, so holding it removes one
            // character; the Count check makes it do nothing on an empty name.
            if(keyboardState.IsKeyDown(Keys.Back) && lastKeybordState.IsKeyUp(Keys.Back) && currentPlayerAsListChars.Count > 0) {
                currentPlayerAsListChars.RemoveAt(currentPlayerAsListChars.Count - 1);
            }
            // Rolling keys type again. Holding A gives 'a'; adding C gives 'c', which is appended;
            // releasing C while A stays down gives 'a' again, which differs from 'c' and is
            // appended a second time.
            lastKeyPressed = lastKeyPressedLoop;
            currentPlayer = String.Join("", currentPlayerAsListChars.ToArray());
        }

        public static List<string> ReadStringIntoList(string text) {
            {
                // Each char becomes its own string, so RemoveAt on the last element deletes
                // exactly one character.
                return text.Select(c => c.ToString()).ToList();
            }
        }

        /// <summary>
        /// Returns the letter for the alphabetically last key held, since each later check
        /// overwrites the earlier one: with A and C down the result is 'c'. Only A to Z are read;
        /// digits, spaces and other keys give an empty string.
        /// </summary>
        public static string StringKeyPressed(KeyboardState keyboardState) {
            string lastKeyPressedLoop = "";
            // Either Shift key selects the upper-case branch; the lower-case branch needs both
            // Shift keys up.
            if (keyboardState.IsKeyUp(Keys.LeftShift) && keyboardState.IsKeyUp(Keys.RightShift)) {
                if(keyboardState.IsKeyDown(Keys.A)) {
                    lastKeyPressedLoop = "a";
                }
                if(keyboardState.IsKeyDown(Keys.B)) {
                    lastKeyPressedLoop = "b";
                }
                if(keyboardState.IsKeyDown(Keys.C)) {
                    lastKeyPressedLoop = "c";
                }
                if(keyboardState.IsKeyDown(Keys.D)) {
                    lastKeyPressedLoop = "d";
                }
                if(keyboardState.IsKeyDown(Keys.E)) {
                    lastKeyPressedLoop = "e";
                }
                if(keyboardState.IsKeyDown(Keys.F)) {
                    lastKeyPressedLoop = "f";
                }
                if(keyboardState.IsKeyDown(Keys.G)) {
                    lastKeyPressedLoop = "g";
                }
                if(keyboardState.IsKeyDown(Keys.H)) {
                    lastKeyPressedLoop = "h";
                }
                if(keyboardState.IsKeyDown(Keys.I)) {
                    lastKeyPressedLoop = "i";
                }
                if(keyboardState.IsKeyDown(Keys.J)) {
                    lastKeyPressedLoop = "j";
                }
                if(keyboardState.IsKeyDown(Keys.K)) {
                    lastKeyPressedLoop = "k";
                }
                if(keyboardState.IsKeyDown(Keys.L)) {
                    lastKeyPressedLoop = "l";
                }
                if(keyboardState.IsKeyDown(Keys.M)) {
                    lastKeyPressedLoop = "m";
                }
                if(keyboardState.IsKeyDown(Keys.N)) {
                    lastKeyPressedLoop = "n";
                }
                if(keyboardState.IsKeyDown(Keys.O)) {
                    lastKeyPressedLoop = "o";
                }
                if(keyboardState.IsKeyDown(Keys.P)) {
                    lastKeyPressedLoop = "p";
                }
                if(keyboardState.IsKeyDown(Keys.Q)) {
                    lastKeyPressedLoop = "q";
                }
                if(keyboardState.IsKeyDown(Keys.R)) {
                    lastKeyPressedLoop = "r";
                }
                if(keyboardState.IsKeyDown(Keys.S)) {
                    lastKeyPressedLoop = "s";
                }
                if(keyboardState.IsKeyDown(Keys.T)) {
                    lastKeyPressedLoop = "t";
                }
                if(keyboardState.IsKeyDown(Keys.U)) {
                    lastKeyPressedLoop = "u";
                }
                if(keyboardState.IsKeyDown(Keys.V)) {
                    lastKeyPressedLoop = "v";
                }
                if(keyboardState.IsKeyDown(Keys.W)) {
                    lastKeyPressedLoop = "w";
                }
                if(keyboardState.IsKeyDown(Keys.X)) {
                    lastKeyPressedLoop = "x";
                }
                if(keyboardState.IsKeyDown(Keys.Y)) {
                    lastKeyPressedLoop = "y";
                }
                if(keyboardState.IsKeyDown(Keys.Z)) {
                    lastKeyPressedLoop = "z";
                }
            } else {
                // Same order as above, so with Shift held and A and C down the result is 'C'.
                if(keyboardState.IsKeyDown(Keys.A)) {
                    lastKeyPressedLoop = "A";
                }
                if(keyboardState.IsKeyDown(Keys.B)) {
                    lastKeyPressedLoop = "B";
                }
                if(keyboardState.IsKeyDown(Keys.C)) {
                    lastKeyPressedLoop = "C";
                }
                if(keyboardState.IsKeyDown(Keys.D)) {
                    lastKeyPressedLoop = "D";
                }
                if(keyboardState.IsKeyDown(Keys.E)) {
                    lastKeyPressedLoop = "E";
                }
                if(keyboardState.IsKeyDown(Keys.F)) {
                    lastKeyPressedLoop = "F";
                }
                if(keyboardState.IsKeyDown(Keys.G)) {
                    lastKeyPressedLoop = "G";
                }
                if(keyboardState.IsKeyDown(Keys.H)) {
                    lastKeyPressedLoop = "H";
                }
                if(keyboardState.IsKeyDown(Keys.I)) {
                    lastKeyPressedLoop = "I";
                }
                if(keyboardState.IsKeyDown(Keys.J)) {
                    lastKeyPressedLoop = "J";
                }
                if(keyboardState.IsKeyDown(Keys.K)) {
                    lastKeyPressedLoop = "K";
                }
                if(keyboardState.IsKeyDown(Keys.L)) {
                    lastKeyPressedLoop = "L";
                }
                if(keyboardState.IsKeyDown(Keys.M)) {
                    lastKeyPressedLoop = "M";
                }
                if(keyboardState.IsKeyDown(Keys.N)) {
                    lastKeyPressedLoop = "N";
                }
                if(keyboardState.IsKeyDown(Keys.O)) {
                    lastKeyPressedLoop = "O";
                }
                if(keyboardState.IsKeyDown(Keys.P)) {
                    lastKeyPressedLoop = "P";
                }
                if(keyboardState.IsKeyDown(Keys.Q)) {
                    lastKeyPressedLoop = "Q";
                }
                if(keyboardState.IsKeyDown(Keys.R)) {
                    lastKeyPressedLoop = "R";
                }
                if(keyboardState.IsKeyDown(Keys.S)) {
                    lastKeyPressedLoop = "S";
                }
                if(keyboardState.IsKeyDown(Keys.T)) {
                    lastKeyPressedLoop = "T";
                }
                if(keyboardState.IsKeyDown(Keys.U)) {
                    lastKeyPressedLoop = "U";
                }
                if(keyboardState.IsKeyDown(Keys.V)) {
                    lastKeyPressedLoop = "V";
                }
                if(keyboardState.IsKeyDown(Keys.W)) {
                    lastKeyPressedLoop = "W";
                }
                if(keyboardState.IsKeyDown(Keys.X)) {
                    lastKeyPressedLoop = "X";
                }
                if(keyboardState.IsKeyDown(Keys.Y)) {
                    lastKeyPressedLoop = "Y";
                }
                if(keyboardState.IsKeyDown(Keys.Z)) {
                    lastKeyPressedLoop = "Z";
                }
            }
            // The result is at most one character long.
            return lastKeyPressedLoop;
        }
    }
}
