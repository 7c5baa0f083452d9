/// <summary>
/// IDataInspectorの行の書式
/// </summary>
public static class DataInspector
{
	/// <summary>
	/// 名前の次の行に値(パスなど長い値用)
	/// </summary>
	public const string Format1 = "{0}:\n  {1}\n";

	/// <summary>
	/// 名前と値を一行に
	/// </summary>
	public const string Format2 = "{0}: {1}\n";

	public static string Format2Text(string label, object value)
	{
		return string.Format(Format2, label, value);
	}
}
