/// <summary>
/// Base class for API services. It gives subclasses static shortcuts to the shared manager,
/// asset-bundle and loader singletons, and it reads each singleton's instance again on every
/// access. It also has a helper that returns whatever ApiSender.Create yields.
/// </summary>
public abstract class AbstractApiService
{
	protected static ApplicationManager applicationManager { get { return ApplicationManager.instance; } }
	protected static MasterDataManager masterDataManager { get { return MasterDataManager.instance; } }
	protected static PlayerDataManager playerDataManager { get { return PlayerDataManager.instance; } }
	protected static SectionDataManager sectionDataManager { get { return SectionDataManager.instance; } }
	protected static AssetBundleManager assetBundleManager { get { return MonoBehaviourSingleton<AssetBundleManager>.instance; } }
	protected static AssetBundleLoader assetBundleLoader { get { return MonoBehaviourSingleton<AssetBundleLoader>.instance; } }

	#region Instancing and Initializing

	protected static ApiSender GetApiSender()
	{
		return ApiSender.Create();
	}

	#endregion Instancing and Initializing
}
