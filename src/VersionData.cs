/// <summary>
/// APIレスポンスのversion部分
/// </summary>
public class VersionData : DataObject
{
}
