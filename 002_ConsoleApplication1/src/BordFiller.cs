/*
 * Builds a Bord from a text file by drawing named cards out of a Deck and placing them where the
 * file lists them, and also reads a score stored in the file. ReadFromFile walks the lines in
 * order. The first non-empty line goes to ReadScore, each later one goes to ReadLine with a row
 * number counting down from the board height to 1, and an empty line stops reading. Each failed
 * check prints a message and makes the result false, but reading goes on, so one call can report
 * several problems. Every card placed is removed from the shared deck, and GetBord returns the
 * filled board.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.IO;

namespace ConsoleApplication1
{
    class BordFiller
    {
        /// <summary>
        /// X is checked against the number of cards per row and Y against the number of board rows.
        /// </summary>
        private Point mMaxBordSize;
        private Deck mDeck;
        private Bord mBord;

        /// <summary>
        /// Stays -9999 unless a score line parses.
        /// </summary>
        private int mScore = -9999;

        public BordFiller(Point maxBordSize, Deck deck)
        {
            mMaxBordSize = maxBordSize;
            mDeck = deck;

            mBord = new Bord((int)mMaxBordSize.X, (int)mMaxBordSize.Y);
        }

        public int getScore(){
            return mScore;
        }

        public bool ReadFromFile (string outputFileName)
        {
            bool returnValue = true;

            string[] lines = File.ReadAllLines(outputFileName);

            // Rows are numbered from the top down: with height 3 the board rows get 3, 2 and 1,
            // and lineCount ends at 0.
            int lineCount = (int)mMaxBordSize.Y;
            int lineNumber = 0;
            foreach (var line in lines)
            {
                if (line != "")
                {
                    lineNumber++;
                    if (lineNumber == 1)
                    {
                        returnValue = ReadScore(line);
                        continue;
                    }

                    if (LineAllowed(lineCount) == true)
                    {
                        if (false == ReadLine(line.TrimEnd(' '), lineCount))
                        {
                            returnValue = false;
                        }
                    }
                    else
                    {
                        Console.WriteLine("Output file has to many lines. file Should have [{0}] lines", mMaxBordSize.Y+1);
                        returnValue = false;
                    }
                    // Decrements even for rejected rows, so a file with too many rows drives
                    // lineCount below zero and also fails the final count check.
                    lineCount--;
                }
                else
                {
                    Console.WriteLine("Empty line found, no lines are read after this");
                    break;
                }
            }
            // A positive value means too few rows, for example because an empty line ended reading
            // early. The message counts the score line, hence Y + 1.
            if (AllLinesCountedFor(lineCount) == false)
            {
                Console.WriteLine("Output file doesn't contain [{0}] lines, it has [{1}] lines", mMaxBordSize.Y + 1, lineNumber);
                returnValue = false;
            }
            return returnValue;
        }

        private bool AllLinesCountedFor(int lineCount)
        {
            if (lineCount != 0)
            {
                return false;
            }
            return true;
        }

        private bool LineAllowed(int lineCount)
        {
            if (lineCount > 0 && lineCount <= mMaxBordSize.Y)
            {
                return true;
            }
            return false;
        }

        private bool ReadLine(string line, int lineCount)
        {
            bool returnValue = true;

            // Splitting on ']' leaves one piece per card plus the text after the last bracket, so
            // "[a][][b]" gives "[a", "[", "[b", "", which is 4 pieces for a width of 3.
            string[] cards = line.Split(']');
            if (cards.Count() - 1 == mMaxBordSize.X)
            {
                int cardCount = 0;
                foreach (var card in cards)
                {
                    // Advances for every piece, including empty slots, so x positions start at 1
                    // and every card keeps its column.
                    cardCount++;

                    if (card != "")
                    {
                        // Any other first character, including a space between cards, is reported
                        // as a missing opening bracket.
                        if (card.Substring(0, 1) == "[")
                        {
                            string cardName = card.Remove(0, 1);

                            // "[]" gives an empty name, which marks an empty cell: nothing is
                            // drawn and that column stays unfilled.
                            if (cardName != "")
                            {
                                if (mDeck.CardAvailable(cardName))
                                {
                                    Point location = new Point(cardCount, lineCount);
                                    mBord.AddCard(mDeck.DrawCard(cardName), location);
                                }
                                else
                                {
                                    Console.WriteLine("On game bord line [{0}] the card {1} is unknown or not available", lineCount, cardName);
                                    returnValue = false;
                                    // Stops at the first bad card. Cards already placed from this
                                    // row stay on the board and stay drawn from the deck.
                                    break;
                                }
                            }
                            else
                            {
                                continue;
                            }
                        }
                        else
                        {
                            Console.WriteLine("On game bord line [{0}] the card \"{1}\" has no proper opening", lineCount, card);
                            returnValue = false;
                            break;
                        }
                    }
                }
            }
            else
            {
                Console.WriteLine("On game bord line [{0}] has [{1}] cards. should be [{2}] ", lineCount, cards.Count()-1, mMaxBordSize.X);
                returnValue = false;
                
            }
            return returnValue;
        }

        private bool ReadScore(string scoreLine)
        {
            bool returnValue = true;

            // The number must follow "Score:" directly. Int32.Parse allows surrounding whitespace,
            // but other text or an overflowing value throws, and that is reported as a failure.
            if(scoreLine.StartsWith("Score:", StringComparison.Ordinal))
            {
                try{
                mScore = Int32.Parse(scoreLine.Substring(6));
                Console.WriteLine("Score from file is: {0}", mScore);
                }
                catch
                {
                    Console.WriteLine("Failed to read the score from line: \"{0}\"", scoreLine);
                    returnValue = false;
                }
            }
            else
            {
                Console.WriteLine("Failed to find score-line");
                returnValue = false;
            }

            return returnValue;
        }

        public Bord GetBord()
        {
            return mBord;
        }
    }
}
