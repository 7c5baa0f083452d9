/// <summary>
/// PlayerDataを管理するクラス
/// </summary>
public class PlayerDataManager : PlayerDataManagerBase
{
    public static PlayerDataManager instance
    {
        get
        {
            // Shared instance; constructing it also runs the Initialize hook.
            return SingletonContainer.GetInstance<PlayerDataManager>();
        }
    }
}
