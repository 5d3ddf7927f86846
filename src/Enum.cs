// イベントのタイプ
public enum E_EVENT_TYPE
{
	HANNEKO = 0,		// ハンネコ
	GOSSIP,
	LEGEND,
}

//==================================
// =マップのidの種類=
// 各マップのidの参照用
// マップのlinkIDなどに使っている
//==================================
public enum E_MAPID_KIND
{
	/// <summary>
	/// Counting starts at 0, so each value is its number minus one; for example, MAP_5 is 4.
	/// </summary>
	MAP_1 = 0,
	MAP_2,
	MAP_3,
	MAP_4,
	MAP_5,
	MAP_6,
	MAP_7,
	MAP_8,
	MAP_9,
	MAP_10,
	MAP_11,
	MAP_12,
	MAP_13,
	MAP_14,
	MAP_15,
	MAP_16,
	MAP_17,
	MAP_18,
	MAP_19,
	MAP_20,
	MAP_21,
	MAP_22,
	MAP_23,
	MAP_24,
	MAP_25,
	MAP_26,
	MAP_27,
	MAP_28,
	MAP_29,
	MAP_30,
	/// <summary>
	/// The _1 row continues after MAP_30 (29), so MAP_1_1 is 30 and MAP_N_1 is N plus 29.
	/// </summary>
	MAP_1_1,
	MAP_2_1,
	MAP_3_1,
	MAP_4_1,
	MAP_5_1,
	MAP_6_1,
	MAP_7_1,
	MAP_8_1,
	MAP_9_1,
	MAP_10_1,
	MAP_11_1,
	MAP_12_1,
	MAP_13_1,
	MAP_14_1,
	MAP_15_1,
	MAP_16_1,
	MAP_17_1,
	MAP_18_1,
	MAP_19_1,
	MAP_20_1,
	MAP_21_1,
	MAP_22_1,
	MAP_23_1,
	MAP_24_1,
	MAP_25_1,
	MAP_26_1,
	MAP_27_1,
	MAP_28_1,
	MAP_29_1,
	MAP_30_1,
	/// <summary>
	/// In the same way, MAP_1_2 is 60, so MAP_N_2 is N plus 59.
	/// </summary>
	MAP_1_2,
	MAP_2_2,
	MAP_3_2,
	MAP_4_2,
	MAP_5_2,
	MAP_6_2,
	MAP_7_2,
	MAP_8_2,
	MAP_9_2,
	MAP_10_2,
	MAP_11_2,
	MAP_12_2,
	MAP_13_2,
	MAP_14_2,
	MAP_15_2,
	MAP_16_2,
	MAP_17_2,
	MAP_18_2,
	MAP_19_2,
	MAP_20_2,
	MAP_21_2,
	MAP_22_2,
	MAP_23_2,
	MAP_24_2,
	MAP_25_2,
	MAP_26_2,
	MAP_27_2,
	MAP_28_2,
	MAP_29_2,
	MAP_30_2,
	/// <summary>
	/// MAX is 90, the count of entries before it.
	/// </summary>
	MAX
};
