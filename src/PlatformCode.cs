/// <summary>
/// Names the two mobile platforms, iOS and Android, as enum values.
/// </summary>
public enum PlatformCode {
	IOS,
	Android,
}
