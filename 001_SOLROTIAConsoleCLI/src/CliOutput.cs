/*
 * Writes the tool's console output: plain lines, a prompt, and error or success lines that are
 * colored red or green and printed as either text or a small JSON object. The colored writers save
 * the current foreground color first and restore it afterward, so later output keeps the caller's
 * color.
 */
using System;
using SOLROTIA.Console.Common.Extensions;

namespace SOLROTIA.Console.CLI
{
    public static class CliOutput
    {
        public static void EmptyLine()
        {
            System.Console.WriteLine();
        }

        public static void Error(string text, bool jsonOutput = false)
        {
            ConsoleColor defaultColor = System.Console.ForegroundColor;
            System.Console.ForegroundColor = ConsoleColor.Red;
            if (jsonOutput)
            {
                System.Console.WriteLine(new { Error = text }.ToJSON(false));
            }
            else
            {
                // The plain form adds a prefix, so "disk full" prints as "Error: disk full".
                System.Console.WriteLine($"Error: {text}");
            }
            System.Console.ForegroundColor = defaultColor;
        }

        public static void Prompt()
        {
            System.Console.Write("Console> ");
        }

        public static void Success(string text, bool jsonOutput = false)
        {
            ConsoleColor defaultColor = System.Console.ForegroundColor;
            System.Console.ForegroundColor = ConsoleColor.Green;
            if (jsonOutput)
            {
                System.Console.WriteLine(new { Success = text }.ToJSON(false));
            }
            else
            {
                // Unlike errors, success text is printed with no prefix.
                System.Console.WriteLine($"{text}");
            }
            System.Console.ForegroundColor = defaultColor;
        }
       
        public static void WriteLine(string text)
        {
            System.Console.WriteLine($"{text}");
        }
    }
}
