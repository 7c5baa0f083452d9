/// <summary>
/// Thin wrappers; the range rules live in NORRENIAMath.
/// </summary>
public static class IntExtensions {

	/// <summary>
	/// 剰余を取る
	/// 通常の < thisVal % modBy >では、負数を与えた時に特殊な挙動を取るが、<br/>
	/// 本関数では、「必ず0以上 modBy未満の値」を返す<br/>
	/// </summary>
	/// <param name="thisVal">This value.</param>
	/// <param name="modBy">Mod by.</param>
	public static int Mod(this int thisVal, int modBy) {
		return NORRENIAMath.Mod( thisVal, modBy );
	}

	/// <summary>
	/// インデックスを加算しループさせる．和をとり剰余する．負数をmodする.
	/// </summary>
	/// <returns>The and mod.</returns>
	/// <param name="thisVal">This value.</param>
	/// <param name="addVal">Add value.</param>
	/// <param name="modBy">モジュラス.</param>
	public static int AddAndMod(this int thisVal, int addVal, int modBy) {
		return NORRENIAMath.AddAndMod( thisVal, addVal, modBy );
	}
}
