/// <summary>
/// デバッグ画面のボタンページに並ぶボタン
/// </summary>
public interface IDebugButtonConfig
{
	string GetCategory();
	string GetLabelText();
	void OnClicked();
}
