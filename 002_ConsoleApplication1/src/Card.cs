/*
 * Describes one named card: which IO values it takes in and gives out, and, for sun, shade, wind
 * and cover, whether it supplies or needs them. The Set methods fill these from comma-separated
 * text. The Calc methods compare the card with one neighbouring card, return the points for that
 * pair and add them to the card's running totals, which the accessors read back. Those totals are
 * never reset, so each scoring pass over the same cards adds to them again. DeepCopy rebuilds a
 * card from its parsed values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace ConsoleApplication1
{
    class Card
    {
        string mName;

        /// <summary>
        /// Running totals fed by the Calc methods. They start at 0 and DeepCopy does not carry them
        /// over.
        /// </summary>
        int mCardIOScore = 0;
        int mCardSunScore = 0;
        int mCardWindScore = 0;
        
        /// <summary>
        /// IO values this card takes in. CalcIOScore counts how many of them the other card
        /// outputs.
        /// </summary>
        List<IO> mInput = new List<IO>();
        List<IO> mOutput = new List<IO>();
        /// <summary>
        /// Each list holds SpecialIO values. The Need and Deliver methods only look for nodig and
        /// levert in them.
        /// </summary>
        List<SpecialIO> mSun = new List<SpecialIO>();
        List<SpecialIO> mShade = new List<SpecialIO>();
        List<SpecialIO> mWind = new List<SpecialIO>();
        List<SpecialIO> mCover = new List<SpecialIO>();



        #region constructors
        public Card(string name)
        {
            mName = name;
        }

        /// <summary>
        /// Copies by turning each stored enum value back into its name and parsing it again through
        /// the Set methods. The copy gets lists of its own and zero scores.
        /// </summary>
        public Card DeepCopy()
        {
            Card card = new Card(mName);

            foreach(IO input in mInput)
            {
                card.SetInput(input.ToString());
            }
            foreach(IO output in mOutput)
            {
                card.SetOutput(output.ToString());
            }
            foreach (SpecialIO sun in mSun)
            {
                card.SetSun(sun.ToString());
            }
            foreach (SpecialIO shade in mShade)
            {
                card.SetShade(shade.ToString());
            }
            foreach (SpecialIO cover in mCover)
            {
                card.SetCover(cover.ToString());
            }
            foreach (SpecialIO wind in mWind)
            {
                card.SetWind(wind.ToString());
            }

            return card;
        }
        #endregion

        #region accessors
        public string GetName()
        {
            return mName;
        }
        public int GetIOScore()
        {
            return mCardIOScore;
        }
        public int GetSunScore()
        {
            return mCardSunScore;
        }
        public int GetWindScore()
        {
            return mCardWindScore;
        }
        #endregion

        #region Input
        /// <summary>
        /// Splits on commas and parses each piece as an IO name. Empty pieces, as in "a,,b", are
        /// skipped, and a null string adds nothing and returns true. A piece that fails to parse is
        /// printed and makes the result false, but the remaining pieces are still added. Values are
        /// appended to any set before, so calling twice can store duplicates.
        /// </summary>
        public bool SetInput(string input)
        {
            bool returnValue = true;

            if (input != null)
            {
                string[] inputs = input.Split(',');
                foreach (var data in inputs)
                {
                    if (data != "")
                    {
                        try
                        {
                            mInput.Add((IO)Enum.Parse(typeof(IO), data));
                        }
                        catch
                        {
                            Console.WriteLine("Card[{0}] failed on input because of [{1}]", mName, data);
                            returnValue = false;
                        }
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Same parsing rules as SetInput, filling the list that HasOutput searches.
        /// </summary>
        public bool SetOutput(string output)
        {
            bool returnValue = true;

            if (output != null)
            {
                string[] outputs = output.Split(',');
                foreach (var data in outputs)
                {
                    if (data != "")
                    {
                        try
                        {
                            mOutput.Add((IO)Enum.Parse(typeof(IO), data));
                        }
                        catch
                        {
                            Console.WriteLine("Card[{0}] failed on output because of [{1}]", mName, data);
                            returnValue = false;
                        }
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// The sun, shade, wind and cover setters share SetInput's rules but parse SpecialIO names.
        /// A card may hold both nodig and levert in one list.
        /// </summary>
        public bool SetSun(string sun)
        {
            bool returnValue = true;

            if (sun != null)
            {
                string[] suns = sun.Split(',');
                foreach (var data in suns)
                {
                    if (data != "")
                    {
                        try
                        {
                            mSun.Add((SpecialIO)Enum.Parse(typeof(SpecialIO), data));
                        }
                        catch
                        {
                            Console.WriteLine("Failed to set Sun=[{0}] to card: {1}", data, GetName());
                            returnValue = false;
                        }
                    }
                }
            }
            return returnValue;
        }

        public bool SetShade(string shade)
        {
            bool returnValue = true;

            if (shade != null)
            {
                string[] shades = shade.Split(',');
                foreach (var data in shades)
                {
                    if (data != "")
                    {
                        try
                        {
                            mShade.Add((SpecialIO)Enum.Parse(typeof(SpecialIO), data));
                        }
                        catch
                        {
                            Console.WriteLine("Failed to set Shade=[{0}] to card: {1}", data, GetName());
                            returnValue = false;
                        }
                    }
                }
            }
            return returnValue;
        }

        public bool SetWind(string wind)
        {
            bool returnValue = true;

            if (wind != null)
            {
                string[] winds = wind.Split(',');
                foreach (var data in winds)
                {
                    if (data != "")
                    {
                        try
                        {
                            mWind.Add((SpecialIO)Enum.Parse(typeof(SpecialIO), data));
                        }
                        catch
                        {
                            Console.WriteLine("Failed to set Wind=[{0}] to card: {1}", data, GetName());
                            returnValue = false;
                        }
                    }
                }
            }
            return returnValue;
        }

        public bool SetCover(string cover)
        {
            bool returnValue = true;

            if (cover != null)
            {
                string[] covers = cover.Split(',');
                foreach (var data in covers)
                {
                    if (data != "")
                    {
                        try
                        {
                            mCover.Add((SpecialIO)Enum.Parse(typeof(SpecialIO), data));
                        }
                        catch
                        {
                            Console.WriteLine("Failed to set Cover=[{0}] to card: {1}", data, GetName());
                            returnValue = false;
                        }
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// A card counts as a house only by its name. Deck adds a second copy of it, and the score
        /// calculators skip it in their normal pass and score it separately.
        /// </summary>
        public bool IsHouse()
        {
            return (mName == "huis");
        }

        public bool HasOutput(IO input)
        {
            return mOutput.Contains(input);
        }



        public bool DeliverWind()
        {           
            return (mWind.Contains(SpecialIO.levert));            
        }
        public bool NeedWind()
        {
            return (mWind.Contains(SpecialIO.nodig));
        }
        public bool DeliverSun()
        {
            return (mSun.Contains(SpecialIO.levert));
        }
        public bool NeedSun()
        {
            return (mSun.Contains(SpecialIO.nodig));
        }
        public bool DeliverCover()
        {           
            return (mCover.Contains(SpecialIO.levert));            
        }
        public bool NeedCover()
        {
            return (mCover.Contains(SpecialIO.nodig));
        }
        public bool DeliverShade()
        {
            return (mShade.Contains(SpecialIO.levert));
        }
        public bool NeedShade()
        {
            return (mShade.Contains(SpecialIO.nodig));
        }

        /// <summary>
        /// Counts one point for each entry in this card's inputs that the other card outputs, so a
        /// duplicated input counts twice. A null neighbour scores 0. Example: inputs a and b
        /// against a card that outputs b and c give 1, which is also added to mCardIOScore.
        /// </summary>
        public int CalcIOScore(Card otherCard)
        {
            int score = 0;

            if (otherCard != null)
            {                 
                foreach (IO input in mInput)
                {
                    if (otherCard.HasOutput(input))
                    {
                        score++;
                    }
                }

            }
        
            mCardIOScore += score;
            return score;
        }

        /// <summary>
        /// Scores this card's needs against what the neighbour supplies. It gets +1 for wind given
        /// when wind is needed and +1 for cover given when cover is needed. It gets −1 for wind
        /// given when cover is needed and −1 for cover given when wind is needed. A card needing
        /// both, beside a neighbour supplying both, nets 0. A card needing only wind beside one
        /// supplying only cover gets −1.
        /// </summary>
        public int CalcWindScore(Card otherCard)
        {
            int score = 0;

            if (otherCard != null)
            {          
                // in geval dat deze mist, de ander heeft
                if (this.NeedWind() && otherCard.DeliverWind())
                {
                    score++;
                }
                if (this.NeedCover() && otherCard.DeliverCover())
                {
                    score++;
                }

                // in geval deze levert, de ander dat niet wil
                if (this.NeedCover() && otherCard.DeliverWind())
                {
                    score--;
                }
                if(this.NeedWind() && otherCard.DeliverCover())         
                {
                    score--;
                }
            }

            // Added to the running total even when negative, and on every call, so repeated passes
            // accumulate.
            mCardWindScore += score;
            return score;
        }

        /// <summary>
        /// Mirrors CalcWindScore with sun and shade: a matching supply adds 1 and the opposite
        /// supply subtracts 1. A card needing sun beside one supplying both sun and shade scores 0.
        /// </summary>
        public int CalcSunScore(Card otherCard)
        {
            int score = 0;

            if (otherCard != null)
            {          
                // in geval dat deze mist, de ander heeft
                if (this.NeedSun() && otherCard.DeliverSun())
                {
                    score++;
                }
                if (this.NeedShade() && otherCard.DeliverShade())
                {
                    score++;
                }

                // in geval deze levert, de ander dat niet wil
                if (this.NeedSun() && otherCard.DeliverShade())
                {
                    score--;
                }
                if(this.NeedShade() && otherCard.DeliverSun())
                {
                    score--;
                }
            }
 
            mCardSunScore += score;
            return score;
        }      
        #endregion
    }
}
