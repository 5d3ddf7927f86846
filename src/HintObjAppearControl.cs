/*
 * Clears the hint objects under hintObjSetObj and respawns one for each entry of
 * MainStatus.hitObjList that belongs to the current map and branch. When a spawned hint is tapped,
 * OpenMessage records it and spawns a text panel.
 */
using UnityEngine;

public class HintObjAppearControl : MonoBehaviour {

	public Transform hintObjSetObj;
	public Transform hintTextObjSetObj;

	void Start () {
		HintObjSet();
	}
	
	// Update is called once per frame
	void Update () {
	}

	//オブジェクト設置
	public void HintObjSet()
	{
		// GetComponentsInChildren also returns the parent itself, which is why the name check
		// keeps the root. Destroy takes effect at the end of the frame.
		Transform[] _childList = hintObjSetObj.GetComponentsInChildren<Transform>();
		foreach (Transform childObj in _childList)
		{
			if (childObj.name != hintObjSetObj.name)
			{
				Destroy(childObj.gameObject);
			}
		}

		// In toshiden mode the old hints are still cleared, but no new ones are made.
		if (MainStatus.toshidenFl){return;}

		for (int i = 0;i < MainStatus.hitObjList.Count;i++)
		{
			// Each row of hintObjPosList holds the map id in column 0 and the branch id in column
			// 1.
			int _hintMapId = MainStatus.hintObjPosList[MainStatus.hitObjList[i],0];
			int _mapBranchId = MainStatus.hintObjPosList[MainStatus.hitObjList[i],1];
			if (MainStatus.mapID == _hintMapId && MainStatus.mapBranchID == _mapBranchId)
			{
				GameObject _hintObjRef = (GameObject)Resources.Load("Prefab/HintObj");
				GameObject _hintObj = (GameObject)Instantiate(_hintObjRef);
				_hintObj.transform.parent = hintObjSetObj;
				_hintObj.transform.localScale = new Vector3(1f,1f,1f);
				_hintObj.transform.localPosition = new Vector3(0f,0f,0f);

				HitObjControl hoc = _hintObj.GetComponent<HitObjControl>();
				hoc.hitObjID = MainStatus.hitObjList[i];
				// serifID is the position in hitObjList, not the object id; OpenMessage uses it as
				// an index into hintSerifIDList.
				hoc.serifID = i;
			}
		}
	}

	//ヒントセリフのオブジェクトを開く
	public void OpenMessage(int getSerifID)
	{
		//開いてOKになったデータを保存
		MainStatus.hintConfirmList.Add((int)MainStatus.toshidenPosList[MainStatus.hintSerifIDList[getSerifID],0]);

		//オブジェクトを生成
		GameObject _hintTextObjRef = (GameObject)Resources.Load("Prefab/HintTextObj");
		GameObject _hintTextObj = (GameObject)Instantiate(_hintTextObjRef);
		_hintTextObj.transform.parent = hintTextObjSetObj;
		_hintTextObj.transform.localPosition = new Vector3(0f,0f,0f);
		_hintTextObj.transform.localScale = new Vector3(1f,1f,1f);
		// serifID is set right after Instantiate, before the panel's Start runs, so SetSerifText
		// reads the right entry.
		HintTextObjControl htoc = _hintTextObj.GetComponent<HintTextObjControl>();
		htoc.serifID = getSerifID;
	}
}
