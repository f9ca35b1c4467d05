// The program's start: loads scene 0, then runs one action a line from standard input until the input
// ends or the game quits.
Host.Start();
string line;
while (!UnityEngine.Engine.quit && (line = System.Console.ReadLine()) != null)
	Host.Run(line);
