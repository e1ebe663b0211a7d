/*
 * Loads the first checker assembly in-process and calls its Main with the working directory set to
 * a temporary folder holding three ini files. It then reads four private static fields by
 * reflection to check the parsed field size and first house part. Each file name keeps a Windows
 * path prefix, because on Linux Path.Combine treats the backslashes as part of a single name. In
 * the finally block, the directory is restored and the folder deleted even if Main throws.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace ConsoleApplication1.Tests
{
    public class FirstStartTests
    {
        /// <summary>
        /// Under Mono on Linux each fixed Windows path of 001 is one file name in the working
        /// directory.
        /// </summary>
        [Fact]
        public void LoadsFieldSizeAndFirstHousePart()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string prefix = @"C:\Users\Sam\Documents\Visual Studio 2010\Projects\ConsoleApplication1\";
            File.WriteAllText(Path.Combine(dir, prefix + "speelveld.ini"), "[speelveld]\naantalveldenxas=5\naantalveldenyas=3\neerstehuisdeel=3,2\n");
            File.WriteAllText(Path.Combine(dir, prefix + "kaarten.ini"), "[huis]\naantal=1\n");
            File.WriteAllText(Path.Combine(dir, prefix + "output.ini"), "Score: 0\n");

            Type program = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "001_ConsoleApplication1.exe")).GetType("ConsoleApplication1.Program");
            string before = Environment.CurrentDirectory;
            Environment.CurrentDirectory = dir;
            try
            {
                // Main is private and static; it gets an empty argument array.
                program.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] });
            }
            finally
            {
                Environment.CurrentDirectory = before;
                Directory.Delete(dir, true);
            }
            Func<string, object> field = name => program.GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // 5,3 and 3,2 are the aantalveldenxas, aantalveldenyas and eerstehuisdeel values
            // written above; the boxed ints are compared with Equals.
            Assert.Equal(new object[] { 5, 3, 3, 2 }, new[] { field("sizeXAs"), field("sizeYAs"), field("firstHousePartX"), field("firstHousePartY") });
        }
    }
}
