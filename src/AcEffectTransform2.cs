/*
 * Drives Target's uniform scale (SCALE) or UISprite alpha (COLOR) from an AcEffectControll2 ratio.
 * Its hold-then-fall pattern keeps the value at the upper bound briefly, then lowers it to the
 * lower one. On enable, it arms the controller with random bounds and timing, with fixed
 * randomStartTime and randomEndTime timing, or with no delay and MaxTime. SCALE_START and
 * COLOR_START do nothing in Update.
 */
using UnityEngine;

public class AcEffectTransform2 : MonoBehaviour
{
	//エフェクトの種類
	public enum TRANSFORM_TYPE
	{
		SCALE,
		COLOR,
		SCALE_START,
		COLOR_START,
	}
	
	public TRANSFORM_TYPE	eTransformType;
	//エフェクトさせるオブジェクトを入れる。
	public GameObject		Target;
	//演出の管理をするスクリプト
	public AcEffectControll2	EffectManager; 
	///<summary>最小値、最大値の範囲内で設定する</summary>
	public float			MinValue;
	public float			MinValueMin;	//最小値の最低値
	public float			MaxValue;
	public float			MaxValueMin;	//最大値の最低値
	public float			MinTime = 0.1f;	//エフェクトの最少時間(0.1秒)
	public float			MaxTime = 0.3f;	//エフェクトの最大時間(0.3秒)
	public float			StartTime = 2f;	//エフェクトの開始時間(2秒)
	public bool				IsLoop = true;	//ループするかどうか
	public bool				IsRandom = true;//ランダムで生成するかどうか
	public bool				IsTimeRandom = false;//ランダムで時間を生成するかどうか
	public float			randomStartTime = 0f;	//エフェクトの開始時間(ランダム)
	public float			randomEndTime = 0f;		//エフェクトの終了時間(ランダム)
	public int			randomScale = 0;		//エフェクトの大きさ変更(ランダム)
	
	private float			minValue;		//エフェクトの前参照する値
	private float			maxValue;		//エフェクトの後参照する値
	private float 			minamplitude;	//反省までの距離
	private float 			maxamplitude;	//反省から返ってくる距離
	//00.05以降は、そのエフェクトに合わせた変数を作ること。
	
	private float			duration;
	private int				waitCount;
	void OnEnable()
	{
		if( IsRandom )
		{
			//minValue = 前参照
			minValue = Random.Range(MinValueMin ,MinValue);
			//maxValue= 後参照
			maxValue = Random.Range(minValue + MaxValueMin ,MaxValue);
			
			//経過時間を決める
			float waitTime = Random.Range(0 ,StartTime);
			
			//値の大きさが逆転しないように変更
			float tmpEndTime = Random.Range(MinTime ,MaxTime);
			
			float endTime = waitTime + tmpEndTime;
			
			EffectManager.FadeStart(AcEffectControll2.DURATION_TYPE.INCREASE
									,waitTime ,endTime ,IsLoop);
		}
		else
		{
			minValue = MinValue;
			maxValue = MaxValue;
			
			if(IsTimeRandom)
			{
				// Zero timings become a 1 s delay and a 2 s length and are written back to the
				// fields, so later enables reuse them.
				if(randomStartTime == 0)
					randomStartTime = 1f;
				if(randomEndTime == 0)
					randomEndTime = 2f;
				EffectManager.FadeStart(AcEffectControll2.DURATION_TYPE.INCREASE
									,randomStartTime ,randomEndTime ,IsLoop);
			}
			else
			{
				EffectManager.FadeStart(AcEffectControll2.DURATION_TYPE.INCREASE
									,0 ,MaxTime ,IsLoop);
			}
		}
	}
	
	void Start()
	{
		
	}
	
	void Update()
	{
		
		switch( eTransformType )
		{
		case TRANSFORM_TYPE.SCALE:
			// SCALE uses the private bounds, randomized or copied from the public ones in
			// OnEnable, while COLOR reads the public fields directly.
			EffectScale ( minValue ,maxValue );
			break;
		case TRANSFORM_TYPE.COLOR:
			EffectColor ( MinValue ,MaxValue );
			break;
		default:
			break;
		}
	}
	
	/// <summary>スケールエフェクト</summary>
	private void EffectScale ( float aMinValue ,float aMaxValue )
	{
		duration 
			= EffectManager.getDuration() * (aMaxValue - aMinValue) + aMinValue;
		
		Target.transform.localScale 
			= new Vector3(duration, duration, 1f);
	}
	
	/// <summary>カラーアルファ値エフェクト</summary>
	private void EffectColor ( float aMinValue ,float aMaxValue )
	{
		duration 
			= EffectManager.getDuration() * (aMaxValue - aMinValue) + aMinValue;
		
		// Example: bounds 0.3 and 1 at ratio 0.5 give alpha 0.65.
		Target.GetComponent<UISprite>().alpha
			= duration;
	}
}
