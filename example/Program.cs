using System;
using System.Globalization;
using UnityEngine;

// The host's part: builds the level, then runs one step a typed line and prints what the player would see.
GameObject runner = Level.Build ();
Transform view = GameObject.Find ("Camera").transform;
string line;
while ((line = Console.ReadLine ()) != null) {
	int frames = 1;
	foreach (string word in line.Split (' ', StringSplitOptions.RemoveEmptyEntries)) {
		string[] axis = word.Split ('=');
		if (axis.Length == 2)
			Input.axes[axis[0]] = float.Parse (axis[1], CultureInfo.InvariantCulture);
		else if (int.TryParse (word, out int count))
			frames = count;
		else
			Input.Press (word == "respawn" ? "Respawn" : word);
	}
	Engine.Run (frames);
	Input.axes.Clear ();
	Console.WriteLine ($"t={Time.timeSinceLevelLoad:F2} runner {runner.transform.position} camera {view.position}");
	Console.WriteLine ("  " + GameObject.Find ("HUD").GetComponent<GUIText> ().text + " | " + string.Join (" | ", GUI.labels));
}
