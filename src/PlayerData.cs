/// <summary>
/// プレイヤーデータ
/// </summary>
public class PlayerData : DataObject
{
	private const string KeyCoreData = "core_data";

	public PlayerData()
	{
	}

	public PlayerData(string json) : base(json)
	{
	}

	public PlayerCoreData coreData
	{
		// Calls GetDataObject on every read, asking for the entry under "core_data" as a
		// PlayerCoreData.
		get { return GetDataObject<PlayerCoreData>(KeyCoreData); }
	}
}
