/*
 * Scores the input/output relations between neighbouring cards on a Bord. CalcScore walks every
 * cell through the Bord's enumerator and lets each non-house card score itself, via
 * Card.CalcIOScore, against each of its eight non-house neighbours. It then adds the house's
 * score, which is computed separately around the two house cells. Because every ordinary card
 * takes the centre role once, each adjacent pair of ordinary cards is scored once in each
 * direction. The house position comes from Bord.GetLeftHousePoint, so ValidateHouse must have been
 * called on the Bord first.
 */
using System;
using System.Windows;

namespace ConsoleApplication1
{
    enum IO
    {
        voedsel,
        water,
        mest,
        plantenresten,
        nectar,
        bevruchting,
        stro,
        afvalwater,
        plaagbestrijders,
        stroom,
        afdak,
    }

    enum SpecialIO
    {
        nodig,
        levert,
    }

    /// <summary>
    /// Keeps only a reference to the Bord and caches no scores, so every CalcScore call recomputes
    /// from the current cards.
    /// </summary>
    class IOScoreCalculator
    {
        private Bord mBord;
        public IOScoreCalculator (Bord bord)
        {
            mBord = bord;
        }
        public int CalcScore()
        {
            int totalScore = 0;
            // The enumerator yields 0-based positions and is not reset here, so the Bord's walk
            // must be at its start when this is called.
            foreach (Point cardPointer in mBord)
            {
                // House cards are left out here because CalcHouseScore scores them in both
                // directions.
                if ((mBord.GetCard(cardPointer) != null) && (mBord.GetCard(cardPointer).IsHouse() == false))
                {
                    totalScore += CalculateCardScore(mBord.GetCard(cardPointer),cardPointer);
                }
            }
            Console.WriteLine("{0} points for the IOs (exl. house)", totalScore);

            totalScore += CalcHouseScore(mBord.GetLeftHousePoint());

            Console.WriteLine("{0} points for the IOs (incl. house)", totalScore);
            return totalScore;
        }

        /// <summary>
        /// Sums centreCard's score against each occupied, non-house neighbour; cells beyond the
        /// edge come back null from the Bord and fail the Exist checks.
        /// </summary>
        private int CalculateCardScore(Card centreCard,Point location)
        {
            int totalScore = 0;
            if (mBord.ExistBelow(location) && (mBord.GetBelow(location).IsHouse() == false))
            {
                totalScore += centreCard.CalcIOScore(mBord.GetBelow(location));
            }
            if (mBord.ExistTop(location) && (mBord.GetTop(location).IsHouse() == false))
            {
                totalScore += centreCard.CalcIOScore(mBord.GetTop(location));
            }
            if (mBord.ExistRight(location) && (mBord.GetRight(location).IsHouse() == false))
            {
                totalScore += centreCard.CalcIOScore(mBord.GetRight(location));
            }
            if (mBord.ExistTopRight(location) && (mBord.GetTopRight(location).IsHouse() == false))
            {
                totalScore += centreCard.CalcIOScore(mBord.GetTopRight(location));
            }
            if (mBord.ExistBelowRight(location) && (mBord.GetBelowRight(location).IsHouse() == false))
            {
                totalScore += centreCard.CalcIOScore(mBord.GetBelowRight(location));
            }
            if (mBord.ExistLeft(location) && (mBord.GetLeft(location).IsHouse() == false))
            {
                totalScore += centreCard.CalcIOScore(mBord.GetLeft(location));
            }
            if (mBord.ExistTopLeft(location) && (mBord.GetTopLeft(location).IsHouse() == false))
            {
                totalScore += centreCard.CalcIOScore(mBord.GetTopLeft(location));
            }
            if (mBord.ExistBelowLeft(location) && (mBord.GetBelowLeft(location).IsHouse() == false))
            {
                totalScore += centreCard.CalcIOScore(mBord.GetBelowLeft(location));
            }
            return totalScore;
        }

        /// <summary>
        /// Scores each house half in both directions, house against neighbour and neighbour against
        /// house, because the main walk skipped the houses. Each of the up to ten cells around the
        /// house is paired with exactly one half. The left half looks only up, down and left, and
        /// the right half only up, down and right, so no neighbour is counted twice and the halves
        /// are never scored against each other. Neighbours are not filtered with IsHouse here.
        /// </summary>
        private int CalcHouseScore(Point leftHouseLocation)
        {
            int totalScore = 0;
            // Relies on ValidateHouse having confirmed a house card at this position.
            Card leftHouseCard = mBord.GetCard(leftHouseLocation);
            if (mBord.ExistTop(leftHouseLocation))
            {
                totalScore += leftHouseCard.CalcIOScore(mBord.GetTop(leftHouseLocation));
                totalScore += mBord.GetTop(leftHouseLocation).CalcIOScore(leftHouseCard);
            }
            if (mBord.ExistBelow(leftHouseLocation))
            {
                totalScore += leftHouseCard.CalcIOScore(mBord.GetBelow(leftHouseLocation));
                totalScore += mBord.GetBelow(leftHouseLocation).CalcIOScore(leftHouseCard);

            }
            if (mBord.ExistLeft(leftHouseLocation))
            {
                totalScore += leftHouseCard.CalcIOScore(mBord.GetLeft(leftHouseLocation));
                totalScore += mBord.GetLeft(leftHouseLocation).CalcIOScore(leftHouseCard);
            }
            if (mBord.ExistTopLeft(leftHouseLocation))
            {
                totalScore += leftHouseCard.CalcIOScore(mBord.GetTopLeft(leftHouseLocation));
                totalScore += mBord.GetTopLeft(leftHouseLocation).CalcIOScore(leftHouseCard);
            }
            if (mBord.ExistBelowLeft(leftHouseLocation))
            {
                totalScore += leftHouseCard.CalcIOScore(mBord.GetBelowLeft(leftHouseLocation));
                totalScore += mBord.GetBelowLeft(leftHouseLocation).CalcIOScore(leftHouseCard);
            }

            // Point is a struct, so shifting this copy leaves the left-house position unchanged.
            Point rightHouseLocation = leftHouseLocation;
            rightHouseLocation.X += 1.0;        
            Card rightHouseCard = mBord.GetCard(rightHouseLocation);
            if (mBord.ExistTop(rightHouseLocation))
            {
                totalScore += rightHouseCard.CalcIOScore(mBord.GetTop(rightHouseLocation));
                totalScore += mBord.GetTop(rightHouseLocation).CalcIOScore(rightHouseCard);
            }
            if (mBord.ExistBelow(rightHouseLocation))
            {
                totalScore += rightHouseCard.CalcIOScore(mBord.GetBelow(rightHouseLocation));
                totalScore += mBord.GetBelow(rightHouseLocation).CalcIOScore(rightHouseCard);
            }
            if (mBord.ExistRight(rightHouseLocation))
            {
                totalScore += rightHouseCard.CalcIOScore(mBord.GetRight(rightHouseLocation));
                totalScore += mBord.GetRight(rightHouseLocation).CalcIOScore(rightHouseCard);
            }
            if (mBord.ExistTopRight(rightHouseLocation))
            {
                totalScore += rightHouseCard.CalcIOScore(mBord.GetTopRight(rightHouseLocation));
                totalScore += mBord.GetTopRight(rightHouseLocation).CalcIOScore(rightHouseCard);
            }
            if (mBord.ExistBelowRight(rightHouseLocation))
            {
                totalScore += rightHouseCard.CalcIOScore(mBord.GetBelowRight(rightHouseLocation));
                totalScore += mBord.GetBelowRight(rightHouseLocation).CalcIOScore(rightHouseCard);
            }
            return totalScore;
        }
    }
}
