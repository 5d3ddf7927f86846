/*
 * Draws the gauge held by the AcGageControll instance. The bar's X scale is the fraction times
 * 159, and the back, frame and bar sprites switch between a normal and an alternate set. Start
 * applies both once. Update swaps the skin on state changes and resizes the bar while a change is
 * easing. The static instance must already be registered by AcGageControll.Start.
 */
using UnityEngine;

public class AcGageView : MonoBehaviour {

	///<summary>ゲージの変わる部分</summary>
	public Transform	TransGage;

#region Sprite State
	///<summary>基本ゲージ</summary>
	public UISprite		SpriteGageBack;
	///<summary>ゲージの枠</summary>
	public UISprite		SpriteGageFlame;
	///<summary>変化するゲージ</summary>
	public UISprite		SpriteGageBar;
	
#endregion
	
#region Sprite Name
	///<summary>ゲージ(通常）</summary>
	private string		SpriteGageBackNML = "common_gge_bgv_nml";
	private string		SpriteGageFlameNML = "common_gge_frame_nml";
	private string		SpriteGageBarNML = "common_gge_bar_nml";
	
	///<summary>大惨劇時のゲージ</summary>
	private string		SpriteGageBackDSK = "common_gge_bgv_dsk";
	private string		SpriteGageFlameDSK = "common_gge_frame_dsk";
	private string		SpriteGageBarDSK = "common_gge_bar_dsk";
#endregion
	/// <summary>ゲージの大きさ</summary>
	private Vector3		baseSize = new Vector3(159f,55f,1f);
	// Use this for initialization
	void Start () {
		float param = AcGageControll.getInstance().getNowParam();
		
		// Example: a fraction of 0.35 gives a bar 55.65 wide, with height and depth fixed.
		TransGage.localScale
			= new Vector3(
							baseSize.x * param
							,baseSize.y
							,baseSize.z
						);
		
		//状態をみるゲージを表示上でも変える
		if(AcGageControll.getInstance().GetState() == AcGageControll.EMODE_STATE.MAX_MODE
		|| AcGageControll.getInstance().GetState() == AcGageControll.EMODE_STATE.DEL_MODE)
		{
			SpriteGageBack.spriteName
				= SpriteGageBackDSK;
			SpriteGageFlame.spriteName
				= SpriteGageFlameDSK;
			SpriteGageBar.spriteName
				= SpriteGageBarDSK;
		}
		else if(AcGageControll.getInstance().GetState() == AcGageControll.EMODE_STATE.MIN_MODE
		||		AcGageControll.getInstance().GetState() == AcGageControll.EMODE_STATE.ADD_MODE)
		{
			SpriteGageBack.spriteName
				= SpriteGageBackNML;
			SpriteGageFlame.spriteName
				= SpriteGageFlameNML;
			SpriteGageBar.spriteName
				= SpriteGageBarNML;
		}

	}
	
	// Update is called once per frame
	void Update () {
		
		// GetState may end the change, so the flag is read before it
		bool isChangeParam = AcGageControll.getInstance().IsChangeParam();
		
		//状態をみるゲージを表示上でも変える
		switch(AcGageControll.getInstance().GetState())
		{
		// GetState returns MAX_MODE only on the call where the gauge fills and MIN_MODE only where
		// it empties, so the skin swaps once at each end and stays through DEL_MODE and ADD_MODE.
		case AcGageControll.EMODE_STATE.MAX_MODE:
			SpriteGageBack.spriteName
				= SpriteGageBackDSK;
			SpriteGageFlame.spriteName
				= SpriteGageFlameDSK;
			SpriteGageBar.spriteName
				= SpriteGageBarDSK;
			break;
		case AcGageControll.EMODE_STATE.MIN_MODE:
			SpriteGageBack.spriteName
				= SpriteGageBackNML;
			SpriteGageFlame.spriteName
				= SpriteGageFlameNML;
			SpriteGageBar.spriteName
				= SpriteGageBarNML;
			break;
		default:
			break;
		}
		
		
		//値を変更中だったら描画
		if(isChangeParam)
		{
			// On the frame the change finishes, the earlier read still lets the bar redraw at its
			// final length.
			float param = AcGageControll.getInstance().getNowParam();
			
			TransGage.localScale
				= new Vector3(
								baseSize.x * param
								,baseSize.y
								,baseSize.z
							);
		}
	}
}
