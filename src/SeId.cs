/*
 * Lists the sound-effect ids as shared SoundId instances. Se001Ok through Se100 carry ids 1 to
 * 100, each equal to the number in its field name and filename, such as Se042 with 42 and SE_042.
 * Ok and Cancel are aliases for Se001Ok and Se002Cancel, None builds a fresh id-0 instance on each
 * read, and clip names use the se_{0} format. Because the type declares a static constructor, all
 * static fields and the log line run together the first time any static member is read or an
 * instance is made.
 */
using UnityEngine;

public class SeId : SoundId {

	/// <summary>
	/// _Ok and _Cancel start as their own instances with ids 1 and 2. The static constructor then
	/// replaces them, so Ok and Cancel return Se001Ok and Se002Cancel instead of these first
	/// objects.
	/// </summary>
	private static SeId _Ok = new SeId(1, "");
	private static SeId _Cancel = new SeId(2, "");
	public static readonly SeId Se001Ok = new SeId(1, "SE_001_ok");
	public static readonly SeId Se002Cancel = new SeId(2, "SE_002_cancel");
	public static readonly SeId Se003 = new SeId(3, "SE_003");
	public static readonly SeId Se004 = new SeId(4, "SE_004");
	public static readonly SeId Se005 = new SeId(5, "SE_005");
	public static readonly SeId Se006 = new SeId(6, "SE_006");
	public static readonly SeId Se007 = new SeId(7, "SE_007");
	public static readonly SeId Se008 = new SeId(8, "SE_008");
	public static readonly SeId Se009 = new SeId(9, "SE_009");
	public static readonly SeId Se010 = new SeId(10, "SE_010");
	public static readonly SeId Se011 = new SeId(11, "SE_011");
	public static readonly SeId Se012 = new SeId(12, "SE_012");
	public static readonly SeId Se013 = new SeId(13, "SE_013");
	public static readonly SeId Se014 = new SeId(14, "SE_014");
	public static readonly SeId Se015 = new SeId(15, "SE_015");
	public static readonly SeId Se016 = new SeId(16, "SE_016");
	public static readonly SeId Se017 = new SeId(17, "SE_017");
	public static readonly SeId Se018 = new SeId(18, "SE_018");
	public static readonly SeId Se019 = new SeId(19, "SE_019");
	public static readonly SeId Se020 = new SeId(20, "SE_020");
	public static readonly SeId Se021 = new SeId(21, "SE_021");
	public static readonly SeId Se022 = new SeId(22, "SE_022");
	public static readonly SeId Se023 = new SeId(23, "SE_023");
	public static readonly SeId Se024 = new SeId(24, "SE_024");
	public static readonly SeId Se025 = new SeId(25, "SE_025");
	public static readonly SeId Se026 = new SeId(26, "SE_026");
	public static readonly SeId Se027 = new SeId(27, "SE_027");
	public static readonly SeId Se028 = new SeId(28, "SE_028");
	public static readonly SeId Se029 = new SeId(29, "SE_029");
	public static readonly SeId Se030 = new SeId(30, "SE_030");
	public static readonly SeId Se031 = new SeId(31, "SE_031");
	public static readonly SeId Se032 = new SeId(32, "SE_032");
	public static readonly SeId Se033 = new SeId(33, "SE_033");
	public static readonly SeId Se034 = new SeId(34, "SE_034");
	public static readonly SeId Se035 = new SeId(35, "SE_035");
	public static readonly SeId Se036 = new SeId(36, "SE_036");
	public static readonly SeId Se037 = new SeId(37, "SE_037");
	public static readonly SeId Se038 = new SeId(38, "SE_038");
	public static readonly SeId Se039 = new SeId(39, "SE_039");
	public static readonly SeId Se040 = new SeId(40, "SE_040");
	public static readonly SeId Se041 = new SeId(41, "SE_041");
	public static readonly SeId Se042 = new SeId(42, "SE_042");
	public static readonly SeId Se043 = new SeId(43, "SE_043");
	public static readonly SeId Se044 = new SeId(44, "SE_044");
	public static readonly SeId Se045 = new SeId(45, "SE_045");
	public static readonly SeId Se046 = new SeId(46, "SE_046");
	public static readonly SeId Se047 = new SeId(47, "SE_047");
	public static readonly SeId Se048 = new SeId(48, "SE_048");
	public static readonly SeId Se049 = new SeId(49, "SE_049");
	public static readonly SeId Se050 = new SeId(50, "SE_050");
	public static readonly SeId Se051 = new SeId(51, "SE_051");
	public static readonly SeId Se052 = new SeId(52, "SE_052");
	public static readonly SeId Se053 = new SeId(53, "SE_053");
	public static readonly SeId Se054 = new SeId(54, "SE_054");
	public static readonly SeId Se055 = new SeId(55, "SE_055");
	public static readonly SeId Se056 = new SeId(56, "SE_056");
	public static readonly SeId Se057 = new SeId(57, "SE_057");
	public static readonly SeId Se058 = new SeId(58, "SE_058");
	public static readonly SeId Se059 = new SeId(59, "SE_059");
	public static readonly SeId Se060 = new SeId(60, "SE_060");
	public static readonly SeId Se061 = new SeId(61, "SE_061");
	public static readonly SeId Se062 = new SeId(62, "SE_062");
	public static readonly SeId Se063 = new SeId(63, "SE_063");
	public static readonly SeId Se064 = new SeId(64, "SE_064");
	public static readonly SeId Se065 = new SeId(65, "SE_065");
	public static readonly SeId Se066 = new SeId(66, "SE_066");
	public static readonly SeId Se067 = new SeId(67, "SE_067");
	public static readonly SeId Se068 = new SeId(68, "SE_068");
	public static readonly SeId Se069 = new SeId(69, "SE_069");
	public static readonly SeId Se070 = new SeId(70, "SE_070");
	public static readonly SeId Se071 = new SeId(71, "SE_071");
	public static readonly SeId Se072 = new SeId(72, "SE_072");
	public static readonly SeId Se073 = new SeId(73, "SE_073");
	public static readonly SeId Se074 = new SeId(74, "SE_074");
	public static readonly SeId Se075 = new SeId(75, "SE_075");
	public static readonly SeId Se076 = new SeId(76, "SE_076");
	public static readonly SeId Se077 = new SeId(77, "SE_077");
	public static readonly SeId Se078 = new SeId(78, "SE_078");
	public static readonly SeId Se079 = new SeId(79, "SE_079");
	public static readonly SeId Se080 = new SeId(80, "SE_080");
	public static readonly SeId Se081 = new SeId(81, "SE_081");
	public static readonly SeId Se082 = new SeId(82, "SE_082");
	public static readonly SeId Se083 = new SeId(83, "SE_083");
	public static readonly SeId Se084 = new SeId(84, "SE_084");
	public static readonly SeId Se085 = new SeId(85, "SE_085");
	public static readonly SeId Se086 = new SeId(86, "SE_086");
	public static readonly SeId Se087 = new SeId(87, "SE_087");
	public static readonly SeId Se088 = new SeId(88, "SE_088");
	public static readonly SeId Se089 = new SeId(89, "SE_089");
	public static readonly SeId Se090 = new SeId(90, "SE_090");
	public static readonly SeId Se091 = new SeId(91, "SE_091");
	public static readonly SeId Se092 = new SeId(92, "SE_092");
	public static readonly SeId Se093 = new SeId(93, "SE_093");
	public static readonly SeId Se094 = new SeId(94, "SE_094");
	public static readonly SeId Se095 = new SeId(95, "SE_095");
	public static readonly SeId Se096 = new SeId(96, "SE_096");
	public static readonly SeId Se097 = new SeId(97, "SE_097");
	public static readonly SeId Se098 = new SeId(98, "SE_098");
	public static readonly SeId Se099 = new SeId(99, "SE_099");
	/// <summary>
	/// Se100 is the last entry. Ids 1 to 100 have no gaps, and each is used by exactly one public
	/// field.
	/// </summary>
	public static readonly SeId Se100 = new SeId(100, "SE_100");

	/// <summary>
	/// The constructor is public, so callers can build ids outside this table; both arguments go to
	/// SoundId as given.
	/// </summary>
	public SeId(long id, string localFilename) : base (id, localFilename) {}
	static SeId() {
		Debug.Log("SeId StaticConstractor -in-");
		// Field initializers run in textual order before this body, so Se001Ok and Se002Cancel are
		// already built when they are copied here. A field initializer for _Ok placed above
		// Se001Ok's declaration would copy null instead.
		_Ok = Se001Ok;
		_Cancel = Se002Cancel;
	}

	/// <summary>
	/// Sound-effect clip names use the se_ prefix, which sets them apart from BgmId's bgm_ and
	/// VoiceId's voice_ formats.
	/// </summary>
	protected override string clipNameFormat {
		get {return "se_{0}";}
	}

	/// <summary>
	/// Returns a new instance on every read, so two reads give two distinct objects, unlike
	/// BgmId.None and VoiceId.None, which are single shared fields.
	/// </summary>
	public static SeId None {
		get {return new SeId(0, string.Empty);}
	}
	public static SeId Ok {
		// After type initialization, _Ok is the same object as Se001Ok.
		get {return _Ok;}
	}
	public static SeId Cancel {
		// Once the static constructor has run, _Cancel is the same object as Se002Cancel.
		get {return _Cancel;}
	}
}
