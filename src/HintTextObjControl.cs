/*
 * Runs one hint text panel through four states. Open fades the sprite and label in, and View waits
 * a minimum time before Close will accept a tap. Close fades them out, and End destroys the parts
 * and then the panel once its audio stops. The text comes from a two-step lookup through
 * MainStatus.
 */
using UnityEngine;

public class HintTextObjControl : MonoBehaviour {
	public int serifID = 0;
	public Transform spriteObj;
	public Transform labelObj;
	public Transform blackObj = null;

	private UISprite sprite;
	private UILabel label;

	/// <summary>
	/// openCloseInterval sets the length of each fade; interval is how long View lasts before a tap
	/// can close the panel.
	/// </summary>
	private float openCloseInterval = 0.25f;
	private float interval = 0.25f;

	private bool closeOK = false;
	private float timer = 0;

	private HintTextState state = HintTextState.Open;
	
	void Start () {
		sprite = spriteObj.GetComponent<UISprite>();
		label = labelObj.GetComponent<UILabel>();
		
		// Both alphas start at 0 so the Open state can fade them in.
		sprite.color = new Color(sprite.color.r,sprite.color.g,sprite.color.b,0f);
		label.color = new Color(label.color.r,label.color.g,label.color.b,0f);

		SetSerifText();
	}
	
	// Update is called once per frame
	void Update () {
		// There is no return after Destroy, so the state switch still runs this frame.
		if (MainStatus.toshidenFl)
		{
			Destroy(gameObject);
		}

		switch (state)
		{
			case HintTextState.Open:
				Color _color0 = sprite.color;
				Color _color1 = label.color;
				// The last step can leave alpha slightly above 1, which is written back unchanged.
				if (_color0.a >= 1f && _color1.a >= 1f)
				{
					sprite.color = _color0;
					label.color = _color1;
					state = HintTextState.View;
				}
				else
				{
					// With openCloseInterval at 0.25, alpha rises by 4 per second and reaches 1 in
					// about a quarter second.
					_color0.a += Time.deltaTime / openCloseInterval;
					_color1.a += Time.deltaTime / openCloseInterval;
					sprite.color = _color0;
					label.color = _color1;
				}
				break;
			case HintTextState.View:
				if (timer >= interval)
				{
					// The timer is held at interval, and closeOK stays true from then on.
					timer = interval;
					closeOK = true;
				}
				else
				{
					timer += Time.deltaTime;
				}
				break;
			case HintTextState.Close:
				Color _color2 = sprite.color;
				Color _color3 = label.color;
				if (_color2.a <= 0f && _color3.a <= 1f)
				{
					sprite.color = _color2;
					label.color = _color3;
					state = HintTextState.End;
				}
				else
				{
					// Fades out at the same rate as the fade in, about a quarter second from full
					// alpha.
					_color2.a -= Time.deltaTime / openCloseInterval;
					_color3.a -= Time.deltaTime / openCloseInterval;
					sprite.color = _color2;
					label.color = _color3;
				}
				break;
			case HintTextState.End:
				// End repeats every frame, and nulling blackObj makes the child destruction happen
				// only once.
				if (blackObj != null)
				{
					Destroy(blackObj.gameObject);
					blackObj = null;
					Destroy(spriteObj.gameObject);
					spriteObj = null;
					Destroy(labelObj.gameObject);
					labelObj = null;
				}

				SoundPlayOnAwake _sp = transform.GetComponentInChildren<SoundPlayOnAwake>();
				// The panel stays until its child sound has finished, so the sound is not cut off.
				if (_sp.myAudio != null && !_sp.myAudio.isPlaying)
				{
					Destroy(gameObject);
				}
				break;
		}
	}

	//セリフをセットする
	private void SetSerifText()
	{
		// serifID selects an entry of hintSerifIDList, and that entry selects the text in
		// hintSerif.
		int _serifID = MainStatus.hintSerifIDList[serifID];
		label.text = MainStatus.hintSerif[_serifID];
	}
	
	//タップしたら閉じる
	//『一定時間過ぎるまでは閉じれない』状態チェック
	public void Close()
	{
		// Taps during the fade in, before the interval passes, or once closing has begun are
		// ignored, so a panel that is closing cannot be restarted.
		if (!closeOK){return;}
		if (state != HintTextState.View){return;}

		state = HintTextState.Close;
	}

	private enum HintTextState
	{
		Open,
		View,
		Close,
		End
	}
}
