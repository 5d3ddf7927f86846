using UnityEngine;

/// <summary>
/// Loads atlas prefabs from Resources.
/// </summary>
public class AtlasManager
{
	public static UIAtlas GetAtlas(string path)
	{
		GameObject atlasObj = (GameObject)Resources.Load(path);
		return atlasObj.GetComponent<UIAtlas>();
	}
}
