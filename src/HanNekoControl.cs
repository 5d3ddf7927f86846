/*
 * Shows one tappable cat on the search screen, built from a cat index and a pose index. It pulses
 * its scale every frame until it is tapped or MainStatus.toshidenFl turns on. A tap through
 * BreakActin swaps in the break sprite, clears the cat's appear flag, raises the fukitu gauge,
 * adds to the saved per-cat catch count and reruns CheckUnlock. One second later the object
 * destroys itself. CheckUnlock turns the saved counts into MainStatus.hanNekoUnlock and then calls
 * the other unlock routines.
 */
using UnityEngine;

public class HanNekoControl : MonoBehaviour {
    public AudioClip[] pakaSound;

	public int nekoID = 0;
	public int poseID = 0;
	public int randomPoseID = 0;
	public int direction = 0;
	public int nekoListID = 0;

	public Transform hanNekoSprite;

	/// <summary>
	/// Indexed by poseID, so each row matches walk, sleep and stand in poseNameList; a poseID above
	/// 2 throws.
	/// </summary>
	private float[] sizeNormalX = new float[]{95f,133f,109f};
	private float[] sizeNormalY = new float[]{122f,52f,122f};
	private float[] sizeBreakX = new float[]{153f,153f,138f};
	private float[] sizeBreakY = new float[]{122f,52f,122f};
	private string[] nekoNameList = new string[]{"blk","white","chatora","sabatora","chi","mike","tuxedo"};
	private string[] poseNameList = new string[]{"walk","sleep","stand"};
	/// <summary>
	/// SetNekoSprite overwrites this with the "_1" variant of the current cat and pose, and
	/// BreakActin shows it.
	/// </summary>
	private string breakSpriteName = "search_mrk_neko_walk_blk_1";

	private bool animChange = false;

	private float defScaleX = 1f;
	private float defScaleY = 1f;

	private float activeScaleSpeed = 0.05f;
	private float activeScaleX = 1f;
	private float activeScaleY = 1f;
	private float activeScaleMax = 1.02f;
	private float activeScaleMin = 0.98f;

	private bool deathFl = false;
	private float deathCount = 0f;
	private float deathTime = 1f;

	void Start () {
		// direction multiplies a half turn about Y: 0 keeps the default facing and 1 mirrors the
		// cat.
		transform.localEulerAngles = new Vector3(0, 180f * direction, 0);

		UIButtonSound uib = hanNekoSprite.GetComponent<UIButtonSound>();
		// The integer form of Random.Range excludes its upper bound, so any clip index can be
		// picked; an empty array would throw.
		uib.audioClip = pakaSound[Random.Range(0, pakaSound.Length)];
		
		// The scene scale is captured once, and ScaleAnim multiplies the pulse on top of it.
		defScaleX = transform.localScale.x;
		defScaleY = transform.localScale.y;
		activeScaleX = Random.Range(activeScaleMin, activeScaleMax);
		// Y mirrors X about 1, so X = 1.01 gives Y = 0.99 and the cat stretches on one axis while
		// it squashes on the other.
		activeScaleY = 1f + (1f - activeScaleX);

		// Random.Range(0, 2) returns 0 or 1, so each cat starts out either shrinking or growing.
		int _flag = Random.Range(0, 2);
		if (_flag == 0)
		{
			animChange = false;
		}
		else
		{
			animChange = true;
		}

		//スプライトセット
		SetNekoSprite();
	}

	void Update () {
		// Once tapped, the pulse stops and the object counts up to deathTime (1 second) before it
		// is destroyed.
		if (deathFl)
		{
			if (deathCount >= deathTime)
			{
				Destroy(gameObject);
			}
			else
			{
				deathCount += Time.deltaTime;
			}
		}
		else
		{
			ScaleAnim();
		}
		
		// This check runs whether or not the cat was tapped, so toshiden mode removes it at once.
		if (MainStatus.toshidenFl)
		{
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Moves X at 0.05 per second between 0.98 and 1.02 and moves Y the opposite way, so one sweep
	/// of 0.04 takes about 0.8 seconds. A bound can be passed by one frame's step before the
	/// direction flips.
	/// </summary>
	private void ScaleAnim()
	{
		if (animChange)
		{
			if (activeScaleX >= activeScaleMax)
			{
				animChange = false;
			}
			else
			{
				activeScaleX += activeScaleSpeed * Time.deltaTime;
				activeScaleY -= activeScaleSpeed * Time.deltaTime;
			}
		}
		else
		{
			if (activeScaleX <= activeScaleMin)
			{
				animChange = true;
			}
			else
			{
				activeScaleX -= activeScaleSpeed * Time.deltaTime;
				activeScaleY += activeScaleSpeed * Time.deltaTime;
			}
		}
		
		transform.localScale = new Vector3(defScaleX * activeScaleX, defScaleY * activeScaleY, 1);
	}

	void SetNekoSprite()
	{
		string _nekoName = nekoNameList[nekoID];
		string _poseName = poseNameList[poseID];
		UISprite sp = hanNekoSprite.GetComponent<UISprite>();
		// For example, nekoID 0 with poseID 0 gives "search_mrk_neko_walk_blk_0", and the break
		// name ends in "_1".
		sp.spriteName = "search_mrk_neko_" + _poseName + "_" + _nekoName + "_0";
		breakSpriteName = "search_mrk_neko_" + _poseName + "_" + _nekoName + "_1";

		hanNekoSprite.localScale = new Vector3(sizeNormalX[poseID],sizeNormalY[poseID],1f);

		// Only the sleep pose with randomPoseID 0 is moved down to Y = -37.
		if (randomPoseID == 0 && poseID == 1)
		{
			hanNekoSprite.localPosition = new Vector3(hanNekoSprite.localPosition.x,-37f,1f);
		}

	}
	
	public void BreakActin()
	{
		// A tap on a cat that is already dying only disables its button sound, so the counting
		// below happens once per cat.
		if (deathFl)
		{
			UIButtonSound uib = hanNekoSprite.GetComponent<UIButtonSound>();
			uib.enabled = false;
		}
		if (deathFl){return;}
		hanNekoSprite.localScale = new Vector3(sizeBreakX[poseID],sizeBreakY[poseID],1f);
		UISprite sp = hanNekoSprite.GetComponent<UISprite>();
		sp.spriteName = breakSpriteName;

		//猫IDの解放要素
		MainStatus.hanNekoAppearFl[MainStatus.mapID-1][MainStatus.mapBranchID][nekoListID] = false;

		//フキツモード確認
		if (MainStatus.fukituModeFl)
		{
			// In fukitu mode the gain is 40% of one second's worth of gauge: with a max of 100
			// over 50 seconds, _upValue is 2 and the gauge rises by 0.8. Here the value is neither
			// clamped nor saved.
			float _upValue = MainStatus.fukituGaugeMax / MainStatus.fukituModeTime;
			MainStatus.fukituGauge += _upValue * 0.4f;
			MainStatus.toshidenLotteryBoost += 1;
		}
		else
		{
			// Outside the mode the gauge is clamped at its max; when it fills, the saved value is
			// 0 rather than the max.
			if (MainStatus.fukituGauge + MainStatus.fukituGaugeUp >= MainStatus.fukituGaugeMax)
			{
				MainStatus.fukituGauge = MainStatus.fukituGaugeMax;
				PlayerPrefs.SetFloat(SaveData.fukituGaugeKey,0);
			}
			else
			{
				MainStatus.fukituGauge += MainStatus.fukituGaugeUp;
				PlayerPrefs.SetFloat(SaveData.fukituGaugeKey,MainStatus.fukituGauge);
			}
		}

		//猫ゲット数を記録
		int _nekoCount = PlayerPrefs.GetInt(SaveData.hanNekoGetCountKey + nekoID);
		_nekoCount += 1;
		PlayerPrefs.SetInt(SaveData.hanNekoGetCountKey + nekoID, _nekoCount);
		
		//一定量獲得すると解放される猫の制御
		CheckUnlock();

		// Setting deathFl last makes Update start the countdown on the next frame.
		deathFl = true;
	}

	/// <summary>
	/// Reads saved counts for cats 0 to 5 only. The highest index whose count meets its threshold
	/// wins: if cat 5 falls short and cat 3 meets its threshold, the level is 4. If none qualifies,
	/// hanNekoUnlock keeps its old value.
	/// </summary>
	public static void CheckUnlock()
	{
		int _nekoCount00 = PlayerPrefs.GetInt(SaveData.hanNekoGetCountKey + 0);
		int _nekoCount01 = PlayerPrefs.GetInt(SaveData.hanNekoGetCountKey + 1);
		int _nekoCount02 = PlayerPrefs.GetInt(SaveData.hanNekoGetCountKey + 2);
		int _nekoCount03 = PlayerPrefs.GetInt(SaveData.hanNekoGetCountKey + 3);
		int _nekoCount04 = PlayerPrefs.GetInt(SaveData.hanNekoGetCountKey + 4);
		int _nekoCount05 = PlayerPrefs.GetInt(SaveData.hanNekoGetCountKey + 5);

		//テスト用
		switch (MainStatus.forcingUnlock)
		{
			case 1:
				_nekoCount00 = MainStatus.hanNekoUnlockCondition[0];
				break;
			case 2:
				_nekoCount01 = MainStatus.hanNekoUnlockCondition[1];
				break;
			case 3:
				_nekoCount02 = MainStatus.hanNekoUnlockCondition[2];
				break;
			case 4:
				_nekoCount03 = MainStatus.hanNekoUnlockCondition[3];
				break;
			case 5:
				_nekoCount04 = MainStatus.hanNekoUnlockCondition[4];
				break;
			case 6:
				_nekoCount05 = MainStatus.hanNekoUnlockCondition[5];
				break;
		}

		//猫着解放
		if (_nekoCount05 >= MainStatus.hanNekoUnlockCondition[5])
		{
			MainStatus.hanNekoUnlock = 6;
		}
		else if (_nekoCount04 >= MainStatus.hanNekoUnlockCondition[4])
		{
			MainStatus.hanNekoUnlock = 5;
		}
		else if (_nekoCount03 >= MainStatus.hanNekoUnlockCondition[3])
		{
			MainStatus.hanNekoUnlock = 4;
		}
		else if (_nekoCount02 >= MainStatus.hanNekoUnlockCondition[2])
		{
			MainStatus.hanNekoUnlock = 3;
		}
		else if (_nekoCount01 >= MainStatus.hanNekoUnlockCondition[1])
		{
			MainStatus.hanNekoUnlock = 2;
		}
		else if (_nekoCount00 >= MainStatus.hanNekoUnlockCondition[0])
		{
			MainStatus.hanNekoUnlock = 1;
		}

		// The routines below run on every call, whether or not the level changed.
		ToshidenAppearCycleControl.ToshidenOpen();
		ToshidenAppearCycleControl.ToshidenOpenTV();
		MainStatus.MapUnlock();
		MainStatus.HanNekoPosListUnlock();
		MainStatus.ToshidenPosListUnlock();
		MainStatus.HintUnlock();
	}
}
