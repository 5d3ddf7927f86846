/*
 * Listens to UICamera's OnPress callback and records the time and horizontal screen position of
 * each press and release. When the press or release matches trigger, it sends one message per
 * EActionType entry to this GameObject, named after the enum value. Triggers closer together than
 * WaitTime seconds are dropped.
 */
using UnityEngine;

//クリックした時、
[RequireComponent(typeof(AcEventAction))]
[AddComponentMenu("Event/Button")]
public class AcButton : MonoBehaviour
{
	public enum Trigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
	}
	
	///<summary>ボタンを押した時に、ボタンを押したかどうかを判定し
	///Connectorにメッセージを送る。</summary>
	
	//タイマーの実装テスト
 	private float startTime;
	
	/// <summary>
	/// These four are static, so every AcButton shares one press record and CheckSwipe reads
	/// whichever button was touched last.
	/// </summary>
	private static System.DateTime pressStartTime;		//	マウス（タッチ）した時間
	private static System.DateTime pressEndTime;			//	マウス（タッチ）が離れた時間
	private static float pressStartPos;					//	マウス（タッチ）したスクリーン座標
	private static float pressEndPos;					//	マウス（タッチ）が離れたスクリーン座標
	public EACTION_TYPE[]	EActionType;
	public Trigger	trigger;
	
	//onPressが連続で呼ばれるのを防ぐタイム
	public float WaitTime			= 0.18f;
	
	//スワイプしたかを判定する関数
	public int CheckSwipe()
	{
		System.TimeSpan timeSpan = pressEndTime - pressStartTime;
		if(timeSpan.TotalMilliseconds >= 1000)
		{
			//タッチもしくはクリック時間が1000ミリ秒もしくは1秒以上であればスワイプではないと判定する
			return 0;
		}
		
		// A positive distance means the release was right of the press. For example, a press at
		// x=100 and a release at x=30 within 0.4 s give -70, so the result is 2; under 50 either
		// way gives 0.
		float tmpDis = pressEndPos - pressStartPos;
		
		if(tmpDis >= 50)
		{
			//プレスした位置とリリースした位置の距離が50以上ならスワイプしていると判定する
			return 1;
		}
		else if(tmpDis <= -50)
		{
			return 2;
		}
		else if(tmpDis >-50)
		{
			return 0;
		}
		
		return 0;
	}
	
	//クリックされた状態をUICameraから取得
	void OnPress (bool isPressed)
	{
		Debug.Log("OnPress(" + UICamera.currentTouchID + ") : " + isPressed +"_" + System.DateTime.Now.Millisecond);
		Debug.Log("Screen Position : " + UICamera.currentTouch.pos +"_" + System.DateTime.Now.Millisecond);

		if(isPressed)
		{
			pressStartTime = System.DateTime.Now;
			pressStartPos = UICamera.currentTouch.pos.x;
		}
		else
		{
			pressEndTime = System.DateTime.Now;
			pressEndPos = UICamera.currentTouch.pos.x;
		}
		
		
		if(enabled)
		{
			if((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease))
			{
				//wait
				if(startTime + WaitTime < Time.time)
				{
					startTime = Time.time;
				}
				else
				{
					return;
				}
				
				for( int count = 0 ;count < EActionType.Length ; count ++ )
				{
					//Connectorにメッセージを送る。中身はAcEventAction.csのMethodの列挙体参照
					//AcEvendAction.csに列挙体のと同じ名前の関数が存在する場合は実行する。
					SendMessage(EActionType[count].ToString());
				}
			}
		}
	}
}
