/*
 * Exposes a fixed, read-only table of 88 TypeSafe Scene values, each built from a name and a
 * number, plus one named static property per entry. Every property reads one slot of the shared
 * __all list, and each slot's position equals the number passed to its Scene constructor, so
 * positions run from 0 to 87 with no gaps. All hands out that same list, so named access and
 * iteration yield the same Scene references. Adding, removing or reordering a scene means changing
 * the array entry, its constructor number and every later property index together; otherwise names
 * return the wrong scene.
 */
using TypeSafe;
using System.Collections.Generic;
using System.Collections.ObjectModel;

/// <summary>
/// Holds no per-instance state: every member is static and reads the single __all list that the
/// field initializer builds when the type is initialized.
/// </summary>
public sealed class SRScenes
{
	private const string _tsInternal = "1.3.2-Unity5";

	/// <summary>
	/// Private, so the class cannot be instantiated from outside and all access goes through the
	/// static properties and All.
	/// </summary>
	private SRScenes() {}

	/// <summary>
	/// Index 0. Here and below, the literal index must match both the array position and the number
	/// given to that Scene.
	/// </summary>
	public static Scene Systems
	{
		get { return __all[0]; }
	}

	/// <summary>
	/// The unnumbered name sits at 1, so the numbered run starts with PrinerexArtTest02 at 2. From
	/// 02 to 04, numeral and position still agree.
	/// </summary>
	public static Scene PrinerexArtTest
	{
		get { return __all[1]; }
	}

	public static Scene PrinerexArtTest02
	{
		get { return __all[2]; }
	}

	public static Scene PrinerexArtTest03
	{
		get { return __all[3]; }
	}

	public static Scene PrinerexArtTest04
	{
		get { return __all[4]; }
	}

	/// <summary>
	/// First drift: 05 is absent, so from 06 to 08 each position is the numeral minus one, with 06
	/// at 5 and 08 at 7.
	/// </summary>
	public static Scene PrinerexArtTest06
	{
		get { return __all[5]; }
	}

	public static Scene PrinerexArtTest07
	{
		get { return __all[6]; }
	}

	public static Scene PrinerexArtTest08
	{
		get { return __all[7]; }
	}

	/// <summary>
	/// Name numerals skip values (05, 09, 19, 20, 51) while positions stay contiguous, so a numeral
	/// is not a position. PrinerexArtTest10 sits at 8.
	/// </summary>
	public static Scene PrinerexArtTest10
	{
		get { return __all[8]; }
	}

	/// <summary>
	/// From 10 through 18, position is the numeral minus two, for example 11 at 9 and 18 at 16.
	/// </summary>
	public static Scene PrinerexArtTest11
	{
		get { return __all[9]; }
	}

	public static Scene PrinerexArtTest12
	{
		get { return __all[10]; }
	}

	public static Scene PrinerexArtTest13
	{
		get { return __all[11]; }
	}

	public static Scene PrinerexArtTest14
	{
		get { return __all[12]; }
	}

	public static Scene PrinerexArtTest15
	{
		get { return __all[13]; }
	}

	public static Scene PrinerexArtTest16
	{
		get { return __all[14]; }
	}

	public static Scene PrinerexArtTest17
	{
		get { return __all[15]; }
	}

	public static Scene PrinerexArtTest18
	{
		get { return __all[16]; }
	}

	/// <summary>
	/// 19 and 20 are absent, so from 21 through 50 position is the numeral minus four: 21 at 17 and
	/// 50 at 46.
	/// </summary>
	public static Scene PrinerexArtTest21
	{
		get { return __all[17]; }
	}

	public static Scene PrinerexArtTest22
	{
		get { return __all[18]; }
	}

	public static Scene PrinerexArtTest23
	{
		get { return __all[19]; }
	}

	public static Scene PrinerexArtTest24
	{
		get { return __all[20]; }
	}

	public static Scene PrinerexArtTest25
	{
		get { return __all[21]; }
	}

	public static Scene PrinerexArtTest26
	{
		get { return __all[22]; }
	}

	public static Scene PrinerexArtTest27
	{
		get { return __all[23]; }
	}

	public static Scene PrinerexArtTest28
	{
		get { return __all[24]; }
	}

	public static Scene PrinerexArtTest29
	{
		get { return __all[25]; }
	}

	public static Scene PrinerexArtTest30
	{
		get { return __all[26]; }
	}

	public static Scene PrinerexArtTest31
	{
		get { return __all[27]; }
	}

	public static Scene PrinerexArtTest32
	{
		get { return __all[28]; }
	}

	public static Scene PrinerexArtTest33
	{
		get { return __all[29]; }
	}

	public static Scene PrinerexArtTest34
	{
		get { return __all[30]; }
	}

	public static Scene PrinerexArtTest35
	{
		get { return __all[31]; }
	}

	public static Scene PrinerexArtTest36
	{
		get { return __all[32]; }
	}

	public static Scene PrinerexArtTest37
	{
		get { return __all[33]; }
	}

	public static Scene PrinerexArtTest38
	{
		get { return __all[34]; }
	}

	public static Scene PrinerexArtTest39
	{
		get { return __all[35]; }
	}

	public static Scene PrinerexArtTest40
	{
		get { return __all[36]; }
	}

	public static Scene PrinerexArtTest41
	{
		get { return __all[37]; }
	}

	public static Scene PrinerexArtTest42
	{
		get { return __all[38]; }
	}

	public static Scene PrinerexArtTest43
	{
		get { return __all[39]; }
	}

	public static Scene PrinerexArtTest44
	{
		get { return __all[40]; }
	}

	public static Scene PrinerexArtTest45
	{
		get { return __all[41]; }
	}

	public static Scene PrinerexArtTest46
	{
		get { return __all[42]; }
	}

	public static Scene PrinerexArtTest47
	{
		get { return __all[43]; }
	}

	public static Scene PrinerexArtTest48
	{
		get { return __all[44]; }
	}

	public static Scene PrinerexArtTest49
	{
		get { return __all[45]; }
	}

	public static Scene PrinerexArtTest50
	{
		get { return __all[46]; }
	}

	/// <summary>
	/// 51 is absent, so from 52 through 62 position is the numeral minus five: 52 at 47 and 62 at
	/// 57.
	/// </summary>
	public static Scene PrinerexArtTest52
	{
		get { return __all[47]; }
	}

	public static Scene PrinerexArtTest53
	{
		get { return __all[48]; }
	}

	public static Scene PrinerexArtTest54
	{
		get { return __all[49]; }
	}

	public static Scene PrinerexArtTest55
	{
		get { return __all[50]; }
	}

	public static Scene PrinerexArtTest56
	{
		get { return __all[51]; }
	}

	public static Scene PrinerexArtTest57
	{
		get { return __all[52]; }
	}

	public static Scene PrinerexArtTest58
	{
		get { return __all[53]; }
	}

	public static Scene PrinerexArtTest59
	{
		get { return __all[54]; }
	}

	public static Scene PrinerexArtTest60
	{
		get { return __all[55]; }
	}

	public static Scene PrinerexArtTest61
	{
		get { return __all[56]; }
	}

	public static Scene PrinerexArtTest62
	{
		get { return __all[57]; }
	}

	/// <summary>
	/// The numbered run ends at slot 57, so the remaining names continue from 58 with no relation
	/// between numeral and position.
	/// </summary>
	public static Scene AlnefenCodeTest
	{
		get { return __all[58]; }
	}

	public static Scene AlnefenCodeTest02
	{
		get { return __all[59]; }
	}

	/// <summary>
	/// Z01_L01 takes slot 60, directly before the A_ block.
	/// </summary>
	public static Scene Z01_L01
	{
		get { return __all[60]; }
	}

	/// <summary>
	/// Each A_nn sits at 60 plus its numeral: A_01 at 61 and A_27 at 87, the last slot of the
	/// 88-entry array.
	/// </summary>
	public static Scene A_01
	{
		get { return __all[61]; }
	}

	public static Scene A_02
	{
		get { return __all[62]; }
	}

	public static Scene A_03
	{
		get { return __all[63]; }
	}

	public static Scene A_04
	{
		get { return __all[64]; }
	}

	public static Scene A_05
	{
		get { return __all[65]; }
	}

	public static Scene A_06
	{
		get { return __all[66]; }
	}

	public static Scene A_07
	{
		get { return __all[67]; }
	}

	public static Scene A_08
	{
		get { return __all[68]; }
	}

	public static Scene A_09
	{
		get { return __all[69]; }
	}

	public static Scene A_10
	{
		get { return __all[70]; }
	}

	public static Scene A_11
	{
		get { return __all[71]; }
	}

	public static Scene A_12
	{
		get { return __all[72]; }
	}

	public static Scene A_13
	{
		get { return __all[73]; }
	}

	public static Scene A_14
	{
		get { return __all[74]; }
	}

	public static Scene A_15
	{
		get { return __all[75]; }
	}

	public static Scene A_16
	{
		get { return __all[76]; }
	}

	public static Scene A_17
	{
		get { return __all[77]; }
	}

	public static Scene A_18
	{
		get { return __all[78]; }
	}

	public static Scene A_19
	{
		get { return __all[79]; }
	}

	public static Scene A_20
	{
		get { return __all[80]; }
	}

	public static Scene A_21
	{
		get { return __all[81]; }
	}

	public static Scene A_22
	{
		get { return __all[82]; }
	}

	public static Scene A_23
	{
		get { return __all[83]; }
	}

	public static Scene A_24
	{
		get { return __all[84]; }
	}

	public static Scene A_25
	{
		get { return __all[85]; }
	}

	public static Scene A_26
	{
		get { return __all[86]; }
	}

	public static Scene A_27
	{
		get { return __all[87]; }
	}

	/// <summary>
	/// Returns the shared list itself rather than a copy, so callers iterating it get all 88 scenes
	/// in index order.
	/// </summary>
	public static IList<Scene> All { get { return __all; } }
	/// <summary>
	/// Wrapping the array in a ReadOnlyCollection makes Add, Remove or index assignment through All
	/// throw NotSupportedException. The array order here is the source of truth for every property
	/// index above.
	/// </summary>
	private static IList<Scene> __all = new ReadOnlyCollection<Scene>(new [] { new Scene("Systems", 0), new Scene("PrinerexArtTest", 1), new Scene("PrinerexArtTest02", 2), new Scene("PrinerexArtTest03", 3), new Scene("PrinerexArtTest04", 4), new Scene("PrinerexArtTest06", 5), new Scene("PrinerexArtTest07", 6), new Scene("PrinerexArtTest08", 7), new Scene("PrinerexArtTest10", 8), new Scene("PrinerexArtTest11", 9), new Scene("PrinerexArtTest12", 10), new Scene("PrinerexArtTest13", 11), new Scene("PrinerexArtTest14", 12), new Scene("PrinerexArtTest15", 13), new Scene("PrinerexArtTest16", 14), new Scene("PrinerexArtTest17", 15), new Scene("PrinerexArtTest18", 16), new Scene("PrinerexArtTest21", 17), new Scene("PrinerexArtTest22", 18), new Scene("PrinerexArtTest23", 19), new Scene("PrinerexArtTest24", 20), new Scene("PrinerexArtTest25", 21), new Scene("PrinerexArtTest26", 22), new Scene("PrinerexArtTest27", 23), new Scene("PrinerexArtTest28", 24), new Scene("PrinerexArtTest29", 25), new Scene("PrinerexArtTest30", 26), new Scene("PrinerexArtTest31", 27), new Scene("PrinerexArtTest32", 28), new Scene("PrinerexArtTest33", 29), new Scene("PrinerexArtTest34", 30), new Scene("PrinerexArtTest35", 31), new Scene("PrinerexArtTest36", 32), new Scene("PrinerexArtTest37", 33), new Scene("PrinerexArtTest38", 34), new Scene("PrinerexArtTest39", 35), new Scene("PrinerexArtTest40", 36), new Scene("PrinerexArtTest41", 37), new Scene("PrinerexArtTest42", 38), new Scene("PrinerexArtTest43", 39), new Scene("PrinerexArtTest44", 40), new Scene("PrinerexArtTest45", 41), new Scene("PrinerexArtTest46", 42), new Scene("PrinerexArtTest47", 43), new Scene("PrinerexArtTest48", 44), new Scene("PrinerexArtTest49", 45), new Scene("PrinerexArtTest50", 46), new Scene("PrinerexArtTest52", 47), new Scene("PrinerexArtTest53", 48), new Scene("PrinerexArtTest54", 49), new Scene("PrinerexArtTest55", 50), new Scene("PrinerexArtTest56", 51), new Scene("PrinerexArtTest57", 52), new Scene("PrinerexArtTest58", 53), new Scene("PrinerexArtTest59", 54), new Scene("PrinerexArtTest60", 55), new Scene("PrinerexArtTest61", 56), new Scene("PrinerexArtTest62", 57), new Scene("AlnefenCodeTest", 58), new Scene("AlnefenCodeTest02", 59), new Scene("Z01_L01", 60), new Scene("A_01", 61), new Scene("A_02", 62), new Scene("A_03", 63), new Scene("A_04", 64), new Scene("A_05", 65), new Scene("A_06", 66), new Scene("A_07", 67), new Scene("A_08", 68), new Scene("A_09", 69), new Scene("A_10", 70), new Scene("A_11", 71), new Scene("A_12", 72), new Scene("A_13", 73), new Scene("A_14", 74), new Scene("A_15", 75), new Scene("A_16", 76), new Scene("A_17", 77), new Scene("A_18", 78), new Scene("A_19", 79), new Scene("A_20", 80), new Scene("A_21", 81), new Scene("A_22", 82), new Scene("A_23", 83), new Scene("A_24", 84), new Scene("A_25", 85), new Scene("A_26", 86), new Scene("A_27", 87) });
}
