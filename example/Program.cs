using System;
using System.Reflection;

// Starts the game in TTS_StartMenu and carries out one line of standard input at a time. As in the
// engine, an error in a script is printed and the game goes on.
Host.Start();
Console.WriteLine("TTS_StartMenu. Lines: load, wait, show, quit, press, release, key, click, speed, arrive, hit, snap, pref, gift, answer, install, ad");
for(string line; (line = Console.ReadLine()) != null; ) {
	string answer;
	try {
		answer = Host.Do(line);
	} catch(Exception e) {
		answer = "error: " + (e is TargetInvocationException && e.InnerException != null ? e.InnerException.Message : e.Message);
	}
	if(answer != "") Console.WriteLine(answer);
	if(answer == "bye") break;
}
