/*
 * Sends the configured clip number, as a float, to AnimationObject's AnimationClipSelect handler
 * by message, without requiring a receiver.
 */
using UnityEngine;

public class SendAnimationClipNum : MonoBehaviour
{
	
	//クリック時アニメーションを起動させるオブジェクト
	public GameObject	AnimationObject;
	
	//オブジェクト側のアニメーションクリップ再生時の配列番号
	public int AnimationClipNumber;
	
	void SendAnimationClipNumTo()
	{
		if(AnimationObject != null)
		{
			AnimationObject.SendMessage("AnimationClipSelect",(float)AnimationClipNumber,SendMessageOptions.DontRequireReceiver);
		}
		
	}
	
}
