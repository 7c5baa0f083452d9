/// <summary>
/// デバッグ画面のコンフィグページに表示する情報
/// </summary>
public interface IDataInspector
{
	/// <summary>
	/// Category that the inspector is grouped under.
	/// </summary>
	string dataInspectorCategory { get; }
	string title { get; }
	/// <summary>
	/// Body text; DataInspector's Format1 and Format2 give the shapes of its lines.
	/// </summary>
	string configText { get; }
}
