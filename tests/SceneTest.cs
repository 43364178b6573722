using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts and the stand-in keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Resets the static state the tests touch, then drives the scenes that the example host builds
/// with its own commands.
/// </summary>
public abstract class SceneTest
{
	protected main_menu menu;

	protected SceneTest()
	{
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "tests.playerprefs");
		File.Delete(PlayerPrefs.path);
		Time.timeScale = 1f;
		Global.name1 = Global.name2 = null;
		Global.p1 = Global.p2 = Global.mode = 0;
		foreach (FieldInfo field in typeof(Controller).GetFields())
		{
			field.SetValue(null, field.FieldType == typeof(int) ? (object)0 : false);
		}
	}

	/// <summary>
	/// The program's start: the menu scene and its first frame.
	/// </summary>
	protected void Start()
	{
		menu = Program.Menu();
		Program.Run(string.Empty);
	}

	/// <summary>
	/// Each line as typed; a click on a button that the screen does not show fails the test.
	/// </summary>
	protected void Run(params string[] lines)
	{
		foreach (string line in lines)
		{
			Assert.EndsWith("--\n", Program.Run(line));
		}
	}

	protected Host.Drawn Drew(string name)
	{
		return Host.drawn.Find(drawn => drawn.name == name || drawn.text == name);
	}
}
