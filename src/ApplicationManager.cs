/// <summary>
/// アプリケーション情報を管理するクラス
/// </summary>
public class ApplicationManager
{
    /// <summary>
    /// 唯一のクラスインスタンスを取得する
    /// </summary>
    /// <returns>ApplicationManagerクラスの唯一のインスタンス</returns>
    public static ApplicationManager instance
    {
        get
        {
            // Fetched from SingletonContainer on each access instead of being cached here.
            return SingletonContainer.GetInstance<ApplicationManager>();
        }
    }

    // バージョンデータ
    public VersionData versionData { get; private set; }

    // バージョンデータのセット
    public void SetVersionData(VersionData versionData)
    {
        // versionData stays null until this is called; no other member here writes it.
        this.versionData = versionData;
    }
}
