/// <summary>
/// プレイヤーの基本データ(id、名前、プレイヤーコード)
/// </summary>
public class PlayerCoreData : AbstractData
{
	/// <summary>
	/// These are the key strings looked up in the underlying data, so renaming them breaks reading
	/// of the name and the player code.
	/// </summary>
	private const string KeyName = "name";
	private const string KeyPlayerCode = "player_code";

	public string name
	{
		get { return GetString(KeyName); }
	}

	public int playerCode
	{
		get { return GetInt(KeyPlayerCode); }
	}
}
