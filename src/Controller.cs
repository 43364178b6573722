using System;

/// <summary>
/// The game_play scene's shared state that packat sets. The turn logic that sets p9 and player1 is
/// not among these scripts.
/// </summary>
[Serializable]
public class Controller
{
	/// <summary>
	/// Every ball potted, the cue ball included.
	/// </summary>
	public static int adc;

	public static bool foul;

	public static bool mana;

	public static bool p9;

	public static bool player1;

	public static bool p1win;

	public static bool p2win;

	public static bool again;
}
