/*
 * Drives the search screen frame by frame. SearchScene.Build makes the scene's objects, and one
 * stepped frame runs their start-up. Each test then taps TapTarget objects, sends messages to the
 * Production object or sets MainStatus fields, and steps more frames. Only after that does it read
 * sprites, MainStatus, PlayerPrefs, the sound manager's source and the scheduled notifications.
 * Objects are looked up by name, so the names the scene gives them are part of what is checked.
 * Application.LoadLevel takes effect only when a frame ends, so a level change is read after
 * Frames.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The search screen as the start builds it, driven frame by frame.
/// </summary>
public class SearchScreenTests : EngineTest
{
	/// <summary>
	/// mapID is set before Build because the first frame's start-up picks the background from it.
	/// For example, map 10 gives search_bgv_a_10.
	/// </summary>
	private static GameObject Open(int mapId)
	{
		MainStatus.mapID = mapId;
		GameObject production = SearchScene.Build();
		Frames(1);
		return production;
	}

	/// <summary>
	/// If no object has that name, the GetComponent call on the null result throws, so a missing
	/// object fails the test at the lookup.
	/// </summary>
	private static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	/// <summary>
	/// Only cats under the HanNekoSet object are counted, so the length is the number of cats on
	/// screen.
	/// </summary>
	private static HanNekoControl[] Cats()
	{
		return GameObject.Find("HanNekoSet").GetComponentsInChildren<HanNekoControl>();
	}

	/// <summary>
	/// Goes through the object's TapTarget component, so the named object must carry one.
	/// </summary>
	private static void Tap(string name)
	{
		GameObject.Find(name).GetComponent<TapTarget>().Tap();
	}

	[Fact]
	public void Start_sets_up_the_screen_and_shows_the_help_once_per_save()
	{
		Open(10);

		UISprite backImg = Get<UISprite>("BackImg");
		Assert.Equal("search_bgv_2_Atlas", backImg.atlas.name);
		Assert.Equal("search_bgv_a_10", backImg.spriteName);
		Assert.Equal("search_btn_map", Get<UISprite>("BackButton").spriteName);
		Transform area1 = GameObject.Find("BranchArea1").transform;
		Assert.Equal(new Vector3(-220f, -260f, 0f), area1.localPosition);
		Assert.Equal(new Vector3(180f, 160f, 1f), area1.localScale);
		// Map 10 is expected to build BranchArea1 but not BranchArea2.
		Assert.Null(GameObject.Find("BranchArea2"));
		// On a first visit the help is expected under TutorialPanel.
		Assert.NotNull(GameObject.Find("HanNekoHelp(Clone)"));
		Assert.Equal("TutorialPanel", GameObject.Find("HanNekoHelp(Clone)").transform.parent.name);
		Assert.False(Get<NoiseEffect>("NoiseCamera").enabled);

		// Leaving for another level and reopening keeps PlayerPrefs, which live in memory for the
		// run. The second Open therefore finds the help already recorded and shows none.
		Application.LoadLevel("Adventure");
		Frames(1);
		Open(10);
		Assert.Null(GameObject.Find("HanNekoHelp(Clone)"));
	}

	/// <summary>
	/// With both flags set the toshiden music plays, so the toshiden flag is expected to take
	/// precedence over fukitu.
	/// </summary>
	[Theory]
	[InlineData(false, false, "bgm_normal")]
	[InlineData(false, true, "bgm_fukitu")]
	[InlineData(true, true, "bgm_toshiden")]
	public void Start_plays_the_music_of_the_mode(bool toshiden, bool fukitu, string clip)
	{
		MainStatus.toshidenFl = toshiden;
		MainStatus.fukituModeFl = fukitu;
		Open(1);

		AudioSource source = SoundManager.getInstance().linkAudioSourse;
		Assert.Equal(clip, source.clip.name);
		Assert.True(source.isPlaying && source.loop);
	}

	/// <summary>
	/// With the gauge at 0 the start-up clears fukituModeFl and productionActive, leaves the first
	/// appear flag false and plays the normal music. With 5 left, both flags stay set, the first
	/// appear flag reads true and the fukitu music plays.
	/// </summary>
	[Theory]
	[InlineData(0f, false)]
	[InlineData(5f, true)]
	public void Start_releases_fukitu_mode_only_when_the_gauge_ran_out(float gauge, bool stillFukitu)
	{
		MainStatus.fukituModeFl = true;
		MainStatus.productionActive = true;
		MainStatus.fukituGauge = gauge;
		Open(1);

		Assert.Equal(stillFukitu, MainStatus.fukituModeFl);
		Assert.Equal(stillFukitu, MainStatus.productionActive);
		Assert.Equal(stillFukitu, MainStatus.hanNekoAppearFl[0][0][0]);
		Assert.Equal(stillFukitu ? "bgm_fukitu" : "bgm_normal", SoundManager.getInstance().linkAudioSourse.clip.name);
	}

	[Fact]
	public void Start_in_a_toshiden_turns_the_noise_on_and_confirms_the_map()
	{
		MainStatus.toshidenFl = true;
		MainStatus.toshidenID = 0;
		Open(4);

		Assert.True(Get<NoiseEffect>("NoiseCamera").enabled);
		// Assert.Single over every confirmed entry makes sure map 4, branch 0 is the only one the
		// start-up confirms.
		MapConfirm confirm = MainStatus.mapConfirmList.Find(c => c.MapId == 4 && c.MapBranchId == 0);
		Assert.True(confirm.IsConfirm);
		Assert.Single(MainStatus.mapConfirmList.FindAll(c => c.IsConfirm));
	}

	[Fact]
	public void Each_frame_follows_the_mode()
	{
		Open(1);
		ColorCorrectionCurves bg = Get<ColorCorrectionCurves>("BGCamera");
		ColorCorrectionCurves header = Get<ColorCorrectionCurves>("HeaderCamera");
		Assert.Equal((1f, 1f), (bg.saturation, header.saturation));
		Assert.Null(GameObject.Find("FukituEffect"));

		// Fukitu mode halves only the background camera's saturation, from 1 to 0.5, and adds
		// FukituEffect.
		MainStatus.fukituModeFl = true;
		Frames(1);
		Assert.Equal((0.5f, 1f), (bg.saturation, header.saturation));
		Assert.NotNull(GameObject.Find("FukituEffect"));

		// Toshiden drops both cameras to 0 and removes FukituEffect even though the fukitu flag is
		// still set.
		MainStatus.toshidenFl = true;
		Frames(1);
		Assert.Equal((0f, 0f), (bg.saturation, header.saturation));
		Assert.Null(GameObject.Find("FukituEffect"));
	}

	[Fact]
	public void The_album_tutorial_comes_once_after_a_toshiden_with_a_legend_caught()
	{
		Open(1);
		// With isToshidenEnd set but no legend caught, no album appears after two frames.
		MainStatus.isToshidenEnd = true;
		Frames(2);
		Assert.Null(GameObject.Find("HanNekoAlbum(Clone)"));

		// Legend 29's count is written only after isToshidenEnd, so the album check must still run
		// on later frames. Assert.Single shows the album is added once across those three frames,
		// and firstAlbumKey records it as shown.
		PlayerPrefs.SetInt(SaveData.toshidenGetCountKey + 29, 1);
		Frames(3);
		Transform panel = GameObject.Find("TutorialPanel").transform;
		Assert.Single(panel.GetComponentsInChildren<Transform>(), t => t.name == "HanNekoAlbum(Clone)");
		Assert.Equal(1, PlayerPrefs.GetInt(SaveData.firstAlbumKey));
	}

	[Fact]
	public void Branch_areas_and_back_move_between_branches_and_to_the_map()
	{
		Open(1);
		// Tapping a branch area switches mapBranchID and the background to that branch's atlas. It
		// also turns the back button into a return button and removes BranchArea1.
		Tap("BranchArea2");
		Assert.Equal(2, MainStatus.mapBranchID);
		Assert.Equal("search_bgv_c_1_Atlas", Get<UISprite>("BackImg").atlas.name);
		Assert.Equal("search_bgv_c_1", Get<UISprite>("BackImg").spriteName);
		Assert.Equal("common_btn_return", Get<UISprite>("BackButton").spriteName);
		Assert.Null(GameObject.Find("BranchArea1"));
		Frames(1);
		// The branch's cats are placed one frame after the switch.
		Assert.Equal(3, Cats().Length);

		// After BreakActin catches the first cat, resending BranchAreaB keeps branch 2, and the
		// next frame shows one cat fewer.
		Cats()[0].BreakActin();
		GameObject.Find("Production").SendMessage("BranchAreaB");
		Frames(1);
		Assert.Equal(2, MainStatus.mapBranchID);
		Assert.Equal(2, Cats().Length);

		// While productionActive is set, the back button press changes nothing.
		MainStatus.productionActive = true;
		Tap("BackButton");
		Frames(1);
		Assert.Equal(2, MainStatus.mapBranchID);

		// With productionActive clear, the first press returns from branch 2 to branch 0 of the
		// same map. It restores the background, the branch area and the hint without loading a
		// level. A second press from branch 0 loads Map once the frame ends.
		MainStatus.productionActive = false;
		Tap("BackButton");
		Assert.Equal(0, MainStatus.mapBranchID);
		Assert.Equal("search_bgv_a_1", Get<UISprite>("BackImg").spriteName);
		Assert.NotNull(GameObject.Find("BranchArea1"));
		Assert.NotNull(GameObject.Find("HintObj(Clone)"));
		Assert.Equal("", Application.loadedLevelName);

		Tap("BackButton");
		Frames(1);
		Assert.Equal("Map", Application.loadedLevelName);
	}

	[Fact]
	public void Pausing_schedules_the_reminder_and_resuming_cancels_it()
	{
		Open(1);
		// Pausing should schedule exactly one reminder dated in the future, and resuming should
		// clear every scheduled notification.
		EngineHost.Pause(true);
		Assert.Single(NotificationServices.scheduledLocalNotifications);
		Assert.True(NotificationServices.scheduledLocalNotifications[0].fireDate > System.DateTime.Now);

		EngineHost.Pause(false);
		Assert.Empty(NotificationServices.scheduledLocalNotifications);
	}

	[Fact]
	public void Cats_appear_in_the_open_slots_with_unlocked_kinds()
	{
		// HanNekoPosListUnlock opens the positions for tier 2. With position 1's appear flag
		// cleared, the expected cats carry nekoListID 0, 2, 3 and 4 in that order.
		MainStatus.hanNekoUnlock = 2;
		MainStatus.HanNekoPosListUnlock();
		MainStatus.hanNekoAppearFl[0][0][1] = false;
		Open(1);
		Frames(1);

		HanNekoControl[] cats = Cats();
		Assert.Equal(new[] { 0, 2, 3, 4 }, System.Array.ConvertAll(cats, c => c.nekoListID));
		// Tier 2 allows kinds 0 to 2. The second cat, at position 2, expects pose 2 and that
		// position's coordinates. Its sprite name picks blk, white or chatora by nekoID.
		Assert.All(cats, c => Assert.InRange(c.nekoID, 0, 2));
		Assert.Equal(new Vector3(0f, -120f, 0f), cats[1].transform.localPosition);
		Assert.Equal(2, cats[1].poseID);
		Assert.Equal("search_mrk_neko_stand_" + new[] { "blk", "white", "chatora" }[cats[1].nekoID] + "_0",
			cats[1].hanNekoSprite.GetComponent<UISprite>().spriteName);

		// In a toshiden, resending HanNekoSet leaves no cat.
		MainStatus.toshidenFl = true;
		GameObject.Find("Production").SendMessage("HanNekoSet");
		Frames(1);
		Assert.Empty(Cats());
	}

	[Fact]
	public void Catching_a_cat_counts_once_raises_the_gauge_and_removes_it()
	{
		Open(1);
		Frames(1);
		HanNekoControl cat = Cats()[0];
		Tap(cat.name);
		// The second tap on the same cat must not count again, so the count stays 1 and the gauge
		// stays 10.
		Tap(cat.name);

		// After the catch the sprite switches to a walking frame with its own scale, and the tap
		// sound is turned off.
		Assert.Equal("search_mrk_neko_walk_blk_1", cat.hanNekoSprite.GetComponent<UISprite>().spriteName);
		Assert.Equal(new Vector3(153f, 122f, 1f), cat.hanNekoSprite.localScale);
		Assert.False(MainStatus.hanNekoAppearFl[0][0][0]);
		Assert.Equal(10f, MainStatus.fukituGauge);
		Assert.Equal(10f, PlayerPrefs.GetFloat(SaveData.fukituGaugeKey));
		Assert.Equal(1, PlayerPrefs.GetInt(SaveData.hanNekoGetCountKey + 0));
		Assert.False(cat.hanNekoSprite.GetComponent<UIButtonSound>().enabled);

		// The caught cat stays for a while: all three remain after 20 frames, and it is gone after
		// 35, about 1.17 s at 30 frames a second.
		Frames(20);
		Assert.Equal(3, Cats().Length);
		Frames(15);
		Assert.Equal(2, Cats().Length);
	}

	[Fact]
	public void A_catch_fills_the_gauge_to_the_top_or_boosts_it_in_fukitu_mode()
	{
		// From 95, a catch that adds 10 stops at 100, and the saved gauge reads 0.
		MainStatus.fukituGauge = 95f;
		Open(1);
		Frames(1);
		Cats()[0].BreakActin();
		Assert.Equal(100f, MainStatus.fukituGauge);
		Assert.Equal(0f, PlayerPrefs.GetFloat(SaveData.fukituGaugeKey));

		// In fukitu mode a catch takes the gauge from 50 to 52, raises toshidenLotteryBoost to 1,
		// and the saved gauge still reads 0.
		MainStatus.fukituModeFl = true;
		MainStatus.fukituGauge = 50f;
		Cats()[1].BreakActin();
		Assert.Equal(52f, MainStatus.fukituGauge);
		Assert.Equal(1, MainStatus.toshidenLotteryBoost);
		Assert.Equal(0f, PlayerPrefs.GetFloat(SaveData.fukituGaugeKey));
	}

	[Fact]
	public void Enough_catches_raise_the_tier_and_show_the_next_hint()
	{
		Open(1);
		Frames(1);
		// Three catches on map 1 raise the tier from 0 to 1 and open a fourth position.
		for (int i = 0; i < 3; i++)
		{
			Cats()[i].BreakActin();
		}
		Assert.Equal(1, MainStatus.hanNekoUnlock);
		Assert.Equal(4, MainStatus.hanNekoPosOpenNum);

		// Resending HintObjSet rebuilds the hints, which are now 0 and 1.
		GameObject.Find("Production").SendMessage("HintObjSet");
		Frames(1);
		HitObjControl[] hints = GameObject.Find("HintObjSet").GetComponentsInChildren<HitObjControl>();
		Assert.Equal(new[] { 0, 1 }, System.Array.ConvertAll(hints, h => h.hitObjID));
	}

	[Fact]
	public void A_hint_shows_from_the_tables_and_opens_its_text()
	{
		Open(1);
		Frames(1);
		// Hint 0 on map 1 takes its atlas, sprite, scale and touch area from the game's tables, as
		// the expected values below show.
		HitObjControl hint = GameObject.Find("HintObj(Clone)").GetComponent<HitObjControl>();
		UISprite sprite = hint.spriteObj.GetComponent<UISprite>();
		Assert.Equal("hint_obj_a_1_Atlas", sprite.atlas.name);
		Assert.Equal("hint_obj_01", sprite.spriteName);
		Assert.Equal(new Vector3(640f, 960f, 1f), hint.spriteObj.localScale);
		Assert.Equal(new Vector3(-200f, 180f, 0f), hint.touchCheckObj.localPosition);
		Assert.Equal(new Vector3(120f, 100f, 1f), hint.touchCheckObj.localScale);

		// Opening the text should show hintSerif[0] under HintTextObjSet, add hint 2 to
		// hintConfirmList and set hintDispList[0, 1] to 2.
		Tap("TouchArea");
		Frames(1);
		Assert.Equal(MainStatus.hintSerif[0], Get<UILabel>("Label").text);
		Assert.Equal("HintTextObjSet", GameObject.Find("HintTextObj(Clone)").transform.parent.name);
		Assert.Equal(new[] { 2 }, MainStatus.hintConfirmList.ToArray());
		Assert.Equal(2, MainStatus.hintDispList[0, 1]);
	}

	[Fact]
	public void Hint_text_fades_in_ignores_an_early_close_and_goes_once_its_sound_stops()
	{
		Open(1);
		Frames(1);
		Tap("TouchArea");
		Frames(1);
		UISprite sprite = Get<HintTextObjControl>("HintTextObj(Clone)").spriteObj.GetComponent<UISprite>();
		// One frame into the fade, the alpha is between clear and fully shown. A tap during the
		// fade is ignored, and 20 frames later the alpha has reached 1.
		Assert.InRange(sprite.alpha, 0.01f, 0.99f);
		Tap("HintTextObj(Clone)");
		Frames(20);
		Assert.True(sprite.alpha >= 1f);

		// Play is started on the Sound object's source before the close. After 12 frames the label
		// and black back are gone but the text object remains, and it is gone 10 frames later.
		Tap("HintTextObj(Clone)");
		AudioSource sound = Get<AudioSource>("Sound");
		sound.Play();
		Frames(12);
		Assert.Null(GameObject.Find("Label"));
		Assert.Null(GameObject.Find("Black"));
		Assert.NotNull(GameObject.Find("HintTextObj(Clone)"));
		Frames(10);
		Assert.Null(GameObject.Find("HintTextObj(Clone)"));
	}

	[Fact]
	public void The_legend_stands_only_on_its_own_map_and_branch()
	{
		// Legend 1 is expected only on map 1's branch 1. At branch 0 the branch area remains and
		// no hint shows. After tapping BranchArea1 the legend stands there with no cats. Clearing
		// toshidenFl and resending ToshidenSet removes it.
		MainStatus.toshidenFl = true;
		MainStatus.toshidenID = 1;
		Open(1);
		Assert.Null(GameObject.Find("Toshiden(Clone)"));
		Assert.NotNull(GameObject.Find("BranchArea1"));
		Assert.Null(GameObject.Find("HintObj(Clone)"));

		Tap("BranchArea1");
		Frames(1);
		Assert.Equal(new Vector3(-160f, 80f, 0f), GameObject.Find("Toshiden(Clone)").transform.localPosition);
		Assert.Null(GameObject.Find("BranchArea1"));
		Assert.Empty(Cats());

		MainStatus.toshidenFl = false;
		GameObject.Find("Production").SendMessage("ToshidenSet");
		Frames(1);
		Assert.Null(GameObject.Find("Toshiden(Clone)"));
	}
}
