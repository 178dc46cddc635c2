// Starts the game in the engine stand-in (see README.md) and plays it from commands typed one a line
// on standard input, until the input ends.
using System;
using System.Globalization;
using EngineHost;

public static class Program
{
	const string Usage = "usage: axis NAME VALUE | key NAME | hover [NAME] | click NAME | button LABEL | hit|stay|leave|enter|exit NAME | wait N | show\n";

	public static void Main()
	{
		// Scenes must be registered first, because Begin loads the scene at index 0 of the
		// registered list, here mainMenu.
		Scenes.Register();
		Host.Begin();
		string line;
		while ((line = Console.ReadLine()) != null) Console.Write(Run(line));
	}

	// Carries out one command and returns what it prints.
	public static string Run(string line)
	{
		// Splitting at the first space only keeps the rest whole: "axis Mouse X 0.5" gives the
		// command "axis" and the argument "Mouse X 0.5", whose last space then splits off the name
		// "Mouse X" and the value 0.5.
		string[] words = line.Trim().Split(' ', 2);
		string argument = words.Length > 1 ? words[1].Trim() : "";
		int space = argument.LastIndexOf(' ');
		// A case whose guard fails, such as "wait two", drops out of the switch; the lookup below
		// gives null for it, so Run returns Usage.
		switch (words[0])
		{
			case "":
				return "";
			case "axis" when space > 0 && float.TryParse(argument.Substring(space + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out float value):
				Host.SetAxis(argument.Substring(0, space), value);
				return "";
			case "key" when argument != "":
				Host.Press(argument);
				return "";
			case "button" when argument != "":
				Host.ClickButton(argument);
				return "";
			case "wait" when int.TryParse(argument, out int frames):
				for (int i = 0; i < frames; i++) Host.Frame();
				return "";
			case "show":
				return Host.Describe();
			case "hover" when argument == "":
				Host.Point(null);
				return "";
		}
		string message = words[0] switch
		{
			"hit" => "OnCollisionEnter", "stay" => "OnCollisionStay", "leave" => "OnCollisionExit",
			"enter" => "OnTriggerEnter", "exit" => "OnTriggerExit", "hover" => "", "click" => "", _ => null
		};
		if (message == null || argument == "") return Usage;
		UnityEngine.GameObject target = Host.Find(argument), jeep = Host.Find("Jeep");
		// Contact commands need the Jeep as the mover, so they fail in scenes without it; hover
		// and click need only the target.
		if (target == null || (message != "" && jeep == null)) return "no object " + (target == null ? argument : "Jeep") + " in this scene\n";
		if (words[0] == "hover") Host.Point(target);
		else if (words[0] == "click") Host.Click(target);
		else Host.Touch(jeep, target, message);
		return "";
	}
}
