/// <summary>
/// Builds a template file path by putting the given filename after a fixed templates folder path.
/// </summary>
public class ApiGenConfig
{
	public const string TemplatesFolderPath = "Assets/SocialGameFramework/Core/Scripts/ApiSystem/Templates/";

	#region Util Methods

	public static string GetTemplatePath(string filename)
	{
		return TemplatesFolderPath + filename;
	}

	#endregion Util Methods

}
