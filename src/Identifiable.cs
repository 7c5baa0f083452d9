/// <summary>
/// idを持つデータ
/// </summary>
public interface Identifiable
{
	int id { get; }
}
