/*
 * Reads build metadata from text assets in a BuildInfo folder under Resources: build time, full
 * and short commit hash, author name, author date and title. Each property loads its asset again
 * on every read, with nothing cached, and returns an empty string when the asset is missing.
 */
using UnityEngine;

public class BuildInfo {

	protected const string BuildInfoFolderPath = "BuildInfo/";

	/// <summary>
	/// The paths are relative to Resources and have no file extension, which is the form
	/// Resources.Load expects.
	/// </summary>
	protected const string BuildDateTimeFilePath = BuildInfoFolderPath + "BuildDateTime";
	protected const string GitCommitHashFilePath = BuildInfoFolderPath + "GitCommitHash";
	protected const string GitShortCommitHashFilePath = BuildInfoFolderPath + "GitShortCommitHash";
	protected const string GitAuthorNameFilePath = BuildInfoFolderPath + "GitAuthorName";
	protected const string GitAuthorDateFilePath = BuildInfoFolderPath + "GitAuthorDate";
	protected const string GitTitleFilePath = BuildInfoFolderPath + "GitTitle";

	public static string buildDataTime
	{
		get
		{
			return GetResourceText (BuildDateTimeFilePath);
		}
	}

	public static string gitCommitHash
	{
		get
		{
			return GetResourceText (GitCommitHashFilePath);
		}
	}


	public static string gitShortCommitHash
	{
		get
		{
			return GetResourceText (GitShortCommitHashFilePath);
		}
	}

	public static string gitAuthorName
	{
		get
		{
			return GetResourceText (GitAuthorNameFilePath);
		}
	}

	public static string gitAuthorDate
	{
		get
		{
			return GetResourceText (GitAuthorDateFilePath);
		}
	}

	public static string gitTitle
	{
		get
		{
			return GetResourceText (GitTitleFilePath);
		}
	}


	static string GetResourceText(string resourcePath)
	{
		var textAsset = Resources.Load(resourcePath) as TextAsset;

		// The as-cast means an asset at this path that is not a TextAsset also counts as missing.
		return textAsset != null ? textAsset.text : string.Empty;
	}
}
