/*
 * Builds the search screen into an empty EngineHost. It first registers the prefabs, atlases and
 * silent clips that the screen's scripts load from Resources or hold. It then builds the cameras,
 * their children and the Production object, whose controllers get their references set by hand.
 * Top-level objects are created inactive, so no Awake runs while components and fields are still
 * being attached. Buttons get a Collider and a TapTarget, which Program's tap command drives.
 */
using UnityEngine;

/// <summary>
/// The search screen as its level holds it, and the prefabs, blank atlases and silent sounds that
/// its scripts load or hold. Everything is built inactive, then switched on, as the engine loads a
/// level.
/// </summary>
public static class SearchScene
{
	/// <summary>Builds the scene into the empty engine and returns the Production object.</summary>
	public static GameObject Build()
	{
		RegisterAssets();

		GameObject soundManager = Make("SoundManager", null);
		soundManager.AddComponent<SoundManager>();

		GameObject bgCamera = Make("BGCamera", null);
		bgCamera.AddComponent<ColorCorrectionCurves>();
		GameObject backImg = Make("BackImg", bgCamera.transform);
		backImg.AddComponent<UISprite>();
		GameObject branchArea1 = Make("BranchArea1", bgCamera.transform);
		GameObject branchArea2 = Make("BranchArea2", bgCamera.transform);
		GameObject hanNekoSet = Make("HanNekoSet", bgCamera.transform);
		GameObject toshidenSet = Make("ToshidenSet", bgCamera.transform);
		GameObject hintObjSet = Make("HintObjSet", bgCamera.transform);
		GameObject fukituEffect = Make("FukituEffect", bgCamera.transform);
		fukituEffect.AddComponent<UISprite>().spriteName = "search_eff_fukitu";

		GameObject headerCamera = Make("HeaderCamera", null);
		headerCamera.AddComponent<ColorCorrectionCurves>();
		GameObject backButton = Make("BackButton", headerCamera.transform);
		backButton.AddComponent<UISprite>();
		GameObject hintTextObjSet = Make("HintTextObjSet", headerCamera.transform);
		Make("TutorialPanel", headerCamera.transform);

		// The noise effect starts disabled, so show prints noise=off until something enables it.
		Make("NoiseCamera", null).AddComponent<NoiseEffect>().enabled = false;

		GameObject production = Make("Production", null);
		// All of the adventure's references are assigned before the roots are switched on, so they
		// are already set when its Awake runs on activation and when Start runs on the first Step.
		MainProductionAdventure adventure = production.AddComponent<MainProductionAdventure>();
		adventure.bgmNormal = Sound("bgm_normal", 60f);
		adventure.bgmFukitu = Sound("bgm_fukitu", 60f);
		adventure.bgmToshiden = Sound("bgm_toshiden", 60f);
		// The help and album panels are registered as prefabs and also handed to the adventure
		// directly.
		adventure.hanNekoHelpPrefab = Panel("HanNekoHelp", "tutorial_img_search");
		adventure.hanNekoAlbumPrefab = Panel("HanNekoAlbum", "tutorial_img_album");
		adventure.backImgObj = backImg.transform;
		adventure.backButtonObj = backButton.transform;
		adventure.branchArea1 = branchArea1.transform;
		adventure.branchArea2 = branchArea2.transform;
		adventure.fukituEffectObj = fukituEffect.transform;
		adventure.bgCameraObj = bgCamera.transform;
		adventure.headerCameraObj = headerCamera.transform;
		HintObjAppearControl hintControl = production.AddComponent<HintObjAppearControl>();
		hintControl.hintObjSetObj = hintObjSet.transform;
		hintControl.hintTextObjSetObj = hintTextObjSet.transform;
		production.AddComponent<HanNekoAppearControl>().hanNekoSetObj = hanNekoSet.transform;
		production.AddComponent<ToshidenAppearCycleControl>().toshidenSetObj = toshidenSet.transform;

		// The two branch areas and the back button send BranchAreaB, BranchAreaC and BackMapScene
		// to the Production object.
		Button(branchArea1, production, "BranchAreaB");
		Button(branchArea2, production, "BranchAreaC");
		Button(backButton, production, "BackMapScene");

		// Roots holds only scene objects at this point, because Register took each prefab's root
		// out of the list; switching a root on wakes it and its active children.
		foreach (GameObject root in EngineHost.Roots())
		{
			root.SetActive(true);
		}
		return production;
	}

	private static void RegisterAssets()
	{
		string[] atlasSets = new string[]{"search_bgv_", "search_bgv_b_", "search_bgv_c_"};
		// Three background sets plus one hint atlas for each number 1 to 6 give 24 atlases, and
		// the two after the loop make 26; e.g. i = 3 registers
		// Atlas/SearchBG/search_bgv_b_3_Atlas.
		for (int i = 1; i <= 6; i++)
		{
			foreach (string atlasSet in atlasSets)
			{
				Atlas("Atlas/SearchBG/" + atlasSet + i + "_Atlas");
			}
			Atlas("Atlas/HintObj/hint_obj_a_" + i + "_Atlas");
		}
		Atlas("Atlas/HintObj/hint_obj_b_Atlas");
		Atlas("Atlas/HintObj/hint_obj_c_Atlas");

		GameObject hanNeko = Make("HanNeko", null);
		GameObject hanNekoSprite = Make("Sprite", hanNeko.transform);
		hanNekoSprite.AddComponent<UISprite>();
		hanNekoSprite.AddComponent<UIButtonSound>();
		HanNekoControl hanNekoControl = hanNeko.AddComponent<HanNekoControl>();
		hanNekoControl.pakaSound = new AudioClip[]{Sound("se_paka", 0.5f)};
		hanNekoControl.hanNekoSprite = hanNekoSprite.transform;
		// The tap goes to the prefab root itself; Instantiate's copy remaps references into the
		// original, so each cloned cat's TapTarget points at that clone.
		Button(hanNeko, hanNeko, "BreakActin");
		EngineHost.Register("Prefab/HanNeko", hanNeko);

		GameObject hintObj = Make("HintObj", null);
		HitObjControl hitObjControl = hintObj.AddComponent<HitObjControl>();
		GameObject hintSprite = Make("Sprite", hintObj.transform);
		hintSprite.AddComponent<UISprite>();
		hitObjControl.spriteObj = hintSprite.transform;
		hitObjControl.touchCheckObj = Make("TouchArea", hintObj.transform).transform;
		// The touch area forwards OpenMessage to the hint root, not to itself.
		Button(hitObjControl.touchCheckObj.gameObject, hintObj, "OpenMessage");
		EngineHost.Register("Prefab/HintObj", hintObj);

		GameObject hintTextObj = Make("HintTextObj", null);
		HintTextObjControl hintTextControl = hintTextObj.AddComponent<HintTextObjControl>();
		hintTextControl.blackObj = Make("Black", hintTextObj.transform).transform;
		hintTextControl.blackObj.gameObject.AddComponent<UISprite>().spriteName = "common_bgv_black";
		hintTextControl.spriteObj = Make("Sprite", hintTextObj.transform).transform;
		hintTextControl.spriteObj.gameObject.AddComponent<UISprite>().spriteName = "search_bgv_hint";
		hintTextControl.labelObj = Make("Label", hintTextObj.transform).transform;
		hintTextControl.labelObj.gameObject.AddComponent<UILabel>();
		GameObject hintSound = Make("Sound", hintTextObj.transform);
		hintSound.AddComponent<AudioSource>().clip = Sound("se_hint", 0.5f);
		// SoundPlayOnAwake plays se_hint as soon as a copy of the hint text wakes.
		hintSound.AddComponent<SoundPlayOnAwake>();
		Button(hintTextObj, hintTextObj, "Close");
		EngineHost.Register("Prefab/HintTextObj", hintTextObj);

		GameObject toshiden = Make("Toshiden", null);
		toshiden.AddComponent<UISprite>().spriteName = "search_chr_toshiden";
		EngineHost.Register("Prefab/Toshiden", toshiden);
	}

	/// <summary>A new object, inactive if it stands at the top.</summary>
	private static GameObject Make(string name, Transform parent)
	{
		GameObject obj = new GameObject(name);
		if (parent == null)
		{
			// Only top-level objects start inactive; children keep their own active flag, so they
			// wake with their root once it is switched on.
			obj.SetActive(false);
		}
		else
		{
			obj.transform.parent = parent;
		}
		return obj;
	}

	private static void Button(GameObject obj, GameObject target, string functionName)
	{
		// The TapTarget sends functionName to target when Program's tap command names obj.
		obj.AddComponent<Collider>();
		TapTarget tapTarget = obj.AddComponent<TapTarget>();
		tapTarget.target = target;
		tapTarget.functionName = functionName;
	}

	/// <summary>A blank atlas prefab, registered under its path.</summary>
	private static void Atlas(string path)
	{
		// The object is named after the last path segment, e.g. Atlas/HintObj/hint_obj_b_Atlas
		// becomes hint_obj_b_Atlas.
		GameObject atlas = Make(path.Substring(path.LastIndexOf('/') + 1), null);
		atlas.AddComponent<UIAtlas>();
		EngineHost.Register(path, atlas);
	}

	private static GameObject Panel(string name, string spriteName)
	{
		GameObject panel = Make(name, null);
		panel.AddComponent<UISprite>().spriteName = spriteName;
		EngineHost.Register("Prefab/" + name, panel);
		return panel;
	}

	/// <summary>A silent clip of that length.</summary>
	private static AudioClip Sound(string name, float seconds)
	{
		// The sample count is seconds × 44100 at 44100 Hz mono, so 60 seconds is 2,646,000 samples
		// and 0.5 seconds is 22,050; any fraction is truncated.
		return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
	}
}
