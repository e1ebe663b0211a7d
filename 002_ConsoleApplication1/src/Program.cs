/*
 * Checks a board layout and its recorded score against the input files. It reads the field size
 * and house position, builds a deck from the card definitions, lets BordFiller lay out the board
 * and read the expected score, then verifies the house and card connectivity before recomputing
 * the score. Main runs these steps in a fixed order and stops at the first one that fails. The
 * checks in this file and in Bord print their own reasons, so Main adds no failure message. Static
 * fields carry state between steps: sHouse and sDeck are filled by the reading methods, and
 * sBordFiller exists only once the field has been accepted.
 */
using System;
using System.Linq;
using System.Windows;
using IniParser;
using IniParser.Model;

namespace ConsoleApplication1
{
    class Program
    { 
        static FileIniDataParser sParser = new FileIniDataParser();
        static Deck sDeck = new Deck();
        /// <summary>
        /// Relative names, so File.Exists and the parser resolve them against the current working
        /// directory.
        /// </summary>
        static String sPlayfieldFile = "speelveld.ini";
        static String sCardsFile = "kaarten.ini";
        static string sOutputFile = "output.ini";
        static BordFiller sBordFiller;
        static Bord sBord;
        static Point sHouse;
        static ScoreCalculator sScoreCalc;
        static void Main(string[] args)
        {
            if (FilesExist())
            {
                if (ReadPlayFieldFile())
                {
                    if (ReadCardsFile())
                    {
                        if (sBordFiller.ReadFromFile(sOutputFile))
                        {
                            sBord = sBordFiller.GetBord();
                            // ValidateHouse has to run before FindCardIslands and the score
                            // calculation, since it stores the house position they depend on.
                            if (sBord.ValidateHouse(sHouse))
                            {
                                if (!sBord.FindCardIslands(sHouse))
                                {
                                    sScoreCalc = new ScoreCalculator(sBord);
                                    int score = sScoreCalc.CalcScore();
                                    // The recalculated score is compared with the score BordFiller
                                    // read from the output file, and the detailed printout follows
                                    // either way.
                                    if (score == sBordFiller.getScore())
                                    {
                                        Console.WriteLine("Score properly calculated");
                                    }
                                    else
                                    {
                                        Console.WriteLine("Score calculation FAILED");
                                    }
                                    Console.WriteLine("");
                                    sBord.PrintDetailedInfo();
                                }
                            } //no else here, invalid house is already reported
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each INI section describes one card type named after the section, with its count under
        /// "aantal". A type is added only if all six property setters accept their values, and
        /// types with a count below 1 are skipped. The result is true when at least one section was
        /// added, even if others were rejected.
        /// </summary>
        static private bool ReadCardsFile()
        {
            bool successfuly = false;
            IniData data = sParser.LoadFile(sCardsFile);
            foreach (SectionData section in data.Sections)
            {
                int amount = Int32.Parse(data[section.SectionName]["aantal"]);

                if (amount >= 1)
                {
                    Card card = new Card(section.SectionName);

                    if (card.SetInput(data[section.SectionName]["input"]))
                    {
                        if (card.SetOutput(data[section.SectionName]["output"]))
                        {
                            if (card.SetSun(data[section.SectionName]["zon"]))
                            {
                                if (card.SetShade(data[section.SectionName]["schaduw"]))
                                {
                                    if (card.SetWind(data[section.SectionName]["wind"]))
                                    {
                                        if (card.SetCover(data[section.SectionName]["windbeschutting"]))
                                        {
                                            for (int i = 0; i < amount; i++)
                                            {
                                                // Each copy is a separate object, so the deck does
                                                // not hold the same instance several times.
                                                Card deepCopy = card.DeepCopy();
                                                sDeck.AddCard(deepCopy);
                                            }
                                            successfuly = true;
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
            }

            return successfuly;
        }

        /// <summary>
        /// Coordinates here are 1-based. The field must be at least 2 wide because the house takes
        /// two cells side by side, and the left half's X may reach maxX - 1 so that the right half
        /// still fits; on a 5-wide field the house X must be 1 to 4.
        /// </summary>
        static private bool VerifyAndCreatePlayField(Point maxBordSize)
        {
            bool isCreated = false;
            if ((maxBordSize.X >= 2) && (maxBordSize.Y >= 1))
            {
                if ((sHouse.X >= 1) && (sHouse.X <= (maxBordSize.X - 1)))
                {
                    if ((sHouse.Y >= 1) && (sHouse.Y <= (maxBordSize.Y)))
                    {
                        // The deck handed over here is filled only afterwards, by ReadCardsFile.
                        sBordFiller = new BordFiller(maxBordSize,sDeck);
                        isCreated = true;
                    }
                    else
                    {
                        Console.WriteLine("house is illegally located at Y-as houseY={0} fieldY={1}", sHouse.Y, maxBordSize.Y);
                    }
                }
                else
                {
                    Console.WriteLine("house is illegally located at X-as houseX={0} fieldX={1}", sHouse.X, maxBordSize.X);
                }
            }
            else
            {
                Console.WriteLine("Play fiels is to small X={0} Y={1}", maxBordSize.X, maxBordSize.Y);
            }
            return isCreated;
        }
        static private bool ReadPlayFieldFile()
        {
            Point maxBordSize = new Point();
            sHouse = new Point();

            // Any exception while loading or parsing, including a missing key, is reported as a
            // failure to read the file.
            try
            {
                IniData data = sParser.LoadFile(sPlayfieldFile);
                maxBordSize.X = Int32.Parse(data["speelveld"]["aantalveldenxas"]);
                maxBordSize.Y = Int32.Parse(data["speelveld"]["aantalveldenyas"]);

                string cutStr = data["speelveld"]["eerstehuisdeel"];
                string[] split = cutStr.Split(',');
                // If the house entry is not exactly two comma-separated parts, sHouse stays (0,0),
                // and VerifyAndCreatePlayField rejects it because X is below 1.
                if (split.Count() == 2)
                {
                    sHouse.X = Int32.Parse(split[0]);
                    sHouse.Y = Int32.Parse(split[1]);
                }
            }
            catch
            {
                Console.WriteLine("Failed to read \"{0}\"", sPlayfieldFile);
                return false;
            }

            return (VerifyAndCreatePlayField(maxBordSize));
            
        }

        /// <summary>
        /// Checks the three files in order and reports only the first one that is missing.
        /// </summary>
        static private bool FilesExist()
        {
            bool success = false;
            if (System.IO.File.Exists(sPlayfieldFile))
            {
                if (System.IO.File.Exists(sCardsFile))
                {
                    if (System.IO.File.Exists(sOutputFile))
                    {
                        success = true;
                    }
                    else
                    {
                        Console.WriteLine("failed to locate: {0}", sOutputFile);
                    }
                }
                else
                {
                    Console.WriteLine("failed to locate: {0}", sCardsFile);
                }
            }
            else
            {
                Console.WriteLine("failed to locate: {0}", sPlayfieldFile);
            }
            return success;
        }
    }
}
