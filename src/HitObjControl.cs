/*
 * Sets up one tappable hint object from MainStatus tables indexed by hitObjID. Start picks an
 * atlas from the branch and map range, then applies the sprite name, the sprite size and the touch
 * area. A tap sends serifID to the "Production" object through SendMessage and records the object
 * in hintDispList.
 */
using UnityEngine;

public class HitObjControl : MonoBehaviour {

	private UIAtlas atlas = null;
	public int hitObjID = 0;
	public int serifID = 0;

	public Transform spriteObj;
	public Transform touchCheckObj;

	private GameObject productionObj;

	void Start () {
		LoadAtlas();
		SetSprite();
		SetTouchArea();

		// The object is looked up once by name, and OpenMessage relies on it.
		productionObj = GameObject.Find("Production");
	}
	
	// Update is called once per frame
	void Update () {
		if (MainStatus.toshidenFl)
		{
			Destroy(gameObject);
		}
	}

	private void LoadAtlas()
	{
		string _dir = "Atlas/HintObj/";

		// Branch 0 picks an atlas by groups of five maps from 1 to 30 (mapID 7 gives
		// "hint_obj_a_2"), and a mapID outside that range leaves atlas null. Branches 1 and 2 each
		// use one atlas.
		switch (MainStatus.mapBranchID)
		{
			case 0:
				if (MainStatus.mapID >= 1 && MainStatus.mapID <= 5)
				{
					atlas = AtlasManager.GetAtlas(_dir + "hint_obj_a_1_Atlas");
				}
				else if (MainStatus.mapID >= 6 && MainStatus.mapID <= 10)
				{
					atlas = AtlasManager.GetAtlas(_dir + "hint_obj_a_2_Atlas");
				}
				else if (MainStatus.mapID >= 11 && MainStatus.mapID <= 15)
				{
					atlas = AtlasManager.GetAtlas(_dir + "hint_obj_a_3_Atlas");
				}
				else if (MainStatus.mapID >= 16 && MainStatus.mapID <= 20)
				{
					atlas = AtlasManager.GetAtlas(_dir + "hint_obj_a_4_Atlas");
				}
				else if (MainStatus.mapID >= 21 && MainStatus.mapID <= 25)
				{
					atlas = AtlasManager.GetAtlas(_dir + "hint_obj_a_5_Atlas");
				}
				else if (MainStatus.mapID >= 26 && MainStatus.mapID <= 30)
				{
					atlas = AtlasManager.GetAtlas(_dir + "hint_obj_a_6_Atlas");
				}
				break;
			case 1:
				atlas = AtlasManager.GetAtlas(_dir + "hint_obj_b_Atlas");
				break;
			case 2:
				atlas = AtlasManager.GetAtlas(_dir + "hint_obj_c_Atlas");
				break;
		}
	}

	private void SetSprite()
	{
		UISprite sp = spriteObj.GetComponent<UISprite>();
		sp.atlas = atlas;
		sp.spriteName = MainStatus.hintObjName[hitObjID];
		float _x = MainStatus.hintObjSpriteSize[hitObjID,0];
		float _y = MainStatus.hintObjSpriteSize[hitObjID,1];
		spriteObj.localScale = new Vector3(_x,_y,1f);
	}

	private void SetTouchArea()
	{
		// Each row holds x, y, width and height; the touch object's z is kept.
		float _posX = MainStatus.hintObjTouchArea[hitObjID,0];
		float _posY = MainStatus.hintObjTouchArea[hitObjID,1];
		float _scaleX = MainStatus.hintObjTouchArea[hitObjID,2];
		float _scaleY = MainStatus.hintObjTouchArea[hitObjID,3];
		touchCheckObj.localPosition = new Vector3(_posX,_posY,touchCheckObj.localPosition.z);
		touchCheckObj.localScale = new Vector3(_scaleX,_scaleY,1f);
	}

	//タップしたらメッセージを開く
	public void OpenMessage()
	{
		// Calls OpenMessage on every component of that object that has it, passing the index used
		// for hintSerifIDList.
		productionObj.SendMessage("OpenMessage",serifID);
		// Column 1 of this object's row in hintDispList is set to 2.
		MainStatus.hintDispList[hitObjID,1] = 2;
	}
}
