/// <summary>
/// Unityの情報を表示するIDataInspector。カテゴリは"Default"
/// </summary>
public abstract class UnityDataInspector : IDataInspector
{
	/// <summary>
	/// Because this is not virtual, subclasses cannot override the "Default" category; they supply
	/// only the title and config text.
	/// </summary>
	public string dataInspectorCategory { get { return "Default"; } }
	public abstract string title { get; }
	public abstract string configText { get; }
}
