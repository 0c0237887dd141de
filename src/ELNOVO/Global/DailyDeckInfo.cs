/*
 * Holds the daily deal: the day it was dealt, one card order per game indexed by Enums.GameScenes,
 * and whether each game is done that day. AreAllGamesDone is true only once all three flags are
 * set.
 */
namespace ELNOVO
{
    namespace Global
    {
        public class DailyDeckInfo
        {
            public System.DateTime DailyDate = System.DateTime.MinValue;    // day of the last deal

            // card order of each game's daily deal, by Enums.GameScenes: values 0..51, Spider has two decks
            public int[][] Decks = { NewDeck(52), NewDeck(104), NewDeck(52) };

            public bool IsKlondikeDone;
            public bool IsSpiderDone;
            public bool IsTripeaksDone;

            public bool AreAllGamesDone
            {
                get { return IsKlondikeDone && IsSpiderDone && IsTripeaksDone; }
            }

            // deal that game's order anew (Fisher-Yates)
            public void ShuffleDeck(Enums.GameScenes game)
            {
                // The new deck keeps the old length, so Spider stays at 104 cards. The int
                // Random.Range excludes its max, so j runs from 0 to i.
                int[] deck = NewDeck(Decks[(int)game].Length);
                for (int i = deck.Length - 1; i > 0; i--)
                {
                    int j = UnityEngine.Random.Range(0, i + 1);
                    int t = deck[i];
                    deck[i] = deck[j];
                    deck[j] = t;
                }
                Decks[(int)game] = deck;
            }

            private static int[] NewDeck(int count)
            {
                int[] deck = new int[count];
                for (int i = 0; i < count; i++)
                {
                    // i % 52 repeats 0..51, so a 104-card deck holds each value twice.
                    deck[i] = i % 52;
                }
                return deck;
            }
        }
    }
}
