/// <summary>
/// MasterDataを管理するクラス
/// </summary>
public class MasterDataManager
{
    /// <summary>
    /// 唯一のクラスインスタンスを取得する
    /// </summary>
    /// <returns>MasterDataManagerクラスの唯一のインスタンス</returns>
    public static MasterDataManager instance
    {
        get
        {
            // Fetched from SingletonContainer on each access.
            return SingletonContainer.GetInstance<MasterDataManager>();
        }
    }
    
    /// <summary>
    /// Settable only inside this class.
    /// </summary>
    public long masterDataVersion { get; private set; }
}
