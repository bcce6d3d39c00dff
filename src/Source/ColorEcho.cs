/*
 * Writes its arguments to the console in chosen foreground and background colors, or prints a
 * color table for "/?"; the catch blocks turn bad input into messages.
 */
using System;
namespace ColorEcho {
    class Program {
        static void Main(string[] args) {
            try {
                if (args[0] == "/?") { // compares the first argument
                    Console.WriteLine("Command usage:\n" +
                        "cecho fgColor bgColor text\n" +
                        "Colors:\n" +
                        "0 = black,\n" +
                        "1 = dark blue,\n" +
                        "2 = dark green,\n" +
                        "3 = dark cyan,\n" +
                        "4 = dark red,\n" +
                        "5 = dark magenta,\n" +
                        "6 = dark yellow,\n" +
                        "7 = gray,\n" +
                        "8 = dark gray,\n" +
                        "9 = blue,\n" +
                        "10 = green,\n" +
                        "11 = cyan,\n" +
                        "12 = red,\n" +
                        "13 = magenta,\n" +
                        "14 = yellow,\n" +
                        "15 = white.");
                }
                else {
                    // The number indexes ConsoleColor directly, so "12" gives red; non-numeric
                    // text throws FormatException, which ends without exit code 1.
                    Console.ForegroundColor = (ConsoleColor)Convert.ToInt32(args[0]);
                    Console.BackgroundColor = (ConsoleColor)Convert.ToInt32(args[1]);
                    for (int i = 2; i < args.Length; i++) { // writes all words after the colors
                        Console.Write(args[i] + " ");
                    }
                    // Steps back over the last colored space so the space written after ResetColor
                    // replaces it in default colors; at column zero this throws
                    // ArgumentOutOfRangeException.
                    Console.CursorLeft--;
                    Console.ResetColor();
                    Console.Write(" ");
                }
            }
            catch (IndexOutOfRangeException) {
                // Reached when arguments are missing, such as no arguments at all.
                Console.WriteLine("Not enough arguments/syntax error. Launch with argument '/?' to get help.");
                Environment.Exit(1);
            }
            catch (ArgumentOutOfRangeException) {
                // The colors may already be changed here, so they are restored before the message.
                Console.ResetColor();
                Console.WriteLine("Not enough arguments/syntax error. Launch with argument '/?' to get help.");
                Environment.Exit(1);
            }
            catch (FormatException) {
                Console.WriteLine("Color does not exist. Launch with argument '/?' to get help.");
            }
        }
    }
}
