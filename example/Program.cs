using System;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// The start: plays the engine's part for the search screen. Arguments: the map id (1 to 30), then
/// optionally what the screens before leave: "toshiden ID", "fukitu", "production", "caught ID".
/// Commands on standard input: wait SECONDS, tap NAME, pause, resume, show, quit.
/// </summary>
public static class Program
{
	private const float FrameTime = 1f / 30f;

	public static int Main(string[] args)
	{
		int mapId;
		// Exit code 2 means the map id was missing, was not an integer, or was outside 1 to 30;
		// nothing is built in that case.
		if (args.Length < 1 || !int.TryParse(args[0], out mapId) || mapId < 1 || mapId > 30)
		{
			Console.Error.WriteLine("usage: Example MAP_ID(1-30) [toshiden ID] [fukitu] [production] [caught ID]");
			return 2;
		}
		// Reset has to come first because it clears the saved settings, which would wipe the
		// caught key written by the argument loop below.
		EngineHost.Reset(0);
		EngineHost.logWriter = Console.Error;
		MainStatus.mapID = mapId;
		for (int i = 1; i < args.Length; i++)
		{
			// A keyword that needs an ID but is the last argument matches none of the branches and
			// is ignored; ++i consumes the ID so it is not read again as a keyword.
			if (args[i] == "toshiden" && i + 1 < args.Length)
			{
				MainStatus.toshidenFl = true;
				MainStatus.toshidenID = int.Parse(args[++i]);
			}
			else if (args[i] == "fukitu")
			{
				MainStatus.fukituModeFl = true;
			}
			else if (args[i] == "production")
			{
				MainStatus.productionActive = true;
			}
			else if (args[i] == "caught" && i + 1 < args.Length)
			{
				MainStatus.isToshidenEnd = true;
				// The ID is appended to the count key, so "caught 2" sets toshidenGetCount2 to 1.
				PlayerPrefs.SetInt(SaveData.toshidenGetCountKey + args[++i], 1);
			}
		}
		SearchScene.Build();

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Splitting into at most two parts keeps any spaces in the rest, so tap can name an
			// object whose name has spaces; a blank line gives an empty command.
			string[] words = line.Trim().Split(' ', 2);
			switch (words[0])
			{
				case "wait":
					// Example: "wait 0.5" gives 0.5 / (1/30) = 15 frames, and "wait 0" still steps
					// one frame because of Math.Max.
					int frames = (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) / FrameTime);
					for (int i = 0; i < Math.Max(frames, 1); i++)
					{
						EngineHost.Step(FrameTime);
						// Step sets loadedLevelName only at the end of a frame that asked for a
						// level; the program then prints it and exits 0 without sending
						// OnApplicationQuit.
						if (Application.loadedLevelName != "")
						{
							Console.WriteLine("level " + Application.loadedLevelName);
							return 0;
						}
					}
					break;
				case "tap":
					GameObject obj = GameObject.Find(words[1]);
					// Only objects that SearchScene's Button gave a TapTarget respond; an unknown
					// name or an object without one is reported instead.
					TapTarget tapTarget = obj != null ? obj.GetComponent<TapTarget>() : null;
					if (tapTarget == null)
					{
						Console.WriteLine("nothing to tap: " + words[1]);
					}
					else
					{
						tapTarget.Tap();
					}
					break;
				case "pause":
					EngineHost.Pause(true);
					break;
				case "resume":
					EngineHost.Pause(false);
					break;
				case "show":
					Show();
					break;
				case "quit":
					EngineHost.Quit();
					return 0;
				case "":
					break;
				default:
					Console.WriteLine("unknown command: " + line);
					break;
			}
		}
		// End of input ends the run the same way quit does.
		EngineHost.Quit();
		return 0;
	}

	/// <summary>The screen's stand-in: each active object by path, then the game's state.</summary>
	private static void Show()
	{
		foreach (GameObject root in EngineHost.Roots())
		{
			Show(root.transform, "");
		}
		StringBuilder caught = new StringBuilder();
		// Prints the saved count for cat ids 0 through 6, comma-separated, e.g. 1,0,0,0,0,0,0.
		for (int i = 0; i < 7; i++)
		{
			caught.Append(i == 0 ? "" : ",").Append(PlayerPrefs.GetInt(SaveData.hanNekoGetCountKey + i));
		}
		StringBuilder hintStates = new StringBuilder();
		// Prints one digit per hintDispList row, its display state, so four rows read like 1000.
		for (int i = 0; i < MainStatus.hintDispList.GetLength(0); i++)
		{
			hintStates.Append(MainStatus.hintDispList[i, 1]);
		}
		// gauge is the in-memory MainStatus value and saved is the stored one; mapsConfirmed
		// counts MapConfirm entries with IsConfirm set, and notifications counts the local
		// notifications still scheduled.
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
			"status map={0} branch={1} toshiden={2} fukitu={3} production={4} gauge={5:F1} saved={6:F1} caught={7} tier={8}"
			+ " hints={9} hintStates={10} hintConfirm={11} mapsConfirmed={12} notifications={13}",
			MainStatus.mapID, MainStatus.mapBranchID, MainStatus.toshidenFl, MainStatus.fukituModeFl, MainStatus.productionActive,
			MainStatus.fukituGauge, PlayerPrefs.GetFloat(SaveData.fukituGaugeKey), caught, MainStatus.hanNekoUnlock,
			string.Join(",", MainStatus.hitObjList), hintStates, string.Join(",", MainStatus.hintConfirmList),
			MainStatus.mapConfirmList.FindAll(c => c.IsConfirm).Count, NotificationServices.scheduledLocalNotifications.Length));
		Console.WriteLine("----");
	}

	private static void Show(Transform transform, string path)
	{
		GameObject obj = transform.gameObject;
		// An inactive object is skipped together with its whole subtree.
		if (!obj.activeSelf)
		{
			return;
		}
		// Paths join names with "/", e.g. BGCamera/BackImg, and each child gets its parent's path
		// as prefix.
		path += obj.name;
		StringBuilder line = new StringBuilder(path);
		line.Append(" pos=").Append(transform.localPosition).Append(" scale=").Append(transform.localScale);
		UISprite sprite = obj.GetComponent<UISprite>();
		if (sprite != null)
		{
			line.Append(" sprite=").Append(sprite.atlas != null ? sprite.atlas.name + "/" : "").Append(sprite.spriteName);
			line.Append(" alpha=").Append(sprite.alpha.ToString("F2", CultureInfo.InvariantCulture));
		}
		UILabel label = obj.GetComponent<UILabel>();
		if (label != null)
		{
			line.Append(" label=\"").Append(label.text).Append("\" alpha=").Append(label.alpha.ToString("F2", CultureInfo.InvariantCulture));
		}
		AudioSource audio = obj.GetComponent<AudioSource>();
		if (audio != null && audio.clip != null)
		{
			line.Append(" audio=").Append(audio.clip.name).Append(audio.isPlaying ? " playing" : " stopped");
		}
		ColorCorrectionCurves curves = obj.GetComponent<ColorCorrectionCurves>();
		if (curves != null)
		{
			line.Append(" saturation=").Append(curves.saturation.ToString("F1", CultureInfo.InvariantCulture));
		}
		NoiseEffect noise = obj.GetComponent<NoiseEffect>();
		if (noise != null)
		{
			line.Append(noise.enabled ? " noise=on" : " noise=off");
		}
		Console.WriteLine(line);
		foreach (Transform child in EngineHost.Children(transform))
		{
			Show(child, path + "/");
		}
	}
}
