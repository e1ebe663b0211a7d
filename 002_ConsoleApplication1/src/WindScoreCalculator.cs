/*
 * Scores wind and cover by pairing each card with its three neighbours on the left: top-left, left
 * and below-left. CalcScore walks every occupied non-house cell this way, then scores the two-cell
 * house separately.
 */
using System;
using System.Windows;

namespace ConsoleApplication1
{
    class WindScoreCalculator
    {
        private Bord mBord;

        public WindScoreCalculator(Bord bord)
        {
            mBord = bord;
        }

        public int CalcScore()
        {
            int score = 0;
            mBord.Reset();

            foreach (Point location in mBord)
            {
                // Empty cells and house cells are skipped; CalcWindHouseScore handles the house.
                if (mBord.GetCard(location) != null && false == mBord.GetCard(location).IsHouse())
                {
                    score += CalculateWindCardScore(mBord.GetCard(location), location);
                }

            }

            Console.WriteLine("{0} points for the Wind/Cover (exl. house)", score);
            score += CalcWindHouseScore(mBord.GetLeftHousePoint());
            Console.WriteLine("{0} points for the Wind/Cover (incl. house)", score);

            return score;
        }

        /// <summary>
        /// House neighbours are scored like any other card here. Unlike the sun pass, no doubled
        /// house cell is skipped.
        /// </summary>
        private int CalculateWindCardScore(Card centreCard, Point location)
        {
            int score = 0;               

            if (mBord.ExistTopLeft(location))
            {
                score += centreCard.CalcWindScore(mBord.GetTopLeft(location));
            }

            if (mBord.ExistLeft(location))
            {
                score += centreCard.CalcWindScore(mBord.GetLeft(location));
            }

            if (mBord.ExistBelowLeft(location))
            {
                score += centreCard.CalcWindScore(mBord.GetBelowLeft(location));
            }

            return score;
        }

        /// <summary>
        /// The left house cell uses all three left-side neighbours. The right cell, one step to the
        /// right, checks only top-left and below-left, because its left neighbour is the house's
        /// own left cell, which is not scored against itself.
        /// </summary>
        private int CalcWindHouseScore(Point leftHouseLocation)
        {
            int score = 0;

            Card leftHouseCard = mBord.GetCard(leftHouseLocation);

            // huis deel 1
            score += CalculateWindCardScore(leftHouseCard, leftHouseLocation);

            // huis deel 2 
            Point rightHouseLocation = leftHouseLocation;
            rightHouseLocation.X += 1;
            Card rightHouseCard = mBord.GetCard(rightHouseLocation);

            if (mBord.ExistTopLeft(rightHouseLocation))
            {
                score += rightHouseCard.CalcWindScore(mBord.GetTopLeft(rightHouseLocation));
            }
            if (mBord.ExistBelowLeft(rightHouseLocation))
            {
                score += rightHouseCard.CalcWindScore(mBord.GetBelowLeft(rightHouseLocation));
            }

            return score;
        }
    }
}
