/*
 * Writes catch counts into PlayerPrefs, calls HanNekoControl.CheckUnlock and reads the MainStatus
 * and ToshidenAppearCycleControl fields it moves. It also checks that messages sent to
 * SetMainStatusFlag set and clear MainStatus.fukituModeFl. Each test starts from the launch values
 * of MainStatus that EngineTest restores.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules behind a catch and the fukitu flag buttons.
/// </summary>
public class GameStateTests : EngineTest
{
	/// <summary>
	/// The key is SaveData.hanNekoGetCountKey with the cat ID appended, so ID 3 gives that key
	/// followed by 3. PlayerPrefs.GetInt on the same key reads the count back.
	/// </summary>
	private static void Caught(int nekoID, int count)
	{
		PlayerPrefs.SetInt(SaveData.hanNekoGetCountKey + nekoID, count);
	}

	/// <summary>
	/// Each row gives counts for cats 0 to 5, a forcingUnlock value and the expected tier. A count
	/// of 2 on cat 0 gives 0, 3 gives 1, and 6 on cat 3 gives 4. forcingUnlock 3 or 6 reaches that
	/// tier with fewer catches, so the largest tier wins.
	/// </summary>
	[Theory]
	[InlineData(new[] { 2, 0, 0, 0, 0, 0 }, 0, 0)]
	[InlineData(new[] { 3, 0, 0, 0, 0, 0 }, 0, 1)]
	[InlineData(new[] { 3, 0, 0, 6, 0, 0 }, 0, 4)]
	[InlineData(new[] { 3, 0, 0, 0, 0, 0 }, 3, 3)]
	[InlineData(new[] { 0, 0, 0, 0, 0, 0 }, 6, 6)]
	public void The_highest_tier_reached_wins(int[] counts, int forcingUnlock, int tier)
	{
		for (int i = 0; i < counts.Length; i++)
		{
			Caught(i, counts[i]);
		}
		MainStatus.forcingUnlock = forcingUnlock;

		HanNekoControl.CheckUnlock();

		Assert.Equal(tier, MainStatus.hanNekoUnlock);
	}

	[Fact]
	public void Unlocks_follow_the_tier_and_each_hint_shows_once_for_open_legends()
	{
		// At launch only hint object 0 is listed and three cat positions are open.
		Assert.Equal(new[] { 0 }, MainStatus.hitObjList.ToArray());
		Assert.Equal(3, MainStatus.hanNekoPosOpenNum);

		Caught(0, 3);
		Caught(1, 4);
		HanNekoControl.CheckUnlock();
		// Called twice so that the lists below also show a repeat call adds no duplicate entry.
		HanNekoControl.CheckUnlock();

		Assert.Equal(2, MainStatus.hanNekoUnlock);
		Assert.Equal(5, MainStatus.hanNekoPosOpenNum);
		Assert.Equal(2, MainStatus.toshidenPosOpenNum);
		Assert.Equal(15, MainStatus.mapOpenNum);
		Assert.Equal(2, ToshidenAppearCycleControl.toshidenOpenNum);
		Assert.Equal(2, ToshidenAppearCycleControl.toshidenOpenTVNum);
		Assert.Equal(new[] { 0, 1 }, MainStatus.hitObjList.ToArray());
		Assert.Equal(new[] { 0, 1 }, MainStatus.hintSerifIDList.ToArray());
		Assert.Equal(0, MainStatus.hintDispList[2, 1]);
	}

	[Fact]
	public void Fukitu_flag_buttons_set_and_clear_the_flag()
	{
		GameObject button = new GameObject("FukituButton");
		button.AddComponent<SetMainStatusFlag>();

		button.SendMessage("SetFukituModeFlagOn");
		Assert.True(MainStatus.fukituModeFl);
		button.SendMessage("SetFukituModeFlagOff");
		Assert.False(MainStatus.fukituModeFl);
	}
}
