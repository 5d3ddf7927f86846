//==================================
// =DisableCondition=
//==================================
namespace AnimationOrTween
{
	// アクティベートから進めるか、すすめないか
	public enum DisableCondition
	{
		/// <summary>
		/// Values follow the sign of Direction, so a condition can be compared with the direction
		/// played.
		/// </summary>
		DisableAfterReverse = -1,

		DoNotDisable = 0,

		// 値がすすめばOFFにする
		DisableAfterForward = 1,
	}

	// エネーブル前の状態
	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
	}

	// トリガーの条件
	public enum Trigger
	{
		// クリック
		OnClick,

		// ドラッグオーバー
		OnHover,

		// ドラッグアクション
		OnPress,

		// ドラッグオーバーで前進
		OnHoverTrue,

		// その逆
		OnHoverFalse,

		// アクション前進
		OnPressTrue,

		// その逆
		OnPressFalse,

		// アクティベート
		OnActivate,

		// アクティベート前進
		OnActivateTrue,

		// その逆
		OnActivateFalse,

		// ダブルクリック
		OnDoubleClick,

		// なにかタッチ
		OnSelect,

		// 何かタッチ前進
		OnSelectTrue,

		// その逆
		OnSelectFalse,
	}

	// アクションの方向
	public enum Direction
	{
		// 戻す
		Reverse = -1,

		// 反転
		Toggle = 0,

		// 進める
		Forward = 1,
	}
}

//==================================
// =AndroidEscape=
//==================================
public enum AndroidEscape
{
	/// <summary>
	/// Zero is the default, so an unset field means the yes button.
	/// </summary>
	YES_BUTTON = 0,
	NO_BUTTON,
};


//==================================
// ボタン状態
//==================================
public enum ButtonStatus
{
	SWITCH_ON =0,
	SWITCH_OFF,
}

//===============================
// シーンIDのタイプ
//===============================
public enum ESCENE_TYPE {
	/// <summary>
	/// Order gives each scene's integer value, so inserting a member shifts every scene after it.
	/// </summary>
	Adventure,				// アドベンチャー
	FirstScene,				// ファーストシーン
	Map,					// マップ
	PictureBook,			// 図鑑
	PictureDetail,			// 図鑑詳細
	Setting,				// 設定
	Title,					// タイトル
}

//===============================
// アクションのタイプ
//===============================
public enum EACTION_TYPE
{
	/// <summary>
	/// Serialized inspector fields store these as integers, so new members belong at the end.
	/// </summary>
	Transition,				// シーン遷移
	Storage,				// ストレージ
	WebAccess,				// ウェブアクセス
	Instantiate,			// エフェクト等生成
	InstantiateEX,			// エフェクト等生成(エクストラ)
	CloseWindow,			// ウィンドウを閉じる
	ExistObject,			// オブジェクトが存在するか
	HideMySelf,				// 自身を非アクティブ化する
	ActMovie,				// ムービーアクティブ化
	JudgeLegend,			// レジェンド判定
	InstantiateLegend,		// レジェンド生成
	BackScene,				// 一個前のシーンに戻る
	ClickDouble,			// ダブルクリック判定
	SendToggleState,		// ボタンクリック時トグルボタンの状態を送る
	InstantiateSimple,		// エフェクト等生成
}

//==================================
// =fGenerateKind=
//==================================
public enum E_GENERATE_KIND
{
	BLACK = 0,
	WHITE,
	CHATORA,
	SABATORA,
	CHITORA,
	MIKE,
	TUXEDO,
	/// <summary>
	/// MAX counts the cat kinds and suits array sizes or loop bounds; keep it last.
	/// </summary>
	MAX
}

//==================================
// = E_HALFCAT_STAGE =
//==================================
public enum E_HALFCAT_STAGE
{
	GOSHIPP		= 0,	// 噂
	STAND		= 1,	// 立ち
	STAND_AND_WALK= 2,	// 立ちと歩き
	SLEEP 		= 3,	// 寝てる状態
	WALK 		= 4,	// 歩いている状態
	/// <summary>
	/// ALL takes 5, one past the last stage.
	/// </summary>
	ALL,
};


//==================================z===
// =図鑑の鍵=
//==================================
public enum E_LOCK_STAGE
{
	DEFAULT	= 0,	// デフォ
	LOCK1 	= 1,		// 睡眠前
	LOCK2	= 2,			// 睡眠後
	LOCK3	= 3,
	LOCK4	= 4,
	LOCK5	= 5,
	LOCK6	= 6,
	/// <summary>
	/// MAX is 7, one past LOCK6.
	/// </summary>
	MAX,
};

public enum eDialogKind
{
	NO_DISPLAY = 0,	//!< ダイアログ非表示
	FIND_LEGEND,	//!< 伝説の可能性が出てきた
	FIND_GOSSIP,	//!< ネコの噂判定だった
	NOT_FIND,		//!< 特に変化はなかった
	/// <summary>
	/// MAX is 4, the number of dialog kinds, and must stay last.
	/// </summary>
	MAX
};
