/*
 * Tests the cecho program by running the binary built beside the tests. Run captures a process's
 * exit code and standard output. Tmux drives a private tmux server with an empty config so that
 * the color escapes can be seen in a real terminal pane.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;
namespace ColorEcho.Tests {
    public class ProgramTests {
        static readonly string Cecho = Path.Combine(AppContext.BaseDirectory, "cecho");

        // runs a program with redirected output and returns its exit code and output
        static (int, string) Run(string file, params string[] args) {
            var info = new ProcessStartInfo(file) { RedirectStandardOutput = true };
            foreach (string arg in args) {
                info.ArgumentList.Add(arg);
            }
            using (var process = Process.Start(info)) {
                // Reading all output before WaitForExit stops the child from blocking on a full
                // pipe.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return (process.ExitCode, output);
            }
        }

        static string Tmux(params string[] args) {
            return Run("tmux", new[] { "-L", "cecho-tests", "-f", "/dev/null" }.Concat(args).ToArray()).Item2;
        }

        [Fact]
        public void HelpPrintsUsageAndColorTable() {
            var (exitCode, output) = Run(Cecho, "/?");
            Assert.Equal(0, exitCode);
            Assert.StartsWith("Command usage:\ncecho fgColor bgColor text\nColors:\n0 = black,\n", output);
            Assert.EndsWith("14 = yellow,\n15 = white.\n", output);
        }

        [Fact]
        public void WordsStandInTheirColorsFollowedByAPlainSpace() {
            try {
                // The shell signals the done channel after printing the exit code, then sleeps so
                // the pane stays open for capture.
                Tmux("new-session", "-d", $"'{Cecho}' 12 1 hello world; echo END$?; tmux -L cecho-tests wait-for -S done; sleep 60");
                Tmux("wait-for", "done");
                // The -e flag keeps the escape sequences in the captured text.
                string pane = Tmux("capture-pane", "-p", "-e");
                Assert.StartsWith("\u001b[91m\u001b[44mhello world\u001b[39m\u001b[49m END0\n", pane);
            }
            finally {
                // Killing the private server also ends the sleeping session.
                Tmux("kill-server");
            }
        }

        [Fact]
        public void MistakesPrintTheirErrors() {
            string notEnough = "Not enough arguments/syntax error. Launch with argument '/?' to get help.\n";
            Assert.Equal((1, notEnough), Run(Cecho));
            Assert.Equal((1, notEnough), Run(Cecho, "12", "1"));
            // An unknown color name is still expected to exit with 0.
            Assert.Equal((0, "Color does not exist. Launch with argument '/?' to get help.\n"), Run(Cecho, "red", "1", "hi"));
        }
    }
}
