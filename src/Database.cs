/// <summary>
/// データベース
/// </summary>
public class Database
{
	public static Database instance
	{
		get { return SingletonContainer.GetInstance<Database>(); }
	}
}
