using UnityEngine;

/// <summary>
/// The actions AcButton sends by name (see EACTION_TYPE). An action without a method here is not
/// received.
/// </summary>
public class AcEventAction : MonoBehaviour
{
	public ESCENE_TYPE ESCENE_TYPE;

	//シーン遷移
	void Transition()
	{
		Application.LoadLevel(ESCENE_TYPE.ToString());
	}

	//自身を非アクティブ化する
	void HideMySelf()
	{
		gameObject.SetActive(false);
	}
}
