using UnityEngine;

/// <summary>
/// This places the legend during a toshiden, and opens legends and their TV news as the cat tiers
/// unlock.
/// </summary>
public class ToshidenAppearCycleControl : MonoBehaviour {

	public Transform toshidenSetObj;

	//解放段階ごとの伝説とTVニュースの開放数
	public static int toshidenOpenNum = 1;
	public static int toshidenOpenTVNum = 1;
	private static int[] toshidenOpenList = new int[]{1,2,2,3,3,4,4};
	private static int[] toshidenOpenTVList = new int[]{1,1,2,2,3,3,4};

	void Start () {
		ToshidenSet();
	}

	public static void ToshidenOpen()
	{
		toshidenOpenNum = toshidenOpenList[MainStatus.hanNekoUnlock];
	}

	public static void ToshidenOpenTV()
	{
		toshidenOpenTVNum = toshidenOpenTVList[MainStatus.hanNekoUnlock];
	}

	//伝説の設置
	public void ToshidenSet()
	{
		foreach (Transform childObj in toshidenSetObj.GetComponentsInChildren<Transform>())
		{
			if (childObj != toshidenSetObj)
			{
				Destroy(childObj.gameObject);
			}
		}

		if (!MainStatus.toshidenFl){return;}

		// The legend stands only on its own map and branch.
		int _toshidenID = MainStatus.toshidenID;
		if (MainStatus.mapID == (int)MainStatus.toshidenPosList[_toshidenID,0] && MainStatus.mapBranchID == (int)MainStatus.toshidenPosList[_toshidenID,1])
		{
			GameObject _toshidenRef = (GameObject)Resources.Load("Prefab/Toshiden");
			GameObject _toshiden = (GameObject)Instantiate(_toshidenRef);
			_toshiden.transform.parent = toshidenSetObj;
			_toshiden.transform.localScale = new Vector3(1f,1f,1f);
			_toshiden.transform.localPosition = new Vector3(MainStatus.toshidenPosList[_toshidenID,2],MainStatus.toshidenPosList[_toshidenID,3],0f);
		}
	}
}
