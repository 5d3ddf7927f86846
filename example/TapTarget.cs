using UnityEngine;

/// <summary>
/// The start's stand-in for the message an NGUI button sends when this object is tapped: the method
/// named functionName on target (this object when target is not set).
/// </summary>
public class TapTarget : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	public void Tap()
	{
		(target != null ? target : gameObject).SendMessage(functionName);
	}
}
