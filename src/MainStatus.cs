/*
 * Holds the game's shared state in static fields, so every scene and controller reads and writes
 * the same values, along with fixed tables indexed by map, branch, position and hint row. The
 * static constructor runs once, after every field initializer. It sizes the per-map cat flags and
 * the MapConfirm list, sets all flags, then derives the open counts from hanNekoUnlock and shows
 * the hints of opened legends. Whenever hanNekoUnlock changes, the unlock methods must be called
 * again, ToshidenPosListUnlock before HintUnlock, because the counts do not follow the tier on
 * their own.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's state, kept across scenes, and its tables. mapID runs from 1 to 30 and indexes the
/// map tables from 0; mapBranchID is 0 for a map's main place and 1 or 2 for its branches.
/// </summary>
public class MainStatus
{
	public static bool toshidenFl = false;
	public static bool fukituModeFl = false;
	public static bool productionActive = false;
	public static bool isToshidenEnd = false;
	public static bool toshidenDebugFl = false;

	/// <summary>
	/// Kept in 1 to 30; code subtracts one to index the 30-row tables, so 0 or 31 falls outside
	/// them.
	/// </summary>
	public static int mapID = 1;
	/// <summary>
	/// Indexes the middle level of hanNekoAppearFl, which has three entries per map.
	/// </summary>
	public static int mapBranchID = 0;
	/// <summary>
	/// A row of toshidenPosList, so 0 to 3 with the four rows shown.
	/// </summary>
	public static int toshidenID = 0;
	//テスト用(0で無効、1～6でその段階の条件を満たしたことにする)
	public static int forcingUnlock = 0;
	//猫の解放段階(0～6)
	public static int hanNekoUnlock = 0;
	public static int toshidenLotteryBoost = 0;

	//フキツゲージ
	public static float fukituGaugeMax = 100f;
	public static float fukituModeTime = 20f;
	public static float fukituGaugeUp = 10f;
	/// <summary>
	/// Read from the save once, when MainStatus is first used; later writes to the save do not
	/// update it, which is why show prints both values.
	/// </summary>
	public static float fukituGauge = PlayerPrefs.GetFloat(SaveData.fukituGaugeKey);

	//解放段階1～6に必要な猫の獲得数(猫ID 0～5)
	public static int[] hanNekoUnlockCondition = new int[]{3,4,5,6,7,8};

	//マップ背景(分岐0,1,2)
	public static string[] mapBgvTextureNameA = new string[]{
		"search_bgv_a_1","search_bgv_a_2","search_bgv_a_3","search_bgv_a_4","search_bgv_a_5","search_bgv_a_6","search_bgv_a_7","search_bgv_a_8","search_bgv_a_9","search_bgv_a_10",
		"search_bgv_a_11","search_bgv_a_12","search_bgv_a_13","search_bgv_a_14","search_bgv_a_15","search_bgv_a_16","search_bgv_a_17","search_bgv_a_18","search_bgv_a_19","search_bgv_a_20",
		"search_bgv_a_21","search_bgv_a_22","search_bgv_a_23","search_bgv_a_24","search_bgv_a_25","search_bgv_a_26","search_bgv_a_27","search_bgv_a_28","search_bgv_a_29","search_bgv_a_30"
	};
	public static string[] mapBgvTextureNameB = new string[]{
		"search_bgv_b_1","search_bgv_b_2","search_bgv_b_3","search_bgv_b_4","search_bgv_b_5","search_bgv_b_6","search_bgv_b_7","search_bgv_b_8","search_bgv_b_9","search_bgv_b_10",
		"search_bgv_b_11","search_bgv_b_12","search_bgv_b_13","search_bgv_b_14","search_bgv_b_15","search_bgv_b_16","search_bgv_b_17","search_bgv_b_18","search_bgv_b_19","search_bgv_b_20",
		"search_bgv_b_21","search_bgv_b_22","search_bgv_b_23","search_bgv_b_24","search_bgv_b_25","search_bgv_b_26","search_bgv_b_27","search_bgv_b_28","search_bgv_b_29","search_bgv_b_30"
	};
	public static string[] mapBgvTextureNameC = new string[]{
		"search_bgv_c_1","search_bgv_c_2","search_bgv_c_3","search_bgv_c_4","search_bgv_c_5","search_bgv_c_6","search_bgv_c_7","search_bgv_c_8","search_bgv_c_9","search_bgv_c_10",
		"search_bgv_c_11","search_bgv_c_12","search_bgv_c_13","search_bgv_c_14","search_bgv_c_15","search_bgv_c_16","search_bgv_c_17","search_bgv_c_18","search_bgv_c_19","search_bgv_c_20",
		"search_bgv_c_21","search_bgv_c_22","search_bgv_c_23","search_bgv_c_24","search_bgv_c_25","search_bgv_c_26","search_bgv_c_27","search_bgv_c_28","search_bgv_c_29","search_bgv_c_30"
	};
	//分岐エリア1,2の x, y, 幅, 高さ(幅か高さが0なら分岐なし)
	public static float[,,] mapBranchAreaPos = new float[30,2,4]{
		{{-220f,-260f,180f,160f},{220f,-260f,180f,160f}},
		{{-220f,-260f,180f,160f},{220f,-260f,180f,160f}},
		{{-220f,-260f,180f,160f},{220f,-260f,180f,160f}},
		{{-220f,-260f,180f,160f},{220f,-260f,180f,160f}},
		{{-220f,-260f,180f,160f},{0f,0f,0f,0f}},
		{{-220f,-260f,180f,160f},{220f,-260f,180f,160f}},
		{{-220f,-260f,180f,160f},{220f,-260f,180f,160f}},
		{{-220f,-260f,180f,160f},{220f,-260f,180f,160f}},
		{{-220f,-260f,180f,160f},{220f,-260f,180f,160f}},
		{{-220f,-260f,180f,160f},{0f,0f,0f,0f}},
		{{-220f,-260f,180f,160f},{220f,-260f,180f,160f}},
		{{-220f,-260f,180f,160f},{220f,-260f,180f,160f}},
		{{-220f,-260f,180f,160f},{220f,-260f,180f,160f}},
		{{-220f,-260f,180f,160f},{220f,-260f,180f,160f}},
		{{-220f,-260f,180f,160f},{0f,0f,0f,0f}},
		{{-220f,-260f,180f,160f},{220f,-260f,180f,160f}},
		{{-220f,-260f,180f,160f},{220f,-260f,180f,160f}},
		{{-220f,-260f,180f,160f},{220f,-260f,180f,160f}},
		{{-220f,-260f,180f,160f},{220f,-260f,180f,160f}},
		{{-220f,-260f,180f,160f},{0f,0f,0f,0f}},
		{{-220f,-260f,180f,160f},{220f,-260f,180f,160f}},
		{{-220f,-260f,180f,160f},{220f,-260f,180f,160f}},
		{{-220f,-260f,180f,160f},{220f,-260f,180f,160f}},
		{{-220f,-260f,180f,160f},{220f,-260f,180f,160f}},
		{{-220f,-260f,180f,160f},{0f,0f,0f,0f}},
		{{-220f,-260f,180f,160f},{220f,-260f,180f,160f}},
		{{-220f,-260f,180f,160f},{220f,-260f,180f,160f}},
		{{-220f,-260f,180f,160f},{220f,-260f,180f,160f}},
		{{-220f,-260f,180f,160f},{220f,-260f,180f,160f}},
		{{-220f,-260f,180f,160f},{0f,0f,0f,0f}}
	};
	/// <summary>
	/// The static constructor fills this with 90 entries in map-major order, so map m, branch b
	/// sits at index (m - 1) * 3 + b; all start unconfirmed.
	/// </summary>
	public static List<MapConfirm> mapConfirmList = new List<MapConfirm>();

	//猫の出現位置 x, y, ポーズ(0歩き 1寝 2立ち)
	public static float[,] hanNekoPosList = new float[,]{
		{-180f,120f,0f},{150f,60f,1f},{0f,-120f,2f},{-60f,300f,0f},
		{220f,260f,2f},{-240f,-60f,1f},{90f,-320f,0f},{260f,-140f,2f}
	};
	//[mapID-1][mapBranchID][出現位置]
	public static bool[][][] hanNekoAppearFl;

	//伝説 mapID, mapBranchID, x, y
	public static float[,] toshidenPosList = new float[,]{
		{2f,0f,120f,-40f},{1f,1f,-160f,80f},{3f,0f,40f,200f},{1f,2f,200f,-100f}
	};

	//ヒント(伝説ごとに一つ)
	public static int[,] hintObjPosList = new int[,]{{1,0},{1,0},{1,1},{2,0}};
	/// <summary>
	/// hintObjName, hintObjSpriteSize and hintObjTouchArea each have four rows, indexed by the same
	/// hint row as hintDispList.
	/// </summary>
	public static string[] hintObjName = new string[]{"hint_obj_01","hint_obj_02","hint_obj_03","hint_obj_04"};
	public static float[,] hintObjSpriteSize = new float[,]{{640f,960f},{640f,960f},{640f,960f},{640f,960f}};
	public static float[,] hintObjTouchArea = new float[,]{
		{-200f,180f,120f,100f},{180f,-200f,100f,120f},{0f,240f,140f,100f},{-120f,-80f,100f,100f}
	};
	//伝説ID, 状態(0非表示 1表示 2開封済み)
	public static int[,] hintDispList = new int[,]{{0,0},{1,0},{2,0},{3,0}};
	//伝説ごとのセリフ
	public static string[] hintSerif = new string[]{
		"駅の裏で黒い影を見たらしい…",
		"公園のベンチの下に何かいる…",
		"商店街の屋根の上が騒がしい…",
		"夜の神社で鈴の音がしたとか…"
	};
	//表示中のヒントID
	public static List<int> hitObjList = new List<int>();
	//hitObjListと同じ順の伝説ID
	public static List<int> hintSerifIDList = new List<int>();
	public static List<int> hintConfirmList = new List<int>();

	//解放段階ごとの開放数
	public static int mapOpenNum;
	/// <summary>
	/// Set from hanNekoUnlock by the unlock methods. hanNekoPosOpenNum limits the cat slots that
	/// HanNekoAppearControl fills, and toshidenPosOpenNum decides which hints HintUnlock shows.
	/// </summary>
	public static int hanNekoPosOpenNum;
	public static int toshidenPosOpenNum;
	/// <summary>
	/// Each table has seven entries, indexed by hanNekoUnlock 0 to 6, and any other tier throws
	/// IndexOutOfRangeException. Example: tier 2 opens 15 maps, 5 cat slots and 2 legends. The
	/// largest cat and legend counts, 8 and 4, equal the row counts of hanNekoPosList and
	/// toshidenPosList.
	/// </summary>
	private static int[] mapOpenList = new int[]{5,10,15,20,25,30,30};
	private static int[] hanNekoPosOpenList = new int[]{3,4,5,6,7,8,8};
	private static int[] toshidenPosOpenList = new int[]{1,2,2,3,3,4,4};

	/// <summary>
	/// C# runs all static field initializers before this body, so hanNekoPosList, mapConfirmList
	/// and the open tables already exist. At the default tier 0 it ends with 5 maps, 3 cat slots
	/// and 1 legend open.
	/// </summary>
	static MainStatus()
	{
		hanNekoAppearFl = new bool[30][][];
		for (int i = 0; i < 30; i++)
		{
			hanNekoAppearFl[i] = new bool[3][];
			for (int j = 0; j < 3; j++)
			{
				// One flag per cat position, 8 with the table shown.
				hanNekoAppearFl[i][j] = new bool[hanNekoPosList.GetLength(0)];
				mapConfirmList.Add(new MapConfirm { MapId = i + 1, MapBranchId = j });
			}
		}
		// Every position starts able to show a cat.
		AllSetHanNekoAppearFl(true);
		MapUnlock();
		HanNekoPosListUnlock();
		ToshidenPosListUnlock();
		HintUnlock();
	}

	/// <summary>
	/// Sets all 30 × 3 × 8 flags to the same value, e.g. true lets every slot show a cat again.
	/// </summary>
	public static void AllSetHanNekoAppearFl(bool flag)
	{
		foreach (bool[][] _map in hanNekoAppearFl)
		{
			foreach (bool[] _branch in _map)
			{
				for (int i = 0; i < _branch.Length; i++)
				{
					_branch[i] = flag;
				}
			}
		}
	}

	/// <summary>
	/// Each unlock method copies the table entry for the current hanNekoUnlock; nothing else
	/// updates these counts.
	/// </summary>
	public static void MapUnlock()
	{
		mapOpenNum = mapOpenList[hanNekoUnlock];
	}

	public static void HanNekoPosListUnlock()
	{
		hanNekoPosOpenNum = hanNekoPosOpenList[hanNekoUnlock];
	}

	public static void ToshidenPosListUnlock()
	{
		toshidenPosOpenNum = toshidenPosOpenList[hanNekoUnlock];
	}

	//開放済みの伝説のヒントで、まだ出ていないものを表示する
	public static void HintUnlock()
	{
		for (int i = 0; i < hintDispList.GetLength(0); i++)
		{
			int _toshidenID = hintDispList[i,0];
			// A row must still be in state 0, so a row already shown or opened is never added
			// again, and repeated calls add no duplicate list entries.
			if (_toshidenID < toshidenPosOpenNum && hintDispList[i,1] == 0)
			{
				// Example at tier 0: toshidenPosOpenNum is 1, so only row 0 (legend 0) passes. Its
				// state becomes 1, hitObjList becomes [0] and hintSerifIDList [0], keeping both
				// lists in the same order.
				hintDispList[i,1] = 1;
				hitObjList.Add(i);
				hintSerifIDList.Add(_toshidenID);
			}
		}
	}
}
