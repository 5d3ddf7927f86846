/*
 * Tests single UI components on objects built by hand with no scene: the gauge controller and its
 * view, buttons and swipes, card flips, transform effects, the album badge, alpha flicker, an
 * animation relay and the log wrapper. Each test adds components and wires their fields. An object
 * built inactive with Make is activated only after wiring. Frames steps 1/30 s at a time, and
 * EngineHost.Step is used where an exact time step matters.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The UI parts on stand-in objects, frames stepped.
/// </summary>
public class UiPartsTests : EngineTest
{
	/// <summary>
	/// Builds a named object under the parent's transform. The tests wire these children into the
	/// components as sprites and targets.
	/// </summary>
	private static GameObject Child(string name, GameObject parent)
	{
		GameObject obj = new GameObject(name);
		obj.transform.parent = parent.transform;
		return obj;
	}

	[Fact]
	public void The_gauge_fills_on_events_then_drains_and_fills_again()
	{
		AcGageControll control = new GameObject("Gage").AddComponent<AcGageControll>();
		GameObject viewObj = Make("GageView");
		AcGageView view = viewObj.AddComponent<AcGageView>();
		view.TransGage = Child("Bar", viewObj).transform;
		view.SpriteGageBack = Child("Back", viewObj).AddComponent<UISprite>();
		view.SpriteGageFlame = Child("Frame", viewObj).AddComponent<UISprite>();
		view.SpriteGageBar = view.TransGage.gameObject.AddComponent<UISprite>();
		viewObj.SetActive(true);
		Frames(1);
		Assert.Equal("common_gge_bar_nml", view.SpriteGageBar.spriteName);
		// The bar's x scale is 159 times the gauge value. The value starts at 0.01, so the scale
		// is 1.59.
		Assert.Equal(159f * 0.01f, view.TransGage.localScale.x, 3);

		// One event moves the bar gradually: after 15 frames it is near 159 × 0.05. Ten events in
		// all, 16 frames apart and followed by 32 frames, reach the DaiSakkai state with the back
		// and frame sprites switched.
		control.AddState(AcGageControll.ECHENGE_PARAM_STATE.GET_EVENT);
		Frames(15);
		Assert.Equal(159f * 0.05f, view.TransGage.localScale.x, 1);
		for (int i = 0; i < 9; i++)
		{
			Frames(16);
			control.AddState(AcGageControll.ECHENGE_PARAM_STATE.GET_EVENT);
		}
		Frames(32);
		Assert.Equal("common_gge_bgv_dsk", view.SpriteGageBack.spriteName);
		Assert.Equal("common_gge_frame_dsk", view.SpriteGageFlame.spriteName);
		Assert.True(control.IsDaiSakkai());

		// An event during DaiSakkai starts the drain. After 49 seconds of frames the value is
		// about 0.5 and the bar about half width. After 51 seconds more it is back at 0.01 in
		// ADD_MODE with the normal bar sprite.
		control.AddState(AcGageControll.ECHENGE_PARAM_STATE.GET_EVENT);
		Frames(30 * 49);
		Assert.Equal(0.5f, control.getNowParam(), 1);
		Assert.InRange(view.TransGage.localScale.x, 159f * 0.48f, 159f * 0.52f);

		Frames(30 * 51);
		Assert.Equal("common_gge_bar_nml", view.SpriteGageBar.spriteName);
		Assert.Equal(AcGageControll.EMODE_STATE.ADD_MODE, control.GetState());
		Assert.Equal(0.01f, control.getNowParam());

		// From 0.01, one event and 31 frames give exactly 0.1. DebugGageReset then returns to 0.01
		// in ADD_MODE with no change under way.
		control.AddState(AcGageControll.ECHENGE_PARAM_STATE.GET_EVENT);
		Frames(31);
		Assert.Equal(0.1f, control.getNowParam());
		control.DebugGageReset();
		Assert.Equal(0.01f, control.getNowParam());
		Assert.False(control.IsChangeParam());
		Assert.Equal(AcGageControll.EMODE_STATE.ADD_MODE, control.GetState());
	}

	[Fact]
	public void A_button_sends_its_actions_on_its_trigger_and_drops_presses_too_close()
	{
		Frames(10);
		GameObject obj = new GameObject("Button");
		AcButton button = obj.AddComponent<AcButton>();
		button.trigger = AcButton.Trigger.OnRelease;
		button.EActionType = new[] { EACTION_TYPE.HideMySelf };

		// With trigger OnRelease the press does nothing, and the release runs HideMySelf, which
		// deactivates the object.
		obj.SendMessage("OnPress", true);
		Assert.True(obj.activeSelf);
		obj.SendMessage("OnPress", false);
		Assert.False(obj.activeSelf);

		// A release 2 frames after the last accepted one is dropped, and one 7 frames after is
		// taken. The minimum gap therefore lies between about 0.07 and 0.23 s.
		obj.SetActive(true);
		Frames(2);
		obj.SendMessage("OnPress", false);
		Assert.True(obj.activeSelf);
		Frames(5);
		obj.SendMessage("OnPress", false);
		Assert.False(obj.activeSelf);

		obj.SetActive(true);
		// The test expects an AcEventAction on the object, though it added only AcButton. With
		// OnPress and Transition, the press loads the level picked by its scene type at the end of
		// the next frame.
		button.trigger = AcButton.Trigger.OnPress;
		button.EActionType = new[] { EACTION_TYPE.Transition };
		obj.GetComponent<AcEventAction>().ESCENE_TYPE = ESCENE_TYPE.PictureBook;
		Frames(10);
		obj.SendMessage("OnPress", true);
		Frames(1);
		Assert.Equal("PictureBook", Application.loadedLevelName);
	}

	/// <summary>
	/// Horizontal travel decides the swipe: +100 gives 1, -100 gives 2 and +40 gives 0. The 300 of
	/// vertical travel does not stop a swipe.
	/// </summary>
	[Theory]
	[InlineData(100f, 200f, 1)]
	[InlineData(200f, 100f, 2)]
	[InlineData(100f, 140f, 0)]
	public void A_swipe_is_read_from_the_press_and_release_positions(float pressX, float releaseX, int swipe)
	{
		GameObject obj = new GameObject("Button");
		AcButton button = obj.AddComponent<AcButton>();
		button.EActionType = new EACTION_TYPE[0];
		UICamera.currentTouch.pos = new Vector2(pressX, 0f);
		obj.SendMessage("OnPress", true);
		UICamera.currentTouch.pos = new Vector2(releaseX, 300f);
		obj.SendMessage("OnPress", false);

		Assert.Equal(swipe, button.CheckSwipe());
	}

	/// <summary>
	/// The image sprite sits under the target that holds AcCardState. The button is a separate
	/// object with a Collider and AcCardChange, set with 0.5 and the normal and rare sprite names.
	/// One frame lets it start.
	/// </summary>
	private static AcCardChange Card(bool extra, out UISprite image)
	{
		GameObject target = new GameObject("Card");
		target.AddComponent<AcCardState>();
		image = Child("Image", target).AddComponent<UISprite>();
		GameObject obj = new GameObject("CardButton");
		obj.AddComponent<Collider>();
		AcCardChange change = obj.AddComponent<AcCardChange>();
		change.target = target;
		change.trigger = AcCardChange.Trigger.OnPress;
		change.Set(0.5f, "card_normal", "card_rare", extra);
		Frames(1);
		return change;
	}

	[Fact]
	public void A_card_squashes_swaps_between_normal_and_rare_and_grows_back()
	{
		UISprite image;
		AcCardChange change = Card(false, out image);
		// A press turns the collider off. At 6 frames the target is 0.6 wide, and at 18 frames the
		// image is normal with the collider still off. By 38 frames the scale is back to 1 and the
		// collider is on again. The next press shows the rare sprite.
		change.SendMessage("OnPress", true);
		Assert.False(change.collider.enabled);
		Frames(6);
		Assert.Equal(0.6f, change.target.transform.localScale.x, 2);
		Frames(12);
		Assert.Equal("card_normal", image.spriteName);
		Assert.False(change.collider.enabled);
		Frames(20);
		Assert.Equal(new Vector3(1f, 1f, 1f), change.target.transform.localScale);
		Assert.True(change.collider.enabled);

		change.SendMessage("OnPress", true);
		Frames(40);
		Assert.Equal("card_rare", image.spriteName);
	}

	[Fact]
	public void An_extra_card_shows_its_seven_images_in_turn()
	{
		UISprite image;
		AcCardChange change = Card(true, out image);
		// Each press should show the next of seven sprite names, each built from
		// pictorial_img_full_29_ and a suffix in this order.
		string[] expected = { "black", "white", "cha", "saba", "kiji", "mike", "rare" };
		foreach (string name in expected)
		{
			change.SendMessage("OnPress", true);
			Frames(40);
			Assert.Equal("pictorial_img_full_29_" + name, image.spriteName);
		}
	}

	/// <summary>
	/// AcEffectTransform is expected to appear along with AcEffectControll. The effect is wired for
	/// a range of 2 to 6 over 1 second starting at once, and only SCALE turns IsRandom on.
	/// </summary>
	private static AcEffectTransform Effect(AcEffectTransform.TRANSFORM_TYPE type, bool loop)
	{
		GameObject obj = Make("Effect");
		AcEffectControll control = obj.AddComponent<AcEffectControll>();
		AcEffectTransform effect = obj.GetComponent<AcEffectTransform>();
		effect.Target = Child("Target", obj);
		effect.Target.AddComponent<UISprite>();
		effect.Target.AddComponent<UILabel>();
		effect.eTransformType = type;
		effect.EffectManager = control;
		effect.MinValue = effect.MinValueMin = 2f;
		effect.MaxValue = effect.MaxValueMin = 6f;
		effect.MinTime = effect.MaxTime = 1f;
		effect.StartTime = 0f;
		effect.IsRandom = type == AcEffectTransform.TRANSFORM_TYPE.SCALE;
		effect.IsLoop = loop;
		obj.SetActive(true);
		return effect;
	}

	[Theory]
	[InlineData(AcEffectTransform.TRANSFORM_TYPE.SCALE, 3f, 3f, 1f)]
	[InlineData(AcEffectTransform.TRANSFORM_TYPE.SCALE_RANDOM, 3f, -1f, 1f)]
	[InlineData(AcEffectTransform.TRANSFORM_TYPE.SCALE_SIDE_X, 3f, 1f, 1f)]
	[InlineData(AcEffectTransform.TRANSFORM_TYPE.POSITION, 3f, 3f, 1f)]
	[InlineData(AcEffectTransform.TRANSFORM_TYPE.SLIDE, 3f, 0f, -1f)]
	[InlineData(AcEffectTransform.TRANSFORM_TYPE.ROTATION, 0f, 0f, 1f)]
	[InlineData(AcEffectTransform.TRANSFORM_TYPE.COLOR, 3f, 0f, 0f)]
	[InlineData(AcEffectTransform.TRANSFORM_TYPE.COLOR_FONT, 3f, 0f, 0f)]
	public void Each_effect_follows_the_ratio(AcEffectTransform.TRANSFORM_TYPE type, float x, float y, float z)
	{
		Transform target = Effect(type, true).Target.transform;
		// One 0.25 s step instead of Frames makes the ratio exactly a quarter, so each written
		// value is 2 + 0.25 × (6 − 2) = 3. The rows list which axes or channels each type writes
		// and what the others hold.
		EngineHost.Step(0.25f);

		Vector3 seen = target.localScale;
		switch (type)
		{
			case AcEffectTransform.TRANSFORM_TYPE.POSITION:
			case AcEffectTransform.TRANSFORM_TYPE.SLIDE:
				seen = target.localPosition;
				break;
			case AcEffectTransform.TRANSFORM_TYPE.ROTATION:
				seen = target.rotation.eulerAngles;
				break;
			case AcEffectTransform.TRANSFORM_TYPE.COLOR:
				seen = new Vector3(target.GetComponent<UISprite>().alpha, 0f, 0f);
				break;
			case AcEffectTransform.TRANSFORM_TYPE.COLOR_FONT:
				seen = new Vector3(target.GetComponent<UILabel>().alpha, 0f, 0f);
				break;
		}
		Assert.Equal(new Vector3(x, y, z), seen);
	}

	[Fact]
	public void A_looping_effect_turns_back_and_one_without_loop_switches_off()
	{
		AcEffectTransform looping = Effect(AcEffectTransform.TRANSFORM_TYPE.SCALE_SIDE_X, true);
		AcEffectTransform once = Effect(AcEffectTransform.TRANSFORM_TYPE.SCALE_SIDE_X, false);
		// The 1.05 s step passes the 1 s end. The looping effect turns back with the 0.05
		// overshoot dropped, so 0.25 s later it stands at 5 = 6 − 0.25 × 4. The one without loop
		// keeps 6.2 = 2 + 1.05 × 4 and disables itself and its manager.
		EngineHost.Step(1.05f);
		EngineHost.Step(0.25f);

		Assert.Equal(5f, looping.Target.transform.localScale.x, 3);
		Assert.Equal(6.2f, once.Target.transform.localScale.x, 3);
		Assert.False(once.enabled);
		Assert.False(once.EffectManager.enabled);
		Assert.True(looping.enabled);
	}

	[Theory]
	[InlineData(AcEffectTransform2.TRANSFORM_TYPE.SCALE)]
	[InlineData(AcEffectTransform2.TRANSFORM_TYPE.COLOR)]
	public void Effect2_holds_the_rise_for_ten_calls_then_falls(AcEffectTransform2.TRANSFORM_TYPE type)
	{
		GameObject obj = Make("Effect2");
		AcEffectControll2 control = obj.AddComponent<AcEffectControll2>();
		AcEffectTransform2 effect = obj.GetComponent<AcEffectTransform2>();
		effect.Target = Child("Target", obj);
		UISprite sprite = effect.Target.AddComponent<UISprite>();
		effect.eTransformType = type;
		effect.EffectManager = control;
		effect.MinValue = 2f;
		effect.MaxValue = 6f;
		effect.MaxTime = 1f;
		effect.IsRandom = false;
		obj.SetActive(true);
		System.Func<float> seen = () => type == AcEffectTransform2.TRANSFORM_TYPE.SCALE ? effect.Target.transform.localScale.x : sprite.alpha;

		// Without randomness the value reaches 6 by 5 frames and reads 6.04 at the sixth. Fifteen
		// frames later it has come down to about 4.
		Frames(5);
		Assert.Equal(6f, seen());
		Frames(1);
		Assert.Equal(6.04f, seen(), 3);
		Frames(15);
		Assert.Equal(4f, seen(), 1);
	}

	[Theory]
	[InlineData(0, 0, false)]
	[InlineData(1, 0, true)]
	[InlineData(1, 1, false)]
	public void The_album_badge_shows_only_while_a_caught_legend_is_unchecked(int count, int check, bool shown)
	{
		// The badge sprite should be enabled only when legend 3 has a catch count and its album
		// check is still 0.
		PlayerPrefs.SetInt(SaveData.toshidenGetCountKey + 3, count);
		PlayerPrefs.SetInt(SaveData.albumCheckKey + 3, check);
		GameObject badge = new GameObject("Badge");
		UISprite sprite = badge.AddComponent<UISprite>();
		badge.AddComponent<AcAlbumIsNew>();
		Frames(1);

		Assert.Equal(shown, sprite.enabled);
	}

	[Fact]
	public void Flicker_sets_a_random_alpha_then_puts_back_0_7()
	{
		UISprite first = new GameObject("A").AddComponent<UISprite>();
		UISprite second = new GameObject("B").AddComponent<UISprite>();
		GameObject obj = Make("Flicker");
		RandomSetAlpha flicker = obj.AddComponent<RandomSetAlpha>();
		// The list holds a null between the two sprites, so the flicker must skip it and give both
		// sprites the same alpha. The loop waits up to 30 frames for the first change away from 1.
		flicker.GameObjectList = new[] { first.gameObject, null, second.gameObject };
		obj.SetActive(true);
		for (int i = 0; i < 30 && first.alpha == 1f; i++)
		{
			Frames(1);
		}
		Assert.NotEqual(1f, first.alpha);
		Assert.Equal(first.alpha, second.alpha);

		// Once the component is disabled, both alphas should read 0.7 within 16 frames.
		flicker.enabled = false;
		Frames(16);
		Assert.Equal(0.7f, first.alpha);
		Assert.Equal(0.7f, second.alpha);
	}

	private class AnimationReceiver : MonoBehaviour
	{
		/// <summary>
		/// -1 marks that no AnimationClipSelect message has arrived.
		/// </summary>
		public float clip = -1f;

		void AnimationClipSelect(float number)
		{
			clip = number;
		}
	}

	[Fact]
	public void The_clip_number_reaches_the_animation_object_when_there_is_one()
	{
		AnimationReceiver receiver = new GameObject("Animation").AddComponent<AnimationReceiver>();
		GameObject obj = new GameObject("Relay");
		SendAnimationClipNum relay = obj.AddComponent<SendAnimationClipNum>();
		relay.AnimationClipNumber = 3;
		// With no AnimationObject set, nothing is delivered. Pointing it at the relay's own
		// object, which has no receiver, must write nothing to the log.
		obj.SendMessage("SendAnimationClipNumTo");
		Assert.Equal(-1f, receiver.clip);

		relay.AnimationObject = receiver.gameObject;
		obj.SendMessage("SendAnimationClipNumTo");
		Assert.Equal(3f, receiver.clip);
		relay.AnimationObject = obj;
		obj.SendMessage("SendAnimationClipNumTo");
		Assert.Empty(EngineHost.log);
	}

	[Fact]
	public void The_log_wrapper_passes_messages_on_only_in_a_debug_build()
	{
		// Each call runs once with debugBuild off and once with it on, and only the second pass is
		// expected in the log. The Log entry ends with a newline, and the other entries do not.
		for (int build = 0; build < 2; build++)
		{
			EngineHost.debugBuild = build == 1;
			Debug.Log("a");
			Debug.LogError("b");
			Debug.LogWarning("c");
			Debug.DrawLine(new Vector3(0f, 0f, 0f), new Vector3(1f, 2f, 3f), new Color(1f, 0f, 0f, 1f));
		}
		Assert.Equal(new[] { "Log: a\n", "Error: b", "Warning: c", "DrawLine: (0.0, 0.0, 0.0) (1.0, 2.0, 3.0)" }, EngineHost.log);
	}
}
