/*
 * Scores sun and shade by pairing each card with the cards below it. CalcScore first walks every
 * occupied non-house cell and compares the card with its neighbours below, below-left and
 * below-right. It then scores the house separately, using its left cell and the cell one step to
 * the right.
 */
using System;
using System.Windows;

namespace ConsoleApplication1
{
    class SunScoreCalculator
    {
        private Bord mBord;

        public SunScoreCalculator(Bord bord)
        {
            mBord = bord;
        }

        /// <summary>
        /// Reset restarts the board's enumeration before the pass.
        /// </summary>
        public int CalcScore()
        {
            int score = 0;
            mBord.Reset();

            // Empty cells and both house cells are skipped here, because the house is scored
            // afterwards by CalcSunHouseScore.
            foreach (Point location in mBord)
            {
                if (mBord.GetCard(location) != null && false == mBord.GetCard(location).IsHouse())
                {
                    score += CalculateSunCardScore(mBord.GetCard(location), location);
                }

            }

            Console.WriteLine("{0} points for the Sun/Shade (exl. house)", score);
            score += CalcSunHouseScore(mBord.GetLeftHousePoint());
            Console.WriteLine("{0} points for the Sun/Shade (incl. house)", score);

            return score;
        }

        private int CalculateSunCardScore(Card centreCard, Point location)
        {
            int score = 0;
            bool underIsHouse = false;

            if (mBord.ExistBelow(location))
            {
                score += centreCard.CalcSunScore(mBord.GetBelow(location));
                underIsHouse = mBord.GetBelow(location).IsHouse();
            }

            if (mBord.ExistBelowRight(location))
            {
                // When the card below is a house and this diagonal is a house too, the diagonal is
                // skipped, so a card above a two-cell house is compared with it only once.
                if (!underIsHouse || !(mBord.GetBelowRight(location).IsHouse()))
                {
                    score += centreCard.CalcSunScore(mBord.GetBelowRight(location));
                }
            }

            if (mBord.ExistBelowLeft(location))
            {
                if (!underIsHouse || !(mBord.GetBelowLeft(location).IsHouse()))
                {
                    score += centreCard.CalcSunScore(mBord.GetBelowLeft(location));
                }
            }

            return score;
        }

        /// <summary>
        /// The left house cell pairs with below and below-left, and the right cell pairs with below
        /// and below-right. Each half meets its own cell below and its outer diagonal, and no cell
        /// under the house is paired twice.
        /// </summary>
        private int CalcSunHouseScore(Point leftHouseLocation)
        {
            int score = 0;

            Card leftHouseCard = mBord.GetCard(leftHouseLocation);

            // huis deel 1
            if (mBord.ExistBelow(leftHouseLocation))
            {
                score += leftHouseCard.CalcSunScore(mBord.GetBelow(leftHouseLocation));
            }

            if (mBord.ExistBelowLeft(leftHouseLocation))
            {
                score += leftHouseCard.CalcSunScore(mBord.GetBelowLeft(leftHouseLocation));
            }

            // huis deel 2 
            Point rightHouseLocation = leftHouseLocation;
            rightHouseLocation.X += 1;
            Card rightHouseCard = mBord.GetCard(rightHouseLocation);

            if (mBord.ExistBelow(rightHouseLocation))
            {
                score += rightHouseCard.CalcSunScore(mBord.GetBelow(rightHouseLocation));
            }
            if (mBord.ExistBelowRight(rightHouseLocation))
            {
                score += rightHouseCard.CalcSunScore(mBord.GetBelowRight(rightHouseLocation));
            }

            return score;
        }
    }
}
