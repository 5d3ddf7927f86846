/*
 * Keeps one gauge value on a 0–100 scale, reached through a static instance registered in Start,
 * and eases each change so readers get a smooth 0–1 fraction. In ADD_MODE, only GET_EVENT adds
 * anything (10 per call), easing over 1 s. GetState advances a cycle as it is polled: full moves
 * to MAX_MODE, the next poll starts a 100 s drain in DEL_MODE, near empty gives MIN_MODE, and the
 * following poll returns to ADD_MODE.
 */
using UnityEngine;

public class AcGageControll : MonoBehaviour
{
#region CONST
	///<summary>最大値定義</summary>
	private const float		MAX_PARAM = 100f;
	///<summary>補正</summary>
	private const float		ADJUSTMENT = 1f;
	///<summary>フェード演出の時間</summary>
	private const float		addfadeTime = 1f;
	///<summary>ゴシップを拾った時の増減値</summary>
	private const float		ADD_PARAM_GET_GOSSIP = 0;
	///<summary>マップの場所を選んだ時の増減値</summary>
	private const float		ADD_PARAM_MAP_SELECT = 0;
	///<summary>場所を移動した時の増減値</summary>
	private const float		ADD_PARAM_MOVE_ROOM = 0;
	///<summary>ターン終了（時間切れ）の増減値	※対象の場所にイベントが発生しない場合のみ</summary> 
	private const float		ADD_PARAM_MAP_TIME_UP = 0;
	///<summary>イベントが発生した時の増減値</summary>
	private const float		ADD_PARAM_GET_EVENT = 10f;
	///<summary>イベント、ゴシップを拾わなかった時の増減値</summary>
	private const float		ADD_PARAM_MAP_NOTHING = 0f;
	
#endregion
	
	
#region enum / class
	///<summary>増減値の設定をする状態</summary>
	public enum ECHENGE_PARAM_STATE
	{
		GET_EVENT,		//イベント取得
		MAP_SELECT,		//マップ選択
		GET_GOSSIP,		//ゴシップ取得
		MOVE_ROOM,		//場所変更
		TIME_UP,		//ターン終了（時間切れ）
		NOTHING,		//なにもない
	}
	
	///<summary>増加、減少の状態</summary>
	public enum EMODE_STATE
	{
		ADD_MODE,	//増加状態
		MAX_MODE,	//最大状態
		DEL_MODE,	//減少状態
		MIN_MODE,	//最小状態
	}
#endregion
	
#region MEMBER
	
	///<summary>ゴシップゲージのインスタンス</summary>
	private static AcGageControll _instance;
	private EMODE_STATE				eModeState;
	
	///<summary>フェード演出で使う開始時間</summary>
	private float 		fadeTime	= addfadeTime;
	///<summary>フェード演出を始めた時間</summary>
	private float 		startTime;
	///<summary>値を変更中はtrue</summary>
	private bool		isChangeParam;
	///<summary>ゴシッププラグの値</summary>
	private float		gageParam;
	///<summary>切り替わる前のゴシッププラグの値</summary>
	private float 		pastGageParam;
	///<summary>スクリプトの確認用</summary>
	public	bool		test = true;
	
	
#endregion
	
#region InstanceObtainer
	///<summary>ゴシップゲージのインスタンスを返します</summary>
	public static AcGageControll getInstance()
	{
		return _instance;
	}
#endregion

#region Method
	///<summary>0～1の値を返す（フェード演出中の場合は、その時点の値が返る）</summary>
	public float		duration
	{	get; private set;
	}
	///<summary>値を変更中だったらtrue</summary>
	public bool IsChangeParam()
	{
		return isChangeParam;
	}
	
	///<summary>ゲージの値を取得する</summary>
	public float getNowParam()
	{
		if( isChangeParam )
		{	
			// The fade length comes from the mode here, replacing what StartGradually stored: 1 s
			// while adding, 100 s otherwise.
			if( eModeState == EMODE_STATE.ADD_MODE )
				fadeTime = addfadeTime;
			else
				fadeTime = MAX_PARAM;
			
			///<summary>値の変更を始めてから、経過した時間
			///終わりに近くなるほど1に近づく。
			///1ですべての演出が完了し、継続していた処理を終了</summary>
			if( Time.time > startTime + fadeTime )
			{
				duration = ADJUSTMENT;
				isChangeParam = false;
			}
			else
				duration = (Time.time - startTime) / fadeTime;
		}
			
		///<summary>変更前の値と差分値から切り替えの状態
		///durationは割合で数値が入る（途中なのか開始直前または終了直後なのか）</summary>
		float retParam 
			= pastGageParam + (gageParam - pastGageParam) * duration;
		
		if( retParam <= 0 )
			retParam = ADJUSTMENT;
		
		return retParam / MAX_PARAM;
	}

	///<summary>ゴシップゲージが大惨劇になってるかどうか</summary>
	public bool IsDaiSakkai()
	{
		// Because this polls GetState, asking also advances the cycle; the result is true in every
		// mode except ADD_MODE.
		if( GetState() == EMODE_STATE.ADD_MODE )
			return false;
		else
			return true;
	}

	///<summary>ゴシップの状態を取得する</summary>
	public EMODE_STATE GetState()
	{
		switch( eModeState )
		{
		case EMODE_STATE.ADD_MODE:
			if(getNowParam() >= 1)
				eModeState = EMODE_STATE.MAX_MODE;
			break;
		case EMODE_STATE.DEL_MODE:
			// 0.01 is getNowParam's clamped minimum. On the 100-to-0 drain, it is reached at about
			// 99 s, when the value falls to 1.
			if(getNowParam() <= ADJUSTMENT/MAX_PARAM)
			{
				gageParam = 0;
				eModeState = EMODE_STATE.MIN_MODE;
			}
			break;
		case EMODE_STATE.MAX_MODE:
			// The drain starts only if no change is running, but the mode moves to DEL_MODE either
			// way.
			StartGradually(MAX_PARAM, 0, MAX_PARAM);
			eModeState = EMODE_STATE.DEL_MODE;
			break;
		case EMODE_STATE.MIN_MODE:
			eModeState = EMODE_STATE.ADD_MODE;
			break;
		default:
			break;
		}

		return eModeState;
	}
	
	///<summary>ゲージ演出を開始する（設定した値に変化する）</summary>
	private void StartGradually(float aStartValue ,float aEndValue, float aFadeTime)
	{
		if(!isChangeParam)
		{
			fadeTime		= aFadeTime;
			isChangeParam 	= true;
			startTime = Time.time;
			
			pastGageParam = aStartValue;
			gageParam = aEndValue;
		}
	}
	
	///<summary>ゲージ演出を開始する（0から最大値に単調増加）</summary>
	private void StartGradually(float aFadeTime)
	{
		if(!isChangeParam)
		{
			fadeTime		= aFadeTime;
			isChangeParam 	= true;
			startTime = Time.time;
			
			pastGageParam = MAX_PARAM;
			gageParam = 0;
		}
	}
	///<summary>フェード演出を開始する</summary>
	public void	StartGradually()
	{
		if(!isChangeParam)
		{
			isChangeParam = true;
			fadeTime = addfadeTime;
			startTime = Time.time;
			// Snapshots the current value as the start point. If a change is already running, the
			// caller's later increment just moves its target.
			pastGageParam = gageParam;
		}
	}

	///<summary>ゴシップ描画を始める</summary>
	public void AddState(ECHENGE_PARAM_STATE aAddState)
	{
		if(eModeState != EMODE_STATE.ADD_MODE)
			return;
		
		if( MAX_PARAM <= gageParam )
			return;
		
		// Must run before the increment so pastGageParam holds the old value; for example, an
		// event at 30 eases from 30 to 40.
		StartGradually ();
		
		switch(aAddState)
		{
		case ECHENGE_PARAM_STATE.GET_GOSSIP:
			gageParam = gageParam
					  + ADD_PARAM_GET_GOSSIP * ADJUSTMENT;
			break;
		case ECHENGE_PARAM_STATE.GET_EVENT:
			gageParam = gageParam
						+ ADD_PARAM_GET_EVENT * ADJUSTMENT;
			break;
		case ECHENGE_PARAM_STATE.MAP_SELECT:
			gageParam = gageParam
						+ ADD_PARAM_MAP_SELECT * ADJUSTMENT;
			break;
		case ECHENGE_PARAM_STATE.MOVE_ROOM:
			gageParam = gageParam
						+ ADD_PARAM_MOVE_ROOM * ADJUSTMENT;
			break;
		case ECHENGE_PARAM_STATE.TIME_UP:
			gageParam = gageParam
						+ ADD_PARAM_MAP_TIME_UP * ADJUSTMENT;
			break;
		case ECHENGE_PARAM_STATE.NOTHING:
			gageParam = gageParam
						+ ADD_PARAM_MAP_NOTHING * ADJUSTMENT;
			break;
		default:
			break;
		}
		
		// Clamped to 0..100, so ten events from empty fill the gauge, and GetState reports
		// MAX_MODE once the easing completes.
		if( MAX_PARAM < gageParam)
			gageParam = MAX_PARAM;
		
		if( gageParam < 0 )
			gageParam = 0;
	}
	public void ChangeState(EMODE_STATE aModeState)
	{
		// Sets the mode without touching the value or any running change.
		eModeState = aModeState;
	}
	
	
#endregion

	void Start()
	{
		_instance = this;
	}

#region DEBUG
	
	///<summary>DEBUG用.ゴシップゲージが溜まる</summary>
	public void DebugAddGage()
	{
		AddState(ECHENGE_PARAM_STATE.GET_EVENT);
	}
	
	///<summary>DEBUG用.ゴシップゲージを空に戻す</summary>
	public void DebugGageReset()
	{
		// duration is left at its last value.
		gageParam = 0;
		pastGageParam = 0;
		isChangeParam = false;
		eModeState = EMODE_STATE.ADD_MODE;
	}
#endregion
}
