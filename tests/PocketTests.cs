/*
 * Loads game_play through the menu's btc button, then pots named objects into the pocket with the
 * pot command. It checks the Controller counters and flags, the recorded sounds, and which objects
 * leave the scene.
 */
using UnityEngine;
using Xunit;

public class PocketTests : SceneTest
{
	[Fact]
	public void PottingBallsOneToEight_DestroysCountsSoundsAndPlaysAgain()
	{
		Start();
		Run("click btc");
		for (int i = 1; i <= 8; i++)
		{
			Run("pot ball_" + i);
		}
		// Each pot counts once, so eight pots give adc 8.
		Assert.Equal(8, Controller.adc);
		Assert.True(Controller.again);
		Assert.Equal(8, Host.events.FindAll(e => e == "one shot poot").Count);
		Assert.DoesNotContain(Host.scene, obj => obj.name.StartsWith("ball_"));
		Assert.False(Controller.foul || Controller.p1win || Controller.p2win);
	}

	/// <summary>
	/// The columns are the potted object, Global.mode, Controller.p9 and Controller.player1, then
	/// the expected foul, p1win and p2win. mana is expected to match foul, and again to stay false.
	/// </summary>
	[Theory]
	[InlineData("manna(Clone)", 0, false, true, true, false, false)]
	[InlineData("manna(Clone)", 0, true, true, true, false, true)]
	[InlineData("manna(Clone)", 0, true, false, true, true, false)]
	[InlineData("manna(Clone)", 1, true, true, true, false, false)]
	[InlineData("ball_9", 0, false, true, false, false, true)]
	[InlineData("ball_9", 0, false, false, false, true, false)]
	[InlineData("ball_9", 0, true, true, false, true, false)]
	[InlineData("ball_9", 0, true, false, false, false, true)]
	[InlineData("ball_9", 1, true, true, false, false, false)]
	public void CueBallAndNineBall_SetFoulAndWinner(string ball, int mode, bool p9, bool player1, bool foul, bool p1win, bool p2win)
	{
		Start();
		Run("click btc");
		Global.mode = mode;
		Controller.p9 = p9;
		Controller.player1 = player1;
		Run("pot " + ball);
		Assert.Equal(1, Controller.adc);
		Assert.Equal(new[] { foul, foul, p1win, p2win, false }, new[] { Controller.foul, Controller.mana, Controller.p1win, Controller.p2win, Controller.again });
		Assert.DoesNotContain(Host.scene, obj => obj.name == ball);
	}

	[Fact]
	public void OtherObjects_AreIgnored_AndMutedPotsAreSilent()
	{
		PlayerPrefs.SetInt("sound", 1);
		Start();
		// cushion has no ball name, so it is expected to stay in the scene and leave adc
		// unchanged.
		Run("click btc", "pot cushion", "pot ball_2");
		Assert.Equal(1, Controller.adc);
		Assert.Contains(Host.scene, obj => obj.name == "cushion");
		Assert.DoesNotContain("one shot poot", Host.events);
	}
}
