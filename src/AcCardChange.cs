/*
 * Flips a card graphic with a state machine in Update: it shrinks the target's X scale to zero,
 * swaps the sprite on its first child UISprite, then grows it back. A matching press or release
 * picks the next sprite, either by cycling AcCardState's list (IsExtra) or by toggling between two
 * names. This object's collider stays off from the start of the flip until it ends, so presses are
 * ignored mid-flip.
 */
using UnityEngine;

public class AcCardChange : MonoBehaviour {
	
	public enum EMODE_STATE
	{
		WAIT,
		SCALE_DOWN,
		CHANGE_IMAGE,
		SCALE_UP,
		END,
	}
	
	public enum Trigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
	}

	public GameObject target;
	public string SpriteName;
	public string ReturnSpriteName;
	
	public float startTime;
	public float endTime;
	public float magnification;
	
	public bool IsExtra;
	
	private string nextSpriteName;

	public EMODE_STATE eState;
	public Trigger 		trigger;
	void OnPress (bool isPressed)
	{
		if(enabled)
		{
			if((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease))
			{
				if(IsExtra)
				{		
					target.GetComponent<AcCardState>().AddNum();
					nextSpriteName = target.GetComponent<AcCardState>().getSprite();
				
					FadeStart();
					eState = EMODE_STATE.SCALE_DOWN;
				}
				else
				{
					// A card marked rare switches to SpriteName and loses the mark; otherwise it
					// gets ReturnSpriteName and is marked rare again.
					bool IsRare = target.GetComponent<AcCardState>().IsRare;
					if(IsRare)
					{
						target.GetComponent<AcCardState>().IsRare = false;
						nextSpriteName = SpriteName;
					}
					else
					{
						target.GetComponent<AcCardState>().IsRare = true;
						nextSpriteName = ReturnSpriteName;
					}
					FadeStart();
					eState = EMODE_STATE.SCALE_DOWN;
				}
				
			}
		}
	}
	
	void Update()
	{
		float x =0;
		switch(eState)
		{
		case EMODE_STATE.WAIT:
			break;
		case EMODE_STATE.SCALE_DOWN:
			// FadeOut is 1 minus elapsed/endTime. For example, with endTime 0.4 and 0.1 s elapsed,
			// the X scale is 0.75; at 0 or below, the sprite swaps on the next frame.
			x = FadeOut();
			if(x > 0)
				target.transform.localScale 
					= new Vector3(x ,1f ,1f);
			else
				eState = EMODE_STATE.CHANGE_IMAGE;
			break;
		case EMODE_STATE.CHANGE_IMAGE:
			target.GetComponentInChildren<UISprite>().spriteName
				= nextSpriteName;
			eState = EMODE_STATE.SCALE_UP;
			FadeStart();
			break;
		case EMODE_STATE.SCALE_UP:
			x = FadeIn();
			if( x < 1 )
				target.transform.localScale 
					= new Vector3(x ,1f ,1f);
			else
			{
				// x may already exceed 1 on this frame, so scale is snapped to exactly 1 and the
				// collider re-armed.
				collider.enabled = true;
				target.transform.localScale 
					= new Vector3(1f ,1f ,1f);
				
				eState = EMODE_STATE.WAIT;
			}
			break;
		case EMODE_STATE.END:
			break;
		default:
			break;
		}
	}
	
	private float FadeIn()
	{
		return (Time.time - startTime) / endTime;
	}
	
	private float FadeOut()
	{
		return 1.0f - (Time.time - startTime) / endTime;
	}
	private void FadeStart()
	{
		collider.enabled = false;
		startTime = Time.time;
	}

	/// <summary>
	/// Enabling matters because OnPress acts only while the component is enabled and Update runs
	/// only then.
	/// </summary>
	public void Set(float aEndTime ,string aSpriteName ,string aRareSpriteName ,bool aIsExtra)
	{
		IsExtra = aIsExtra;
		SpriteName = aSpriteName;
		ReturnSpriteName = aRareSpriteName;
		endTime = aEndTime;
		enabled = true;
	}
}
