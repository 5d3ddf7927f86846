using UnityEngine;

/// <summary>
/// This places the cats for the current map and branch, one in each open slot whose appear flag is
/// still set.
/// </summary>
public class HanNekoAppearControl : MonoBehaviour {

	public Transform hanNekoSetObj;

	void Start () {
		HanNekoSet();
	}

	//猫の設置
	public void HanNekoSet()
	{
		foreach (Transform childObj in hanNekoSetObj.GetComponentsInChildren<Transform>())
		{
			if (childObj != hanNekoSetObj)
			{
				Destroy(childObj.gameObject);
			}
		}

		// No cats come out during a toshiden.
		if (MainStatus.toshidenFl){return;}

		for (int i = 0;i < MainStatus.hanNekoPosOpenNum;i++)
		{
			if (MainStatus.hanNekoAppearFl[MainStatus.mapID-1][MainStatus.mapBranchID][i])
			{
				GameObject _hanNekoRef = (GameObject)Resources.Load("Prefab/HanNeko");
				GameObject _hanNeko = (GameObject)Instantiate(_hanNekoRef);
				_hanNeko.transform.parent = hanNekoSetObj;
				_hanNeko.transform.localScale = new Vector3(1f,1f,1f);
				_hanNeko.transform.localPosition = new Vector3(MainStatus.hanNekoPosList[i,0],MainStatus.hanNekoPosList[i,1],0f);

				HanNekoControl hnc = _hanNeko.GetComponent<HanNekoControl>();
				// Only the kinds unlocked so far come out.
				hnc.nekoID = Random.Range(0,MainStatus.hanNekoUnlock + 1);
				hnc.poseID = (int)MainStatus.hanNekoPosList[i,2];
				hnc.randomPoseID = Random.Range(0,2);
				hnc.direction = Random.Range(0,2);
				hnc.nekoListID = i;
			}
		}
	}
}
