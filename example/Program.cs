// The start: opens the game on scene 0 and reads the host's commands from standard input, one a line.
using System;
using System.Globalization;

public static class Program
{
	const string Help = "commands: frames N | wait SECONDS | click Type.Method [argument] | drag DX | key NAME | "
		+ "land | fall | red | piston | coin | tight | center | end | show | quit";

	public static void Main()
	{
		Console.WriteLine("Tower ball, on the console host. " + Help);
		Host.Start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Splits at the first run of spaces into the command and the rest, so "click A.B 3"
			// gives "click" and "A.B 3"; blank lines are skipped without an echo.
			string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			Console.WriteLine("> " + line.Trim());
			// Trimmed because the rest may begin with extra spaces.
			string argument = words.Length > 1 ? words[1].Trim() : null;
			try
			{
				switch (words[0])
				{
					case "quit": return;
					case "frames": Host.Frames(int.Parse(argument)); break;
					case "wait": Host.Wait(float.Parse(argument, CultureInfo.InvariantCulture)); break;
					case "click":
						// The rest splits once more, so the argument may itself hold spaces.
						string[] call = argument.Split(' ', 2);
						object result = Host.Click(call[0], call.Length > 1 ? call[1] : null);
						if (result != null) Console.WriteLine(result);
						break;
					case "drag": Host.Drag(float.Parse(argument, CultureInfo.InvariantCulture)); break;
					case "key": Host.Key(argument); break;
					case "show": Console.WriteLine(Host.Show()); break;
					case "land": case "fall": case "red": case "piston": case "coin": case "tight": case "center": case "end":
						Console.WriteLine(Host.Contact(words[0]));
						break;
					default: Console.WriteLine(Help); break;
				}
			}
			catch (Exception e)
			{
				// Any failure, including a missing argument, is printed and reading goes on; only
				// quit or the end of input stops the loop.
				Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
			}
		}
	}
}
