/*
 * Writes command-line messages to the console. Errors are shown in red and successes in green,
 * each either as plain text or as a one-property object passed through the ToJSON extension. Both
 * methods put back the previous foreground color when done.
 */
using System;

using SOLROTIA.Cli.ApiWrapper.Extensions;

namespace SOLROTIA.Cli.ApiWrapper
{
	public static class CliOutput
	{
		public static void EmptyLine()
		{
			Console.WriteLine();
		}

		/// <summary>
		/// In plain mode the text gets an "Error: " prefix; in JSON mode the object's single
		/// property is named Error.
		/// </summary>
		public static void Error(string text, bool jsonOutput = false)
		{
			var previousColor = Console.ForegroundColor;

			Console.ForegroundColor = ConsoleColor.Red;
			if (jsonOutput)
			{
				Console.WriteLine(new
				{
					Error = text
				}.ToJSON());
			}
			else
			{
				Console.WriteLine("Error: " + text);
			}

			Console.ForegroundColor = previousColor;
		}

		/// <summary>
		/// Writes the prompt without a newline, so the user types on the same line.
		/// </summary>
		public static void Prompt()
		{
			Console.Write("Console> ");
		}

		public static void Success(string text, bool jsonOutput = false)
		{
			var previousColor = Console.ForegroundColor;

			Console.ForegroundColor = ConsoleColor.Green;
			if (jsonOutput)
			{
				Console.WriteLine(new
				{
					Success = text
				}.ToJSON());
			}
			else
			{
				Console.WriteLine(text);
			}

			Console.ForegroundColor = previousColor;
		}

		public static void WriteLine(string text)
		{
			Console.WriteLine(text);
		}
	}
}
