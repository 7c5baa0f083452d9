/*
 * Lists background music ids as shared SoundId instances: None at id 0, and Bgm001Title to
 * Bgm024BattleResult at ids 1 to 24, each id matching the number in its field name. Clip names use
 * the bgm_{0} format, and the static constructor only logs, after every field has been built.
 */
using UnityEngine;

public class BgmId : SoundId {

	public static readonly BgmId None = new BgmId(0, string.Empty);
	/// <summary>
	/// Filenames start with BGM_, the three-digit id and the field-name label, followed by a
	/// further suffix; Bgm014 is the only entry without a label.
	/// </summary>
	public static readonly BgmId Bgm001Title  = new BgmId(1, "BGM_001_Title_game_maoudamashii_1_battle02");
	public static readonly BgmId Bgm002Mypage = new BgmId(2, "BGM_002_Mypage_game_maoudamashii_4_field03");
	public static readonly BgmId Bgm003Quest  = new BgmId(3, "BGM_003_Quest_game_maoudamashii_4_field11");
	public static readonly BgmId Bgm004Character = new BgmId(4, "BGM_004_Character_game_maoudamashii_5_castle03");
	public static readonly BgmId Bgm005Powerup = new BgmId(5, "BGM_005_Powerup_game_maoudamashii_1_battle08");
	public static readonly BgmId Bgm006Evolution = new BgmId(6, "BGM_006_Evolution_game_maoudamashii_1_battle14");
	public static readonly BgmId Bgm007Revolution = new BgmId(7, "BGM_007_Revolution_game_maoudamashii_1_battle20");
	public static readonly BgmId Bgm008Shop = new BgmId(8, "BGM_008_Shop_game_maoudamashii_5_town12");
	public static readonly BgmId Bgm009Gacha = new BgmId(9, "BGM_009_Gacha_game_maoudamashii_5_casino01");
	public static readonly BgmId Bgm010FriendGacha = new BgmId(10, "BGM_010_FriendGacha_game_maoudamashii_4_vehicle03");
	public static readonly BgmId Bgm011SpecialGacha = new BgmId(11, "BGM_011_SpecialGacha_game_maoudamashii_4_vehicle01");
	public static readonly BgmId Bgm012EventGacha = new BgmId(12, "BGM_012_EventGacha_game_maoudamashii_4_vehicle02");
	public static readonly BgmId Bgm013Friend = new BgmId(13, "BGM_013_Friend_game_maoudamashii_5_village05");
	public static readonly BgmId Bgm014 = new BgmId(14, "");
	public static readonly BgmId Bgm015StoryBattle = new BgmId(15, "BGM_015_StoryBattle_game_maoudamashii_4_field01");
	public static readonly BgmId Bgm016EventBattle = new BgmId(16, "BGM_016_EventBattle_game_maoudamashii_4_field09");
	public static readonly BgmId Bgm017StoryBattleM = new BgmId(17, "BGM_017_StoryBattleM_game_maoudamashii_4_field01");
	public static readonly BgmId Bgm018EventBattleM = new BgmId(18, "BGM_018_EventBattleM_game_maoudamashii_4_field09");
	public static readonly BgmId Bgm019StoryBattleMBoss = new BgmId(19, "BGM_019_StoryBattleMBoss_game_maoudamashii_1_battle02b");
	public static readonly BgmId Bgm020EventBattleMBoss = new BgmId(20, "BGM_020_EventBattleMBoss_game_maoudamashii_1_battle17");
	public static readonly BgmId Bgm021StoryBattleBoss = new BgmId(21, "BGM_021_StoryBattleBoss_game_maoudamashii_2_boss01");
	public static readonly BgmId Bgm022EventBattleBoss = new BgmId(22, "BGM_022_EventBattleBoss_game_maoudamashii_2_boss06");
	public static readonly BgmId Bgm023BattleClear = new BgmId(23, "BGM_023_BattleClear_game_maoudamashii_9_jingle02");
	public static readonly BgmId Bgm024BattleResult = new BgmId(24, "BGM_024_BattleResult_game_maoudamashii_4_field11");

	/// <summary>
	/// The constructor is public, so ids outside this table can be made elsewhere; the id and
	/// filename go to SoundId as given.
	/// </summary>
	public BgmId(long id, string localFilename) : base (id, localFilename) {}
	/// <summary>
	/// Because the type declares an explicit static constructor, the runtime builds all these
	/// fields only once, on first use of any static member or first instance, and the log line
	/// marks that moment.
	/// </summary>
	static BgmId() {
		Debug.Log("BgmId StaticConstractor -in-");
	}

	/// <summary>
	/// Background music clip names use the bgm_ prefix, which is distinct from the se_ and voice_
	/// formats of the other SoundId types.
	/// </summary>
	protected override string clipNameFormat {
		get {return "bgm_{0}";}
	}
}
