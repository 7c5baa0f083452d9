/// <summary>
/// ログイン時などに受け取るプレイヤーの全データ
/// </summary>
public class PlayerFullData : PlayerData
{
	public PlayerFullData(string json) : base(json)
	{
	}
}
