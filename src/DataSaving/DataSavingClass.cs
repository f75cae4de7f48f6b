/*
 * Stores a fixed-length high-score table and a player name as XML files in a folder given by the
 * caller, using XmlSerializer on two public structs. SaveHighScore reads the existing table,
 * inserts the new score in place and rewrites the file, so the table file must already exist
 * before it is called. SaveName writes the name file directly.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace DataSaving {
    public class DataSavingClass {
        /// <summary>
        /// The two arrays are parallel: entry i of playerName belongs to entry i of playerScore,
        /// and SaveHighScore keeps them ranked highest first and scans valueCount rows. The
        /// constructor leaves names null and scores 0, so a new table accepts any positive score.
        /// </summary>
        [Serializable]
        public struct HighScoreData {
            public string[] playerName;
            public int[] playerScore;
            public int valueCount;

            public HighScoreData(int count) {
                this.playerName = new string[count];
                this.playerScore = new int[count];
                this.valueCount = count;
            }
        }

        [Serializable]
        public struct CurrentSelectedName {
            public string currentSelectedName;

            public CurrentSelectedName(string name) {
                this.currentSelectedName = name;
            }
        }

        public static void SaveHighScores(HighScoreData data, string filename, string specificFolder) {
            // FileMode.Create truncates an existing file, so each save replaces the whole table.
            FileStream file = File.Open(Path.Combine(specificFolder, filename), FileMode.Create);

            try {
                XmlSerializer serializer = new XmlSerializer(typeof(HighScoreData));

                serializer.Serialize(file, data);
            } finally {
                file.Close();
            }
        }

        public static void SaveNameData(CurrentSelectedName data, string filename, string specificFolder) {
            FileStream file = File.Open(Path.Combine(specificFolder, filename), FileMode.Create);

            try {
                XmlSerializer serializer = new XmlSerializer(typeof(CurrentSelectedName));

                serializer.Serialize(file, data);
            } finally {
                file.Close();
            }
        }

        public static HighScoreData LoadHighScores(string filename, string specificFolder) {
            HighScoreData data;
            // FileMode.Open throws if the file does not exist; the finally block closes the stream
            // whether or not deserializing succeeds.
            FileStream file = File.Open(Path.Combine(specificFolder, filename),
                                          FileMode.Open, FileAccess.Read);

            try {
                XmlSerializer serializer = new XmlSerializer(typeof(HighScoreData));

                data = (HighScoreData)serializer.Deserialize(file);
            } finally {
                file.Close();
            }

            return data;
        }

        public static string LoadNameData(string filename, string specificFolder) {
            CurrentSelectedName data;
            FileStream file = File.Open(Path.Combine(specificFolder, filename),
                                         FileMode.Open, FileAccess.Read);

            try {
                XmlSerializer serializer = new XmlSerializer(typeof(CurrentSelectedName));

                data = (CurrentSelectedName)serializer.Deserialize(file);
            } finally {
                file.Close();
            }

            return data.currentSelectedName;
        }

        public static void SaveHighScore(string currentPlayer, string highScoresFilename, string specificFolder, int endHighscore) {
            HighScoreData highScoreData = DataSavingClass.LoadHighScores(highScoresFilename, specificFolder);

            var updateIndex = -1;
            // Finds the first rank the new score beats strictly, so a tie goes below the existing
            // entry. Example: scores 50, 40, 30 and a new 40 give updateIndex 2.
            for (int i = 0; i < highScoreData.valueCount; i++) {
                if (endHighscore > highScoreData.playerScore[i]) {
                    updateIndex = i;
                    break;
                }
            }
            // A score that beats no entry leaves the file untouched.
            if (updateIndex > -1) {
                // Shifts lower entries down one place, working from the bottom up, so the last
                // entry drops out; in the example the table becomes 50, 40, 40.
                for (int i = highScoreData.valueCount - 1; i > updateIndex; i--) {
                    highScoreData.playerName[i] = highScoreData.playerName[i - 1];
                    highScoreData.playerScore[i] = highScoreData.playerScore[i - 1];
                }
                highScoreData.playerName[updateIndex] = currentPlayer;
                highScoreData.playerScore[updateIndex] = endHighscore;

                DataSavingClass.SaveHighScores(highScoreData, highScoresFilename, specificFolder);
            }
        }

        public static void SaveName(string currentPlayer, string nameDataFilename, string specificFolder) {
            DataSavingClass.CurrentSelectedName currentSelectedName = new DataSavingClass.CurrentSelectedName(currentPlayer);
            DataSavingClass.SaveNameData(currentSelectedName, nameDataFilename, specificFolder);
        }
    }
}
