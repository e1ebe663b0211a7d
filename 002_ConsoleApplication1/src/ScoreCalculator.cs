/*
 * Adds up the board's score from three calculators that share one board: IO links, wind and cover,
 * and sun and shade. It prints and returns the total.
 */
using System;

namespace ConsoleApplication1
{
    class ScoreCalculator
    {
        private Bord mBord;
        private IOScoreCalculator mIOScoreCalc;
        private WindScoreCalculator mWindScoreCalc;
        private SunScoreCalculator mSunScoreCalc;

        public ScoreCalculator(Bord bord)
        {
            mBord = bord;

            mIOScoreCalc = new IOScoreCalculator(bord);
            mWindScoreCalc = new WindScoreCalculator(bord);
            mSunScoreCalc = new SunScoreCalculator(bord);
        }

        public int CalcScore()
        {
            int totalScore = 0;

            // Running this again scores the board again, and the wind and sun passes add to the
            // cards' running totals each time.
            totalScore += mIOScoreCalc.CalcScore();
            totalScore += mWindScoreCalc.CalcScore();
            totalScore += mSunScoreCalc.CalcScore();

            Console.WriteLine("TOTAL SCORE: {0}", totalScore);
            return totalScore;
        }
    }
}
