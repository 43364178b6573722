// The example host: it does the engine's part for the menu and game_play scenes, which are not written
// as engine scenes, through the engine stand-in in stubs/. It reads one command a line and prints what
// each led to.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// Builds the scenes, runs each typed command as frames, then prints what the last frame drew and
/// what happened since the last print.
/// </summary>
public static class Program
{
	public static GameObject pocket;

	private static int printed;

	public static void Main()
	{
		Menu();
		Console.Write(Run(string.Empty));
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			try
			{
				Console.Write(Run(line));
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
		}
	}

	/// <summary>
	/// The menu scene: one object with an AudioSource and main_menu, whose fields are filled as the
	/// inspector would fill them, each style and placeholder texture named after its field.
	/// </summary>
	public static main_menu Menu()
	{
		Host.Clear();
		Host.loadLevel = Load;
		printed = 0;
		GameObject menu = new GameObject("main_menu");
		menu.AddComponent<AudioSource>();
		main_menu script = menu.AddComponent<main_menu>();
		foreach (FieldInfo field in typeof(main_menu).GetFields())
		{
			if (field.FieldType == typeof(GUIStyle))
			{
				field.SetValue(script, new GUIStyle { name = field.Name });
			}
			else if (typeof(Texture).IsAssignableFrom(field.FieldType))
			{
				field.SetValue(script, new Texture2D { name = field.Name });
			}
			else if (field.FieldType == typeof(AudioClip))
			{
				field.SetValue(script, new AudioClip { name = field.Name });
			}
		}
		// The flags follow the country buttons' order.
		script.flags = new[] { "aus", "bel", "bra", "chi", "eng", "ger", "pak", "sco" }.Select(country => new Texture2D { name = "flag_" + country }).ToArray();
		script.iacp = Enumerable.Range(0, 7).Select(i => new GUIStyle { name = "iacp" + i }).ToArray();
		script.iacpLinks = Enumerable.Range(0, 7).Select(i => "https://example.com/iacp" + i).ToArray();
		Host.scene.Add(menu);
		return script;
	}

	/// <summary>
	/// The game_play scene, as far as these scripts go: one pocket with an AudioSource and packat.
	/// </summary>
	public static void Load(string level)
	{
		if (level == "game_play")
		{
			pocket = new GameObject("pocket");
			pocket.AddComponent<AudioSource>();
			pocket.AddComponent<packat>().poot = new AudioClip { name = "poot" };
			Host.scene.Add(pocket);
		}
	}

	/// <summary>
	/// Runs one command, then one more frame with no input, and returns the print.
	/// </summary>
	public static string Run(string line)
	{
		string[] words = line.Split(' ', 2);
		string argument = words.Length > 1 ? words[1] : string.Empty;
		switch (words[0])
		{
			case "click":
				Host.Drawn button = Host.drawn.Find(drawn => drawn.kind == "button" && drawn.name == argument);
				if (button == null)
				{
					return "no button " + argument + " on this screen\n";
				}
				Host.click = true;
				Host.clickX = button.rect.x + button.rect.width / 2;
				Host.clickY = button.rect.y + button.rect.height / 2;
				Host.Frame();
				break;
			case "type":
				Host.typed = argument;
				Host.Frame();
				break;
			case "key":
				Host.keyUp = Enum.Parse<KeyCode>(argument);
				Host.Frame();
				break;
			case "wait":
				for (int frames = (int)Math.Round(double.Parse(argument, CultureInfo.InvariantCulture) / Host.frameSeconds); frames > 0; frames--)
				{
					Host.Frame();
				}
				break;
			case "pot":
				if (!Host.scene.Contains(pocket))
				{
					return "no pocket: pot works in game_play\n";
				}
				GameObject ball = new GameObject(argument);
				Host.scene.Add(ball);
				Host.Trigger(pocket, ball.AddComponent<Collider>());
				Host.EndFrame();
				break;
			case "":
				break;
			default:
				return "unknown command: " + line + "\n";
		}
		Host.Frame();
		return Print();
	}

	private static string Print()
	{
		StringBuilder text = new StringBuilder();
		Host.drawn.ForEach(drawn => text.AppendLine("  " + drawn));
		for (; printed < Host.events.Count; printed++)
		{
			text.AppendLine("* " + Host.events[printed]);
		}
		if (Host.scene.Contains(pocket))
		{
			text.AppendLine("  mode " + Global.mode + string.Concat(typeof(Controller).GetFields().Select(field => ", " + field.Name + " " + field.GetValue(null))));
		}
		return text.Append("--\n").ToString();
	}
}
