/*
 * Runs the built checker end to end and checks what it prints. Each test passes the playfield,
 * card and layout ini texts to Run. Run writes them into a fresh temporary folder, starts the
 * executable under mono there, captures standard output, deletes the folder and normalizes line
 * endings. Field builds the playfield text, and the two card constants give a house and a kas
 * whose input and output are swapped. Tests match the output exactly, by substring or by suffix.
 * The layouts show that Y01 is the last board line, so the house always sits on the bottom row.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace ConsoleApplication1.Tests
{
    /// <summary>
    /// Starts the built checker, one process a run, in a fresh folder holding the given files.
    /// </summary>
    public class CheckerTests
    {
        /// <summary>
        /// Its input is the kas output and its output is the kas input, so a kas next to the house
        /// earns an IO point on both cards.
        /// </summary>
        const string sHouseCards = "[huis]\naantal=1\ninput=voedsel\noutput=afvalwater\n";
        const string sKasCard = "[kas]\naantal=1\ninput=afvalwater\noutput=voedsel\n";

        static string Field(object x, object y, string house)
        {
            // x and y are objects so a test can pass a non-number height such as "twee" and reach
            // the read failure; house is the "X,Y" text of the first house part.
            return String.Format("[speelveld]\naantalveldenxas={0}\naantalveldenyas={1}\neerstehuisdeel={2}\n", x, y, house);
        }

        static string Run(string playfield, string cards, string layout)
        {
            // A new GUID-named folder gives each run its own working directory, so no run sees
            // another run's ini files.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Passing null leaves a file out, which MissingFileIsNamed relies on.
            if (playfield != null)
            {
                File.WriteAllText(Path.Combine(dir, "speelveld.ini"), playfield);
            }
            if (cards != null)
            {
                File.WriteAllText(Path.Combine(dir, "kaarten.ini"), cards);
            }
            if (layout != null)
            {
                File.WriteAllText(Path.Combine(dir, "output.ini"), layout);
            }
            // The checker is expected beside the test assembly; the path is quoted so a space in
            // it stays one mono argument.
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "002_ConsoleApplication1.exe");
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\"");
            // The ini files are written into dir, so the checker must start there to find them.
            start.WorkingDirectory = dir;
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            using (Process process = Process.Start(start))
            {
                // Reading all output before WaitForExit keeps the child from blocking on a full
                // redirected pipe.
                string text = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Directory.Delete(dir, true);
                // Expected strings use "\n" alone, so Windows line endings are folded first.
                return text.Replace("\r\n", "\n");
            }
        }

        /// <summary>
        /// Each row omits exactly one file, and the output must be that single line, so nothing
        /// else is printed once a file is missing.
        /// </summary>
        [Theory]
        [InlineData(false, true, true, "speelveld.ini")]
        [InlineData(true, false, true, "kaarten.ini")]
        [InlineData(true, true, false, "output.ini")]
        public void MissingFileIsNamed(bool playfield, bool cards, bool layout, string missing)
        {
            string text = Run(playfield ? Field(2, 1, "1,1") : null, cards ? sHouseCards : null, layout ? "Score: 0\n[huis][huis]\n" : null);
            Assert.Equal("failed to locate: " + missing + "\n", text);
        }

        /// <summary>
        /// Rows: a 1x1 field is too small; in a 3-wide field a house starting at X=3 has no room
        /// for its second cell; Y=3 exceeds height 2; a non-number height fails the read.
        /// </summary>
        [Theory]
        [InlineData(1, "1", "1,1", "Play fiels is to small X=1 Y=1")]
        [InlineData(3, "2", "3,1", "house is illegally located at X-as houseX=3 fieldX=3")]
        [InlineData(3, "2", "1,3", "house is illegally located at Y-as houseY=3 fieldY=2")]
        [InlineData(3, "twee", "1,1", "Failed to read \"speelveld.ini\"")]
        public void PlayFieldIsRefused(int x, string y, string house, string message)
        {
            Assert.Equal(message + "\n", Run(Field(x, y, house), sHouseCards, "Score: 0\n"));
        }

        [Fact]
        public void CardSetFillsTheDeckAndLeavesOutABadCard()
        {
            // The kas asks for input koffie, which no card supplies, so it is refused and left out
            // of the deck; the two boom cards fill the deck.
            string cards = sHouseCards + "[boom]\naantal=2\n[kas]\naantal=1\ninput=koffie\n";
            string text = Run(Field(3, 2, "1,1"), cards, "Score: 0\n[boom][boom][kas]\n[huis][huis][]\n");
            Assert.Contains("Card[kas] failed on input because of [koffie]\n", text);
            Assert.Contains("Card: \"kas\" does not exist\nOn game bord line [2] the card kas is unknown or not available\n", text);
            Assert.DoesNotContain("is not available\n", text);
        }

        [Theory]
        [InlineData("Score: 0\n[boom][onbekend]\n[huis][huis]\n", "Card: \"onbekend\" does not exist\n")]
        [InlineData("Score: 0\n[boom][boom]\n[huis][huis]\n", "Card: boom is not available\nOn game bord line [2] the card boom is unknown or not available\n")]
        [InlineData("Score: 0\n[boom][kas][]\n[huis][huis]\n", "On game bord line [2] has [3] cards. should be [2] \n")]
        [InlineData("Score: 0\n[huis][huis]\n", "Output file doesn't contain [3] lines, it has [2] lines\n")]
        [InlineData("Score: 0\n[boom][kas]\n[huis][huis]\n[][]\n", "Output file has to many lines. file Should have [3] lines\n")]
        [InlineData("Score: 0\n[boom][kas]\n\n[huis][huis]\n", "Empty line found, no lines are read after this\n")]
        [InlineData("[boom][kas]\n[huis][huis]\n", "Failed to find score-line\n")]
        [InlineData("Score: veel\n[boom][kas]\n[huis][huis]\n", "Failed to read the score from line: \"Score: veel\"\n")]
        public void LayoutFaultsAreReported(string layout, string message)
        {
            // A 2x2 field needs three layout lines of two cells each: the score line, then two
            // board lines. Each row breaks one rule: unknown name, a second boom beyond aantal=1,
            // three cells, too few lines, too many lines, a blank line, no score line, or a
            // non-number score.
            string text = Run(Field(2, 2, "1,1"), sHouseCards + sKasCard + "[boom]\naantal=1\n", layout);
            Assert.Contains(message, text);
            // No layout fault lets the run reach the total score.
            Assert.DoesNotContain("TOTAL SCORE", text);
        }

        [Theory]
        [InlineData("[kas][huis]", "On location X: 1 Y: 1 should be an house, but it's a: \"kas\" \n")]
        [InlineData("[][huis]", "On location X: 1 Y: 1 should be an house, but it's empty \n")]
        public void HouseCellsMustHoldTheHouse(string row, string message)
        {
            string text = Run(Field(2, 1, "1,1"), sHouseCards + sKasCard, "Score: 0\n" + row + "\n");
            // The score line is echoed first, and output stops after the house report, so no
            // scoring follows.
            Assert.Equal("Score from file is: 0\n" + message, text);
        }

        [Fact]
        public void CardOnAnIslandIsRefused()
        {
            // The corner card is cut off by exactly three empty cells.
            string text = Run(Field(4, 2, "1,1"), sHouseCards + "[boom]\naantal=3\n", "Score: 0\n[boom][boom][][boom]\n[huis][huis][][]\n");
            // The count is 1 because only the corner boom is cut off; the other two booms touch
            // the house.
            Assert.EndsWith("Island found, not allowd. In total 1 card is/are on island(s)\n", text);
        }

        [Theory]
        [InlineData(2, "Score properly calculated")]
        [InlineData(5, "Score calculation FAILED")]
        public void ScoreIsRecomputedAndCompared(int claimed, string verdict)
        {
            // The kas sits above the left house cell. Each scores 1 IO point, giving 0 without the
            // house and 2 with it, so a claim of 2 passes and 5 fails.
            string text = Run(Field(2, 2, "1,1"), sHouseCards + sKasCard, "Score: " + claimed + "\n[kas][]\n[huis][huis]\n");
            Assert.Contains("0 points for the IOs (exl. house)\n2 points for the IOs (incl. house)\n"
                + "0 points for the Wind/Cover (exl. house)\n0 points for the Wind/Cover (incl. house)\n"
                + "0 points for the Sun/Shade (exl. house)\n0 points for the Sun/Shade (incl. house)\n"
                + "TOTAL SCORE: 2\n" + verdict + "\n", text);
        }

        [Fact]
        public void BreakdownAndBoardArePrinted()
        {
            string text = Run(Field(2, 2, "1,1"), sHouseCards + sKasCard, "Score: 2\n[kas][]\n[huis][huis]\n");
            // Cells are listed row by row from Y01, and the empty X02:Y02 gets no scores. The
            // board prints top line first, with the kas as X, the house as H and blanks for empty
            // cells.
            Assert.EndsWith("[X01:Y01]; IO score:01; Sun/Shade score:00; Wind/Cover score:00; Name:huis\n"
                + "[X02:Y01]; IO score:00; Sun/Shade score:00; Wind/Cover score:00; Name:huis\n"
                + "[X01:Y02]; IO score:01; Sun/Shade score:00; Wind/Cover score:00; Name:kas\n"
                + "[X02:Y02]\n\n\n"
                + "Underneath, the entire score bord is printed to show how it is filled\n[X][ ]\n[H][H]\n\n", text);
        }

        [Fact]
        public void InputsScoreFromBothSidesWithTheHouseAsOneCard()
        {
            // a and b feed each other; b sits above the left house cell and beside the right one.
            string cards = "[huis]\naantal=1\ninput=nectar\noutput=stroom\n"
                + "[a]\naantal=1\ninput=nectar\noutput=stroom\n[b]\naantal=1\ninput=stroom\noutput=nectar\n";
            // The a and b pair scores 2 on its own; counting the house raises the total to 4,
            // matching the claimed score.
            string text = Run(Field(4, 2, "2,1"), cards, "Score: 4\n[a][b][][]\n[][huis][huis][]\n");
            Assert.Contains("2 points for the IOs (exl. house)\n4 points for the IOs (incl. house)\n", text);
            Assert.Contains("Score properly calculated\n", text);
        }

        [Fact]
        public void WindAndSunScorePlusAndMinusWithTheHouseOnce()
        {
            // z needs cover beside a wind giver (-1) and needs sun above the house (+1, once);
            // n needs wind beside z, which gives it (+1); w needs sun above a shade giver (-1).
            string cards = "[huis]\naantal=1\nzon=levert\n[g]\naantal=1\nwind=levert\n"
                + "[z]\naantal=1\nwindbeschutting=nodig\nwind=levert\nzon=nodig\n[n]\naantal=1\nwind=nodig\n"
                + "[w]\naantal=1\nzon=nodig\n[d]\naantal=1\nschaduw=levert\n";
            string text = Run(Field(5, 2, "2,1"), cards, "Score: 0\n[g][z][n][][w]\n[][huis][huis][d][]\n");
            // The listed scores add to 0: +1 and -1 on z, +1 on n, -1 on w.
            Assert.Contains("[X02:Y02]; IO score:00; Sun/Shade score:01; Wind/Cover score:-01; Name:z\n"
                + "[X03:Y02]; IO score:00; Sun/Shade score:00; Wind/Cover score:01; Name:n\n"
                + "[X04:Y02]\n"
                + "[X05:Y02]; IO score:00; Sun/Shade score:-01; Wind/Cover score:00; Name:w\n", text);
            Assert.Contains("TOTAL SCORE: 0\nScore properly calculated\n", text);
        }
    }
}
