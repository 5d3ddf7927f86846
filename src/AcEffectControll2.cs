/*
 * Fade timer whose rising phase ignores time: FadeIn reports exactly 1 for its first ten calls and
 * 1.01 after that. The ratio therefore holds at full, and the phase ends on the call that gets
 * 1.01. The falling phase runs from 1 down to 0 over endTime. When it ends, the timer returns to
 * the held-full phase with the call counter cleared, or disables AcEffectTransform2 and itself if
 * not looping.
 */
using UnityEngine;

[UnityEngine.RequireComponent(typeof(AcEffectTransform2))]
public class AcEffectControll2 : MonoBehaviour {

	public enum DURATION_TYPE
	{
		INCREASE,		//増加
		DECREASE,		//減少 
	}
	
	///<summary>開始時間</summary>
	private	float		startTime;
	///<summary>終了するまでの時間</summary>
	private	float		endTime = 1f;
	///<summary>アニメーションが戻るかどうか</summary>
	private	bool		isLoop = true;
	///<summary>大元のスクリプトを持つオブジェクト</summary>
	private GameObject		scriptCallTarget;
	///<summary>スケールが0から1になる間が増加、1～0が減少</summary>
	private DURATION_TYPE	eDurationType;
	
	///<summary>増加中にFadeInが呼ばれた回数</summary>
	private int increaseCount = 0;
	
	// Use this for initialization
	void Start () {
		scriptCallTarget = gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		
		//フェードイン
		if( eDurationType == DURATION_TYPE.INCREASE)
		{
			if( FadeIn() > 1 )
			{
				EndCall();
			}
		}
		//フェードアウト
		else
		{
			if( FadeOut() < 0 )
			{
				EndCall();
			}
		}
	}
	
	///<summary>フェード演出を始める</summary>
	public void FadeStart(DURATION_TYPE aType ,float aStartTime ,float aEndTime)
	{
		// An INCREASE start gains nothing visible from aStartTime, since FadeIn never reads
		// startTime; the clock matters only once EndCall begins the DECREASE phase.
		startTime = Time.time + aStartTime;
		endTime = aEndTime;
		eDurationType = aType;
	}
	
	///<summary>フェード演出を始める</summary>
	public void FadeStart(DURATION_TYPE aType ,float aStartTime ,float aEndTime ,bool aIsLoop)
	{
		isLoop = aIsLoop;
		FadeStart(aType ,aStartTime ,aEndTime);
	}
	
	///<summary>割合を取得する</summary>
	public float getDuration()
	{
		if( eDurationType == DURATION_TYPE.INCREASE)
		{
			return FadeIn();
		}
		else
		{
			return FadeOut();
		}
	}
	
	///<summary>演出が終わった時の処理を書く</summary>
	private void EndCall()
	{
		if( isLoop )
		{
			startTime = Time.time;
			if(eDurationType == DURATION_TYPE.INCREASE)
				eDurationType = DURATION_TYPE.DECREASE;
			else if(eDurationType == DURATION_TYPE.DECREASE)
			{
				eDurationType = DURATION_TYPE.INCREASE;
				increaseCount = 0;
			}
		}
		else
		{
			scriptCallTarget.GetComponent<AcEffectTransform2>().enabled = false;
			enabled = false;
		}
	}
	
	///<summary>増加から減少への割合。
	///Max値は1になり、それ以上は1からの増加分</summary>
	private float FadeIn()
	{
		// Update and getDuration both call FadeIn, so when AcEffectTransform2 also reads the ratio
		// each frame, two calls per frame spend the ten-call hold in about five frames.
		if(increaseCount < 10)
		{
			increaseCount ++;
			return 1f;
		}
		
		increaseCount ++; 
		
		return 1.01f;
	}
	
	///<summary>減少分の割合を計算</summary>
	private float FadeOut()
	{
		return 1.0f - (Time.time - startTime) / endTime;
	}
}
