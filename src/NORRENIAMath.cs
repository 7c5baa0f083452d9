/// <summary>
/// Remainder helpers whose results stay from 0 up to modBy minus 1 when modBy is positive.
/// </summary>
public static class NORRENIAMath {

	/// <summary>
	/// 必ず0以上modBy未満の剰余を返す
	/// </summary>
	public static int Mod(int val, int modBy) {
		int result = val % modBy;
		// Mod(-1, 3): -1 % 3 is -1, and adding 3 gives 2. A modBy of 0 throws
		// DivideByZeroException.
		return result < 0 ? result + modBy : result;
	}

	/// <summary>
	/// 加算してから剰余を取る
	/// </summary>
	public static int AddAndMod(int val, int addVal, int modBy) {
		return Mod(val + addVal, modBy);
	}
}
