/*
 * Holds a rectangular grid of Card references and answers questions about it. It can check that
 * the two-cell house sits where requested, check that every card is connected to the house, look
 * up what lies next to a cell, and print the grid. AddCard and ValidateHouse take 1-based
 * coordinates and convert them to array indices. Every other lookup (GetCard, the neighbour
 * getters and the enumerator) works with 0-based indices directly. ValidateHouse is the only place
 * that sets the stored house position, so it must run before GetLeftHousePoint means anything. The
 * class is also its own enumerator: it walks all cells row by row and yields 0-based Points, so
 * scorers can visit each cell and then ask for its neighbours.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace ConsoleApplication1
{
    /// <summary>
    /// Enumerating a Bord enumerates this same object, so its position is shared by every foreach
    /// over the instance and only one walk can be in progress at a time.
    /// </summary>
    class Bord : IEnumerator, IEnumerable
    {
        /// <summary>
        /// Enumerator position as a 0-based cell; X starts at -1 so the first MoveNext lands on
        /// (0,0).
        /// </summary>
        private Point mPointer;
        /// <summary>
        /// Indexed [X, Y] with 0-based values, and a null entry is an empty cell; the neighbour
        /// getters and PrintBord treat higher Y as the top.
        /// </summary>
        private Card[,] mPlayField;
        private int mMaxX;
        private int mMaxY;
        /// <summary>
        /// 0-based position of the left half of the house, written by ValidateHouse; it stays at
        /// (0,0) until that runs.
        /// </summary>
        private Point mLeftHouse;

        public Bord(int maxX, int maxY)
        {
            mMaxX = maxX;
            mMaxY = maxY;
            mPlayField = new Card[maxX, maxY];
            mPointer.X = -1.0;
            mPointer.Y = 0.0;
        }

        /// <summary>
        /// Converts the 1-based coordinates used in input and messages to array indices, so (1,1)
        /// becomes (0,0).
        /// </summary>
        private Point TranslatePoint(Point location)
        {
            return new Point(location.X - 1, location.Y - 1);
        }

        /// <summary>
        /// Returns false and prints a message when the card lies outside the field.
        /// </summary>
        public bool AddCard(Card card, Point location)
        {
            bool isAdded = true;
            Point translatedLocation = TranslatePoint(location);
            // Bounds are checked after translation, so accepted input runs from 1 to mMaxX and 1
            // to mMaxY; placing a card on an occupied cell replaces the earlier card.
            if ((translatedLocation.X >= 0) && (translatedLocation.Y >= 0) && (translatedLocation.X < mMaxX) && (translatedLocation.Y < mMaxY))
            {
                mPlayField[(int)translatedLocation.X, (int)translatedLocation.Y] = card;
            }
            else
            {
                Console.WriteLine("Card [{0}] on location X: {1} Y: {2} doesn't fit on the field", card.GetName(), location.X, location.Y);
                isAdded = false;
            }
            return isAdded;
        }

        /// <summary>
        /// The right half, one X further, is checked only after the left half passes, so at most
        /// one failure message is printed per call.
        /// </summary>
        public bool ValidateHouse(Point leftHouse)
        {
            bool houseIsValid = false;
            // Stored before validation, so GetLeftHousePoint returns the last requested position
            // even when the house turns out invalid.
            mLeftHouse = TranslatePoint(leftHouse);
            Point rightHouse = new Point(mLeftHouse.X + 1.0, mLeftHouse.Y);

            if (ValidateHousePos(mLeftHouse))
            {
                if (ValidateHousePos(rightHouse))
                {
                    houseIsValid = true;
                }
            }

            return houseIsValid;
        }

        /// <summary>
        /// Takes an already 0-based position; the messages add 1 back so the user sees the same
        /// coordinates as in the input.
        /// </summary>
        private bool ValidateHousePos(Point realHouse)
        {
            bool houseIsValid = false;
            if ((realHouse.X >= 0) && (realHouse.Y >= 0) && (realHouse.X < mMaxX) && (realHouse.Y < mMaxY))
            {
                if (mPlayField[(int)realHouse.X, (int)realHouse.Y] != null)
                {
                    if (mPlayField[(int)realHouse.X, (int)realHouse.Y].IsHouse())
                    {
                        houseIsValid = true;
                    }
                    else
                    {
                        Console.WriteLine("On location X: {0} Y: {1} should be an house, but it's a: \"{2}\" ",
                            realHouse.X + 1, realHouse.Y + 1, mPlayField[(int)realHouse.X, (int)realHouse.Y].GetName());
                    }
                }
                else
                {
                    Console.WriteLine("On location X: {0} Y: {1} should be an house, but it's empty ", realHouse.X + 1, realHouse.Y + 1);
                }
            }
            else
            {
                Console.WriteLine("House cannot be located on X: {0} Y: {1}", realHouse.X + 1, realHouse.Y + 1);
            }
            return houseIsValid;
        }

        /// <summary>
        /// Detects cards that are not joined to the house through any chain of the eight
        /// surrounding cells. It counts the empty cells, flood-fills from the house and compares
        /// the reached count with the number of placed cards. For example, on a 4x3 field with 4
        /// empty cells, 8 cards are expected; if only 6 are reached, 2 cards are reported as being
        /// on islands.
        /// </summary>
        public bool FindCardIslands(Point house)
        {
            bool islandFound = false;
            int emptyLocationCounter = 0;
            for (int Y = mMaxY - 1; Y >= 0; Y -= 1)
            {
                for (int X = 0; X < mMaxX; X += 1)
                {
                    if (mPlayField[X, Y] == null)
                    {
                        emptyLocationCounter += 1;
                    }
                }
            }
            //only if 3 or more cards absent search for spare cards
            if (emptyLocationCounter >= 3)
            {
                // house is 1-based like ValidateHouse's argument; the fill starts from the left
                // house half, so an empty start cell makes the count -99999 and an island is
                // reported.
                Point startLocation = TranslatePoint(house);
                //this array is zero filled by default because bool false is 0 
                bool[,] countedCards = new bool[mMaxX, mMaxY];
                int amountOfCountedCards = 0;
                for (int Y = mMaxY - 1; Y >= 0; Y -= 1)
                {
                    for (int X = 0; X < mMaxX; X += 1)
                    {
                        countedCards[X, Y] = false;
                    }
                }

                // countedCards is shared by the whole recursion, so each card is counted once
                // however many neighbours reach it.
                amountOfCountedCards = CountNeigbouringCardsRecursive(countedCards, startLocation);
                // Number of cards actually on the field; it equals the reached count exactly when
                // every card belongs to the house's group.
                int shouldBeCounted = (mMaxY * mMaxX) - emptyLocationCounter;
                if (shouldBeCounted != amountOfCountedCards)
                {
                    Console.WriteLine("Island found, not allowd. In total {0} card is/are on island(s)", shouldBeCounted - amountOfCountedCards);
                    islandFound = true;
                }
            }

            return islandFound;
        
        }

        /// <summary>
        /// Depth-first count of the cards connected to startLocation, itself included, through the
        /// eight surrounding cells. A neighbour is entered only if it is in range, non-null and not
        /// yet marked, which stops the recursion from revisiting cells or looping. For three cards
        /// in a row started from the middle, the result is 1 + 1 (left) + 1 (right) = 3.
        /// </summary>
        private int CountNeigbouringCardsRecursive(bool[,] countedCards, Point startLocation)
        {
            int totalSum = 1;
            Point nextLocation;

            // Recursive calls are made only for non-null cells, so the empty branch below can be
            // reached only from the first call.
            if (mPlayField[(int)startLocation.X, (int)startLocation.Y] != null)
            { 
                // Marked before the neighbours are explored, so a neighbour's recursion does not
                // come back into this cell.
                countedCards[(int)startLocation.X, (int)startLocation.Y] = true;
//left
                if (startLocation.X >= 1)
                {
                    if(mPlayField[(int)startLocation.X - 1, (int)startLocation.Y] != null)
                    {
                        if (countedCards[(int)startLocation.X - 1, (int)startLocation.Y] == false)
                        {
                            nextLocation = new Point(startLocation.X - 1, startLocation.Y);
                            totalSum += CountNeigbouringCardsRecursive(countedCards, nextLocation);
                        }
                    }
                    if (startLocation.Y >= 1)
                    {
 //nothWest
                        if (mPlayField[(int)startLocation.X - 1, (int)startLocation.Y - 1] != null)
                        {
                            if (countedCards[(int)startLocation.X - 1, (int)startLocation.Y - 1] == false)
                            {
                                nextLocation = new Point(startLocation.X - 1, startLocation.Y - 1);
                                totalSum += CountNeigbouringCardsRecursive(countedCards, nextLocation);
                            }
                        }
                    }
                    if (startLocation.Y < mMaxY - 1)
                    {
//SouthWest
                        if (mPlayField[(int)startLocation.X - 1, (int)startLocation.Y + 1] != null)
                        {
                            if (countedCards[(int)startLocation.X - 1, (int)startLocation.Y + 1] ==false)
                            {
                                nextLocation = new Point(startLocation.X - 1, startLocation.Y + 1);
                                totalSum += CountNeigbouringCardsRecursive(countedCards, nextLocation);
                            }
                        }
                    }
                }
//right
                if (startLocation.X < mMaxX -1 )
                {
                    if (mPlayField[(int)startLocation.X + 1, (int)startLocation.Y] != null)
                    {
                        if (countedCards[(int)startLocation.X + 1, (int)startLocation.Y] == false)
                        {
                            nextLocation = new Point(startLocation.X + 1, startLocation.Y);
                            totalSum += CountNeigbouringCardsRecursive(countedCards, nextLocation);
                        }
                    }
                    if (startLocation.Y >= 1)
                    {
//northeast
                        if (mPlayField[(int)startLocation.X + 1, (int)startLocation.Y - 1] != null)
                        {
                            if (countedCards[(int)startLocation.X + 1, (int)startLocation.Y - 1] == false)
                            {
                                nextLocation = new Point(startLocation.X + 1, startLocation.Y - 1);
                                totalSum += CountNeigbouringCardsRecursive(countedCards, nextLocation);
                            }
                        }
                    }
                    if (startLocation.Y < mMaxY - 1)
                    {
//southeast
                        if (mPlayField[(int)startLocation.X + 1, (int)startLocation.Y + 1] != null)
                        {
                            if (countedCards[(int)startLocation.X + 1, (int)startLocation.Y + 1] == false)
                            {
                                nextLocation = new Point(startLocation.X + 1, startLocation.Y + 1);
                                totalSum += CountNeigbouringCardsRecursive(countedCards, nextLocation);
                            }
                        }
                    }
                }
                // The cells straight below and above need only the Y bound, since X is unchanged.
                if (startLocation.Y >= 1)
                {
                    if (mPlayField[(int)startLocation.X, (int)startLocation.Y - 1] != null)
                    {
                        if (countedCards[(int)startLocation.X, (int)startLocation.Y - 1] == false)
                        {
                            nextLocation = new Point(startLocation.X, startLocation.Y - 1);
                            totalSum += CountNeigbouringCardsRecursive(countedCards, nextLocation);
                        }
                    }
                }
                if (startLocation.Y < mMaxY -1)
                {
                    if (mPlayField[(int)startLocation.X, (int)startLocation.Y + 1] != null)
                    {
                        if (countedCards[(int)startLocation.X, (int)startLocation.Y + 1] == false)
                        {
                            nextLocation = new Point(startLocation.X, startLocation.Y + 1);
                            totalSum += CountNeigbouringCardsRecursive(countedCards, nextLocation);
                        }
                    }
                }
            }
            else
            {
                // A negative sentinel, so the caller's card count can never equal this result.
                totalSum = -99999;
                Console.WriteLine("Cannot find neighbouring cards from an empty card on X:{0} Y:{1}.",startLocation.X + 1,startLocation.Y + 1);
            }
            return totalSum;
        }

        /// <summary>
        /// Prints the per-card score breakdown first and then the grid picture.
        /// </summary>
        public void PrintDetailedInfo()
        {
            PrintDetailedScoreInfo();

            Console.Write("\n");

            PrintBord();

        }

        public void PrintDetailedScoreInfo()
        {
            Console.Write("\n");
            Console.Write("Underneath, the score for each card is printed split up for IO points, Sun/Shade & Wind/Cover\n");
            // Lists every cell from the bottom row up, left to right, with 1-based coordinates;
            // occupied cells also show the three partial scores their Card reports.
            for (int Y = 0; Y < mMaxY; Y += 1)
            {
                for (int X = 0; X < mMaxX; X += 1)
                {
                    if (mPlayField[X, Y] != null)
                    {
                        Console.WriteLine("[X{0:00}:Y{1:00}]; IO score:{2:00}; Sun/Shade score:{3:00}; Wind/Cover score:{4:00}; Name:{5}", X + 1, Y + 1, mPlayField[X,Y].GetIOScore(), mPlayField[X,Y].GetSunScore(), mPlayField[X,Y].GetWindScore(), mPlayField[X,Y].GetName());
                    }
                    else
                    {
                        Console.WriteLine("[X{0:00}:Y{1:00}]", X + 1, Y + 1);
                    }
                }
             }
            Console.Write("\n");
            
        }


        public void PrintBord()
        {
            Console.WriteLine("Underneath, the entire score bord is printed to show how it is filled");
            // Starts from the highest Y so that the row the neighbour getters call top is printed
            // first; H marks house cards and X marks other cards.
            for (int Y = mMaxY - 1; Y >= 0; Y -= 1)
            {
                for (int X = 0; X < mMaxX; X += 1)
                {
                    if (mPlayField[X, Y] != null)
                    {
                        if (mPlayField[X,Y].IsHouse())
                        {
                            Console.Write("[H]");
                        }
                        else
                        {
                            Console.Write("[X]");
                        }
                    }
                    else
                    {
                        Console.Write("[ ]");
                    }
                }
                Console.Write('\n');
            }
            Console.Write('\n');
        }

        /// <summary>
        /// Returns this object without calling Reset, so a second foreach over the same Bord
        /// continues where the previous walk stopped; Reset has to be called between walks.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return this;
        }

        /// <summary>
        /// Moves left to right along a row, then to the next row up. On a 2x2 field this yields
        /// (0,0), (1,0), (0,1) and (1,1); the next call wraps X to 0, sets Y to 2 and returns
        /// false.
        /// </summary>
        public bool MoveNext()
        {
            mPointer.X += 1.0;
            if (mPointer.X >= mMaxX)
            {
                mPointer.X = 0.0;
                mPointer.Y += 1.0;
            }
            return (mPointer.Y < mMaxY);
        }

        public void Reset()
        {
            mPointer.X = -1.0;
            mPointer.Y = 0.0;
        }

        
        /// <summary>
        /// Returns a boxed copy of the 0-based cell position, which the foreach loops unpack as a
        /// Point.
        /// </summary>
        public Object Current
        {
            get
            {
                return mPointer;
            }
        }


        /// <summary>
        /// Takes 0-based indices, unlike AddCard. An index outside the array throws, the exception
        /// is swallowed and null comes back, so a cell beyond the edge looks the same as an empty
        /// cell.
        /// </summary>
        public Card GetCard(Point cardPointer)
        {
            Card card = null;
            try
            {
                 card = mPlayField[(int)cardPointer.X , (int)cardPointer.Y];
            }
            catch
            { }
            return card;
        }

       

        public Card GetCard(int X,int Y)
        {
            Point cardPointer = new Point(X, Y);
            return GetCard(cardPointer);

        }

        /// <summary>
        /// Below means Y - 1 and top means Y + 1; all these getters inherit GetCard's null for
        /// cells outside the field, so they need no bounds checks of their own.
        /// </summary>
        public Card GetBelow( Point cardPointer)
        {
            return GetCard((int)cardPointer.X, (int)cardPointer.Y - 1);
 
        }

        public Card GetRight(Point cardPointer)
        {
            return GetCard((int)cardPointer.X + 1, (int)cardPointer.Y);
        }
        public Card GetLeft(Point cardPointer)
        {
            return GetCard((int)cardPointer.X - 1, (int)cardPointer.Y);
        }
        public Card GetTop(Point cardPointer)
        {
            return GetCard((int)cardPointer.X, (int)cardPointer.Y + 1);
        }
        public Card GetTopLeft(Point cardPointer)
        {
            return GetCard((int)cardPointer.X - 1, (int)cardPointer.Y + 1);
        }
        public Card GetTopRight(Point cardPointer)
        {
            return GetCard((int)cardPointer.X + 1, (int)cardPointer.Y + 1);
        }
        public Card GetBelowLeft(Point cardPointer)
        {
            return GetCard((int)cardPointer.X - 1, (int)cardPointer.Y - 1);
        }
        public Card GetBelowRight(Point cardPointer)
        {
            return GetCard((int)cardPointer.X + 1, (int)cardPointer.Y - 1);
        }

        /// <summary>
        /// 0-based, as set by ValidateHouse; the right half of the house is at X + 1.
        /// </summary>
        public Point GetLeftHousePoint()
        {
            return mLeftHouse;
        }

        /// <summary>
        /// True only when the neighbouring cell is inside the field and occupied.
        /// </summary>
        public bool ExistBelow(Point cardPointer)
        {
            return GetBelow(cardPointer) != null;
        }


        public bool ExistRight(Point cardPointer)
        {
            return GetRight(cardPointer) != null;
        }
        public bool ExistLeft(Point cardPointer)
        {
            return GetLeft(cardPointer) != null;
        }
        public bool ExistTop(Point cardPointer)
        {
            return GetTop(cardPointer) != null;
        }
        public bool ExistTopLeft(Point cardPointer)
        {
            return GetTopLeft(cardPointer) != null;
        }
        public bool ExistTopRight(Point cardPointer)
        {
            return GetTopRight(cardPointer) != null;
        }
        public bool ExistBelowLeft(Point cardPointer)
        {
            return GetBelowLeft(cardPointer) != null;
        }
        public bool ExistBelowRight(Point cardPointer)
        {
            return GetBelowRight(cardPointer) != null;
        }
    }
}
