/// <summary>
/// 更新のあったプレイヤーデータ
/// </summary>
public class PlayerUpdateData : PlayerData
{
	public PlayerUpdateData(string json) : base(json)
	{
	}
}
