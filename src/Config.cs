using UnityEngine;
using System;

/// <summary>
/// 開発者が変更する倍有りそうな定数を定義しておく
/// </summary>
public class Config : ConfigBase
{
	/// <summary>
	/// 日時のフォーマット
	/// </summary>
	public const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss";

	/// <summary>
	/// プロジェクト名
	/// </summary>
	/// <value>The name of the project.</value>
	protected override string projectName { get { return "ParticleCatalog"; } }
	
	/// <summary>
	/// プロダクト名
	/// （これの小文字を各所で利用する為、PlayerPrefsのサフィックスなどにも使われている）
	/// </summary>
	/// <value>The name of the product.</value>
	protected override string productName { get { return "ParticleCatalog"; } }

	protected override string productNameBuild { get { return "Unityパーティクルカタログ"; } }
	
	/// <summary>
	/// プロダクトのバンドルID
	/// </summary>
	/// <value>The bundle identifier.</value>
	protected override string bundleId { get { return "jp.selrabex.unity.particlecatalog"; } }
	
	/// <summary>
	/// このアプリのバージョン
	/// </summary>
	/// <value>The bundle version.</value>
	protected override string bundleVersion { get { return "1.1.2"; } }
	
	/// <summary>
	/// GoogleAnalyticsのトラッキングID
	/// </summary>
	/// <value>The google analytics traking identifier.</value>
	protected override string googleAnalyticsTrakingId { get { return "UA-XXXXXXXX-X"; } }
	
	/// <summary>
	/// GooglePlayの公開鍵（課金処理に使われる）
	///  課金処理を実装する場合は、ここにGooglePlay側の公開鍵を埋め込む
	///  課金処理を実装しない場合はこのまま
	/// </summary>
	/// <value>The google play public key.</value>
	protected override string googlePlayPublicKey { get { return string.Empty; } }
	
	/// <summary>
	/// UnityさいどのプロジェクトID
	///  CrashReportingやUnityAnalyticsに使われているIDをここにコピペ
	///  Config.csを複数プロジェクトで利用した場合、ここの値を変更すれば簡単に別サーバーに切り替えられる。
	/// </summary>
	/// <value>The unity services project identifier.</value>
	protected override string unityServicesProjectId { get { return "YOUR_UNITY_PROJECT_ID"; } }

	/// <summary>
	/// (singleton)インスタンスを返す
	/// </summary>
	/// <value>The instance.</value>
	public static Config instance{
		get{
			return SingletonContainer.GetInstance<Config>();
		}
	}

	/// <summary>
	/// 簡易的なアプリのバージョン表示文字列（アプリ内に埋め込む想定）
	/// </summary>
	/// <value>The app short description.</value>
	public static string AppShortDescription {
		get {
			return ProductName + " v" + BundleVersion + " commmithash:" + BuildInfo.gitShortCommitHash;
		}
	}
	
	/// <summary>
	/// プロジェクト名
	/// （これの小文字を各所で利用する為、PlayerPrefsのサフィックスなどにも使われている）
	/// </summary>
	/// <value>The name of the product.</value>
	public static string ProjectName {
		get{
			return instance.projectName;
		}
	}
	
	/// <summary>
	/// プロダクト名
	/// （これの小文字を各所で利用する為、PlayerPrefsのサフィックスなどにも使われている）
	/// </summary>
	/// <value>The name of the product.</value>
	public static string ProductName {
		get{
			return instance.productName;
		}
	}
	
	/// <summary>
	/// ビルド名（ファイル名の頭になる名前）
	/// （これの小文字を各所で利用する為、PlayerPrefsのサフィックスなどにも使われている）
	/// </summary>
	/// <value>The name of the product.</value>
	public static string ProductNameBuild {
		get{
			return instance.productNameBuild;
		}
	}
	
	/// <summary>
	/// プロダクトのバンドルID
	/// </summary>
	/// <value>The bundle identifier.</value>
	public static string BundleId
	{
		get{
			return instance.bundleId;
		}
	}

	/// <summary>
	/// アプリのバージョン
	/// </summary>
	/// <value>The bundle version.</value>
	public static string BundleVersion
	{
		get{
			return instance.bundleVersion;
		}
	}
	
	/// <summary>
	/// アプリのバージョン番号（比較用）
	/// </summary>
	/// <value>The bundle version code.</value>
	public static int BundleVersionCode {
		get {
			return instance.bundleVersionCode;
		}
	}
	
	/// <summary>
	/// GoogleAnalyticsの着目ID
	/// </summary>
	/// <value>The google analytics traking identifier.</value>
	public static string GoogleAnalyticsTrakingId
	{
		get{
			return instance.googleAnalyticsTrakingId;
		}
	}
	
	/// <summary>
	/// GooglePlayの公開鍵（課金処理に使われる）※利用しないならNull
	/// </summary>
	/// <value>The google play public key.</value>
	public static string GooglePlayPublicKey {
		get {
			return instance.googlePlayPublicKey;
		}
	}

	/// <summary>
	/// UnityさいどのプロジェクトID
	///  CrashReportingやUnityAnalyticsに使われているIDをここにコピペ
	/// </summary>
	/// <value>The unity services project identifier.</value>
	public static string UnityServicesProjectId {
		get {
			return instance.unityServicesProjectId;
		}
	}

	/// <summary>
	/// ゲームサーバーパス（ビルドオーダーで指定したパスが設定される）
	/// </summary>
	/// <value>The game server URL.</value>
	public static string GameServerUrl {
		get {
			return instance.gameServerUrl;
		}
	}
	
	/// <summary>
	/// アセットバンドルパス（ビルドオーダーで指定したパスが設定される）
	/// </summary>
	/// <value>The game server URL.</value>
	public static string AssetBundleUrl {
		get {
			return instance.assetBundleUrl;
		}
	}

	/// <summary>
	/// ConnectStoreManagerの初期化パラメータ
	/// </summary>
	/// <value>The purchase init parameter.</value>
	public static object PurchaseInitParameter {
		get {
			object parameter = null;
			if (isAndroid) {
				parameter = GooglePlayPublicKey;
			}
			return parameter;
		}
	}

	/// <summary>
	/// PlayerPrefs用途（既存に同名キーがあったら削除してください）のキー デフォルトは"プロダクト名_コード"
	/// </summary>
	/// <value>The player preference key.</value>
	public static string ProjectNameLower {
		get {
			return ProjectName.ToLowerInvariant();
		}
	}

	/// <summary>
	/// PlayerPrefsのキーのフォーマット
	/// </summary>
	/// <value>The player preference key.</value>
	static string PlayerPrefsKeyFormat {
		get {
			return ProjectNameLower + "_{0}";
		}
	}
	
	/// <summary>
	/// APIのURL
	/// </summary>
	/// <value>The API URL.</value>
	public static string ApiUrl {
		get {
			return GameServerUrl + "api/";
		}
	}
	
	
	/// <summary>
	/// アセットバンドルを取得する為に、プラットフォームに応じたフォルダ名を取得する
	/// </summary>
	/// <value>The prefabricated URL.</value>
	static string platformFolderName {
		get {
			string folderName = "standalone";
			if (Application.platform == RuntimePlatform.Android) {
				folderName = "android";
			} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
				folderName = "ios";
			}
			return folderName;
		}
	}
	
	/// <summary>
	/// パスを取得する為に基礎となるURLを取得する
	/// </summary>
	/// <value>The prefabricated zip URL.</value>
	public static string assetBundleBasePath {
		get {
			return AssetBundleUrl + platformFolderName + "/";
		}
	}
	
	/// <summary>
	/// デバッグビルド?
	/// </summary>
	/// <value>Is debug.</value>
	public static bool isDebug {
		get {
			bool isDebug = false;
			#if UNITY_EDITOR
			isDebug = true;
			#endif
			return isDebug;
		}
	}

	/// <summary>
	/// 実行中のプラットフォームに対応するプラットフォームコード
	/// </summary>
	/// <value>The platform code.</value>
	public static PlatformCode platformCode {
		get {
			return RuntimePlatformExtension.GetPlatformCode(Application.platform);
		}
	}
	
	/// <summary>
	/// iOSで実行中か
	/// </summary>
	/// <value>Is iOS.</value>
	public static bool isIOS {
		get {
			return Application.platform == RuntimePlatform.IPhonePlayer;
		}
	}
	
	/// <summary>
	/// Androidで実行中か
	/// </summary>
	/// <value>Is Android.</value>
	public static bool isAndroid {
		get {
			return Application.platform == RuntimePlatform.Android;
		}
	}
	
	/// <summary>
	/// エディタで実行中か
	/// </summary>
	/// <value>Is editor.</value>
	public static bool isEditor {
		get {
			bool isEditor = false;
			#if UNITY_EDITOR
			isEditor = true;
			#endif
			return isEditor;
		}
	}

	/// <summary>
	/// 現在のプロダクトのキーを返す
	/// </summary>
	/// <returns>The player preference key.</returns>
	public static string GetPlayerPrefsKey(string key) {
		return string.Format(PlayerPrefsKeyFormat, key);
	}

	/// <summary>
	/// 各プラットフォームに最適化されたアセットバンドルパスを返す
	/// </summary>
	/// <returns>The asset bundle file URL.</returns>
	/// <param name="assetName">Asset name.</param>
	/// <param name="hash">Hash.</param>
	public static string GetAssetBundleFileUrl(string assetName, Hash128 hash) {
		string url = assetBundleBasePath + assetName;
		url += string.Format("?hash={0}", hash);
		return url;
	}
}
