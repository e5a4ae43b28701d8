/*
 * Tests the console drive menu by running the built program as a separate process with scripted
 * input and comparing its text output. Run starts it, feeds the input, waits up to ten seconds and
 * requires exit code zero, then masks the byte counts. Block builds the expected text for one
 * drive, and Count counts how often a substring occurs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace exam1.Tests
{
    public class ProgramTests
    {
        const string Separator = "_______________________\n";

        // Starts the built program as its own process, since option 3 ends it with Environment.Exit.
        // Byte counts change between calls, so they are replaced by N.
        static string Run(string input)
        {
            var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "exam1.dll"))
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            using var process = Process.Start(start);
            // Reading starts before any input is written, so a full output pipe cannot stall the
            // program.
            var output = process.StandardOutput.ReadToEndAsync();
            process.StandardInput.Write(input);
            // Closing input gives the program end of input, which the last test relies on.
            process.StandardInput.Close();
            bool exited = process.WaitForExit(10000);
            if (!exited) process.Kill(true);
            Assert.True(exited, "the program did not exit");
            Assert.Equal(0, process.ExitCode);
            // For example, "Свободное место 52428800" becomes "Свободное место N", matching what
            // Block builds.
            return Regex.Replace(output.Result, @"(Общий размер|Свободное место) \d+", "$1 N");
        }

        static string Block(DriveInfo drive)
        {
            string block = $"Название носителя {drive.Name}\nТип {drive.DriveType}\n";
            // Format and sizes are expected only for ready drives.
            if (drive.IsReady)
                block += $"Формат {drive.DriveFormat}\nОбщий размер N\nСвободное место N\n";
            return block;
        }

        /// <summary>
        /// Split gives one more piece than there are matches: "a_b_" split on "_" gives three
        /// pieces, so the count is 2.
        /// </summary>
        static int Count(string text, string part) => text.Split(part).Length - 1;

        [Fact]
        public void OptionOneListsEveryDrive()
        {
            string output = Run("1\n3\n");
            var drives = DriveInfo.GetDrives();
            Assert.Contains(string.Concat(drives.Select(d => Block(d) + Separator)), output);
            Assert.Equal(drives.Length, Count(output, Separator));
        }

        [Fact]
        public void OptionTwoShowsOnlyTheDriveWithTheExactName()
        {
            // Three option-2 prompts give four pieces. Piece 1 follows the "/" query, and the
            // pieces for the empty name and "C:\" follow.
            string[] answers = Run("2\n/\n2\n\n2\nC:\\\n3\n").Split("Введите название диска\n");
            Assert.Equal(4, answers.Length);
            Assert.StartsWith(Block(new DriveInfo("/")) + "\tВыберите действие", answers[1]);
            Assert.Equal(1, Count(answers[1], "Название носителя"));
            // A name with no exact match prints no drive, so the menu comes back at once.
            foreach (string answer in answers.Skip(2))
                Assert.StartsWith("\tВыберите действие", answer);
        }

        [Fact]
        public void OtherInputShowsTheMenuAgainAndThreeExits()
        {
            string output = Run("4\nabc\n3\n");
            // The menu appears at start, after "4" and after "abc".
            Assert.Equal(3, Count(output, "Выберите действие"));
            Assert.DoesNotContain("Название носителя", output);
            // The end of input exits too, instead of showing the menu forever.
            Assert.Equal(2, Count(Run("4\n"), "Выберите действие"));
        }
    }
}
