using System;

/// <summary>
/// What lasts from the menu scene into game_play: both players' names, their country indexes into
/// main_menu.flags, and the mode (0 two players, 1 against the computer).
/// </summary>
[Serializable]
public class Global
{
	public static string name1;

	public static string name2;

	public static int p1;

	public static int p2;

	public static int mode;
}
