/*
 * Each frame, maps the ratio from an AcEffectControll onto a value between two bounds and applies
 * it to Target as position, Z rotation, scale, squash-and-stretch scale, X-only scale, sprite or
 * label alpha, or horizontal slide. Every time the component is enabled, it arms the controller:
 * with random delay, length and bounds when IsRandom is set, or with no delay and MaxTime
 * otherwise.
 */
using UnityEngine;

public class AcEffectTransform : MonoBehaviour
{
	//エフェクトの種類
	public enum TRANSFORM_TYPE
	{
		SCALE,
		SCALE_RANDOM,
		POSITION,
		ROTATION,
		COLOR,
		SLIDE,
		SCALE_SIDE_X,
		COLOR_FONT,
	}
	
	public TRANSFORM_TYPE	eTransformType;
	//エフェクトさせるオブジェクトを入れる。
	public GameObject		Target;
	//演出の管理をするスクリプト
	public AcEffectControll	EffectManager; 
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
	
	private float			minValue;		//エフェクトの前参照する値
	private float			maxValue;		//エフェクトの後参照する値
	private float 			minamplitude;	//反省までの距離
	private float 			maxamplitude;	//反省から返ってくる距離
	//00.05以降は、そのエフェクトに合わせた変数を作ること。
	
	private float			duration;
	private float			startValue;

	void OnEnable()
	{
		if( IsRandom )
		{
			// SCALE draws its two bounds independently, while other types draw maxValue from
			// minValue + MaxValueMin upward. Only SCALE reads these private bounds in Update.
			if( eTransformType == TRANSFORM_TYPE.SCALE)
			{
				//minValue = 前参照
				minValue = Random.Range(MinValueMin ,MinValue);
				//maxValue= 後参照
				maxValue = Random.Range(MaxValueMin ,MaxValue);
			}
			else
			{
				//minValue = 移動する距離
				minValue = Random.Range(MinValueMin ,MinValue);
				//maxValue= 元に戻る距離
				maxValue = Random.Range(minValue + MaxValueMin ,MaxValue);
			}
			//経過時間を決める
			float waitTime = Random.Range(0 ,StartTime);
			
			//ブレの幅を決める
			startValue = Random.Range(0f ,1f) - 0.5f;
			
			//値の大きさが逆転しないように変更
			float tmpEndTime = Random.Range(MinTime ,MaxTime);
			
			// FadeStart already moves startTime forward by waitTime, so this sum is the ramp
			// length. For example, a wait of 1.5 and a length of 0.2 give a 1.7 s ramp beginning
			// 1.5 s after enabling.
			float endTime = waitTime + tmpEndTime;
			
			EffectManager.FadeStart(AcEffectControll.DURATION_TYPE.INCREASE
									,waitTime ,endTime ,IsLoop);
		}
		else
		{
			// This path leaves startValue at its last value (0 until a random enable has run).
			EffectManager.FadeStart(AcEffectControll.DURATION_TYPE.INCREASE
									,0 ,MaxTime ,IsLoop);
		}
	}
	
	void Start()
	{
		
	}
	
	void Update()
	{
		
		switch( eTransformType )
		{
		case TRANSFORM_TYPE.POSITION:
			EffectPosition ( MinValue, MaxValue );
			break;
		case TRANSFORM_TYPE.ROTATION:
			EffectRotation ( MinValue, MaxValue );
			break;
		case TRANSFORM_TYPE.SCALE:
			EffectScale ( minValue ,maxValue );
			break;
		case TRANSFORM_TYPE.SCALE_RANDOM:
			EffectScaleRandom ( MinValue ,MaxValue );
			break;
		case TRANSFORM_TYPE.COLOR:
			EffectColor ( MinValue ,MaxValue );
			break;
		case TRANSFORM_TYPE.COLOR_FONT:
			EffectColorFont ( MinValue ,MaxValue );
			break;
		case TRANSFORM_TYPE.SLIDE:
			EffectSlide ( MinValue ,MaxValue );
			break;
		case TRANSFORM_TYPE.SCALE_SIDE_X:
			EffectScaleSideX ( MinValue ,MaxValue );
			break;
		default:
			break;
		}
	}
	
	/// <summary>ポジションエフェクト</summary>
	private void EffectPosition ( float aMinValue ,float aMaxValue )
	{
		// startValue shifts the ratio by up to ±0.5. With bounds 0 and 10 and startValue -0.2, a
		// ratio of 0.5 puts both x and y at 3.
		duration 
			= (EffectManager.getDuration() + startValue) * (aMaxValue - aMinValue) + aMinValue;
		
		Target.transform.localPosition 
			= new Vector3(duration, duration ,1f);
	}
	
	/// <summary>ローテーションエフェクト</summary>
	private void EffectRotation ( float aMinValue ,float aMaxValue )
	{
		// The extra -0.5 centres the swing. With startValue 0, bounds 0 and 20 turn ratios 0..1
		// into -10..10 degrees about the world Z axis.
		duration 
			= (EffectManager.getDuration() + startValue - 0.5f) * (aMaxValue - aMinValue) + aMinValue;
		
		Target.transform.rotation 
			= Quaternion.Euler(0f ,0f, duration );
	}
	
	/// <summary>スケールエフェクト</summary>
	private void EffectScale ( float aMinValue ,float aMaxValue )
	{
		duration 
			= EffectManager.getDuration() * (aMaxValue - aMinValue) + aMinValue;
		// During the start delay the ratio is negative, which would push scale low. For example,
		// ratio -2 with bounds 0.8..1.2 gives 0, which is raised to MinValueMin.
		if(duration < MinValueMin)
		{
			duration = MinValueMin;
		}
		
		Target.transform.localScale 
			= new Vector3(duration, duration, 1f);
	}
	
	/// <summary>スケールエフェクト(ランダムでスケール値を決める)</summary>
	private void EffectScaleRandom ( float aMinValue ,float aMaxValue )
	{
		duration 
			= EffectManager.getDuration() * (aMaxValue - aMinValue) + aMinValue;
		
		// Y is 2 minus X, so the two always sum to 2: 1.1 wide gives 0.9 tall.
		Target.transform.localScale 
			= new Vector3(duration, 2 - duration, 1f);
	}
	
	/// <summary>スケールエフェクトの横だけ変更</summary>
	private void EffectScaleSideX ( float aMinValue ,float aMaxValue )
	{
		duration 
			= EffectManager.getDuration() * (aMaxValue - aMinValue) + aMinValue;
		
		Target.transform.localScale 
			= new Vector3(duration, 1f, 1f);
	}
	
	/// <summary>カラーエフェクト</summary>
	private void EffectColor ( float aMinValue ,float aMaxValue )
	{
		duration 
			= EffectManager.getDuration();
		
		// Uses the public bounds directly; for example, 0.2..1 at ratio 0.5 gives alpha 0.6.
		Target.GetComponent<UISprite>().alpha
			= (aMaxValue - aMinValue) * duration + aMinValue;
	}
	
	/// <summary>カラーエフェクト　テキスト</summary>
	private void EffectColorFont ( float aMinValue ,float aMaxValue )
	{
		duration 
			= EffectManager.getDuration();
		
		Target.GetComponent<UILabel>().alpha
			= (aMaxValue - aMinValue) * duration + aMinValue;
	}
	
	/// <summary>スライドエフェクト</summary>
	private void EffectSlide ( float aMinValue ,float aMaxValue )
	{
		duration 
			= (EffectManager.getDuration() + startValue) * (aMaxValue - aMinValue) + aMinValue;
		
		// Only X moves, and Z is fixed at -1.
		Target.transform.localPosition 
			= new Vector3(duration, 0f ,-1f);
	}
}
