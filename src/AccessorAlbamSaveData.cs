using UnityEngine;

/// <summary>
/// Reads the album's state from the save.
/// </summary>
public class AccessorAlbamSaveData
{
	/// <summary>
	/// True while a caught legend has not been looked at in the album; the album screen sets its
	/// albumCheckKey.
	/// </summary>
	public static bool IsNew()
	{
		for (int i = 0; i < 30; i++)
		{
			if (PlayerPrefs.GetInt(SaveData.toshidenGetCountKey + i) > 0 && PlayerPrefs.GetInt(SaveData.albumCheckKey + i) == 0)
			{
				return true;
			}
		}
		return false;
	}
}
