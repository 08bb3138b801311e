// The start: loads the scene, then plays one typed line at a time until end of input or Quit.
using System;
using UnityEngine;

public static class Program {
	public static void Main() {
		Console.Write(Scene.Load());
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) Console.Write(Scene.Run(line));
	}
}
