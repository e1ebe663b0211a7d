/*
 * Checks that three fixed INI paths all exist and, only then, loads the first with IniParser and
 * stores grid sizes and a starting coordinate in static fields. Main calls FilesExist before
 * ReadPlayFieldFile; the other two files are only checked for existence, and Main ignores the
 * read's bool result.
 */
using System;
using IniParser;
using IniParser.Model;

namespace ConsoleApplication1
{
    class Program
    {
        static String playfieldFile = @"C:\Users\Sam\Documents\Visual Studio 2010\Projects\ConsoleApplication1\speelveld.ini";
        static String cardsFile = @"C:\Users\Sam\Documents\Visual Studio 2010\Projects\ConsoleApplication1\kaarten.ini";
        static String outputFile = @"C:\Users\Sam\Documents\Visual Studio 2010\Projects\ConsoleApplication1\output.ini";

        /// <summary>
        /// Set only by ReadPlayFieldFile; these stay 0 if it is never called or fails early.
        /// </summary>
        static int sizeXAs = 0;
        static int sizeYAs = 0;
        static int firstHousePartX = 0;
        static int firstHousePartY = 0;

        static void Main(string[] args)
        {
            if (FilesExist())
            {
                ReadPlayFieldFile();
            }
            

        }

        static bool ReadPlayFieldFile()
        {
            IniParser.FileIniDataParser iniReader = new FileIniDataParser();
            IniData data;
            
            try
            {
                data = iniReader.LoadFile(playfieldFile);
                sizeXAs = Int32.Parse(data["speelveld"]["aantalveldenxas"]);
                sizeYAs = Int32.Parse(data["speelveld"]["aantalveldenyas"]);
                // Reads X from index 0 and Y from index 2 as single digits, so "3,5" gives 3 and
                // 5; a shorter value throws.
                firstHousePartX = Int32.Parse(data["speelveld"]["eerstehuisdeel"].Substring(0,1));
                firstHousePartY = Int32.Parse(data["speelveld"]["eerstehuisdeel"].Substring(2, 1));

            }
            catch
            {
                // Any failure returns false, but fields assigned before the failing line keep
                // their new values.
                return false;
            }

            return true;
        }

        static bool FilesExist()
        {
            bool filesAreFound = false;
            if (System.IO.File.Exists(playfieldFile))
            {
                if (System.IO.File.Exists(cardsFile))
                {
                    if (System.IO.File.Exists(outputFile))
                    {
                        filesAreFound = true;
                    }
                }
            }
            return filesAreFound;
        }
    }
}
