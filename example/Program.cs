using System;

// Starts the game in TTS_StartMenu and carries out one line of standard input at a time.
Host.Start();
Console.WriteLine("TTS_StartMenu. Lines: load, wait, show, quit, press, release, key, click, speed, arrive, hit, snap, pref, gift, answer, install, ad");
for(string line; (line = Console.ReadLine()) != null; ) {
	string answer = Host.Do(line);
	if(answer != "") Console.WriteLine(answer);
	if(answer == "bye") break;
}
