/// <summary>
/// SectionDataを管理するクラス
/// </summary>
public class SectionDataManager
{
    /// <summary>
    /// 唯一のクラスインスタンスを取得する
    /// </summary>
    /// <returns>SectionDataManagerクラスの唯一のインスタンス</returns>
    public static SectionDataManager instance
    {
        get
        {
            // Shared instance that holds no state of its own.
            return SingletonContainer.GetInstance<SectionDataManager>();
        }
    }
}
