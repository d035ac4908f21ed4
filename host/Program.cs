// The example program: it does the engine's part for the game's scripts. Commands come one a line
// on standard input, or from the file named as the first argument.
using System;
using System.IO;
using Host;

Commands.Start();
TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
for (string line = input.ReadLine(); line != null; line = input.ReadLine())
{
  try
  {
    Commands.Run(line);
  }
  catch (Exception exception)
  {
    Console.WriteLine("error: " + exception.Message);
  }
}
