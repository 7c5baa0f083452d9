/// <summary>
/// APIレスポンスのresult部分
/// </summary>
public class ApiResult : DataObject
{
}
