/// <summary>
/// マイグレーション。versionCodeのバージョンに上がる時に一度だけExecuteされる
/// </summary>
public interface IMigrator {
	int versionCode { get; }
	void Execute();
}
