/// <summary>
/// フレームワークで使うPlayerPrefsのキー
/// </summary>
public static class NORRENIAPlayerPrefsKey {
	/// <summary>
	/// These strings are the stored key names; renaming one leaves data saved under the old key
	/// unread.
	/// </summary>
	public const string Token = "token";
	public const string PlayerId = "player_id";
	public const string PlayerName = "player_name";
	public const string PlayerCode = "player_code";
	public const string PlayerGuid = "player_guid";
	public const string LastMigrationRunVersionCode = "last_migration_run_version_code";
	/// <summary>
	/// Index keys for the debug screen, so the debug screen's page and inspector choices have a
	/// stored key too.
	/// </summary>
	public const string CurrentDebugScreenPageIndex = "current_debug_screen_page_index";
	public const string CurrentDataInspectorPageIndex = "current_data_inspector_page_index";
	/// <summary>
	/// Holds the raw index that ButtonDebugScreenPage reduces with Mod by its category count.
	/// </summary>
	public const string CurrentDebugButtonCategoryIndex = "current_debug_button_category_index";
}
