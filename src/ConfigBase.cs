/*
 * Holds per-project build settings as virtual properties with empty defaults and a version of
 * 0.0.0, and selects the active server. The chosen server is stored only by name in player
 * preferences. serverConfig looks that name up in a lazily built table from serverConfigList, and
 * uses a new AWSServerConfig when there is no match. gameServerUrl and assetBundleUrl read from
 * that selected config.
 */
using System.Collections.Generic;
using UnityEngine;

public class ConfigBase {

	protected virtual string projectName
	{
		get { return string.Empty; }
	}

    protected virtual string productName
    {
        get { return string.Empty; }
    }

	protected virtual string productNameBuild
	{
		get { return string.Empty; }
	}

    protected virtual string bundleId
    {
        get { return string.Empty; }
    }

    protected virtual string bundleVersion
    {
        get { return "0.0.0"; }
    }

    protected virtual int bundleVersionCode
    {
        // Derived from bundleVersion through ToVersionCode, so overriding bundleVersion alone also
        // changes this value.
        get { return bundleVersion.ToVersionCode(); }
    }

    protected virtual string googleAnalyticsTrakingId
    {
        get { return string.Empty; }
    }

    protected virtual string googlePlayPublicKey
    {
        get { return string.Empty; }
    }

    protected virtual string unityServicesProjectId
    {
        get { return string.Empty; }
    }

	protected string gameServerUrl
	{
		get { return serverConfig.gameServerUrl; }
	}

	protected string assetBundleUrl
	{
		get { return serverConfig.assetBundleUrl; }
	}

    ServerConfig defaultServerConfig
    {
        get
        {
            // Builds a new instance on every call.
            return new AWSServerConfig();
        }
    }

    string serverName
    {
        get { return PlayerPrefsX.GetString("serverName", string.Empty); }
        set { PlayerPrefsX.SetStringAndSave("serverName", value); }
    }

    public ServerConfig serverConfig 
    { 
        get
        {
            var result = defaultServerConfig;

            // An empty or unmatched stored name falls back to the default without any error.
            if (nameServerConfigDict.ContainsKey(serverName))
            {
                result = nameServerConfigDict[serverName];
            }

            return result;
        }

        set
        {
            // Only the name is saved, so a config can be found again only if serverConfigList
            // contains one with that name. Passing null throws at value.name.
            serverName = value.name;
        }
    }

	public virtual List<ServerConfig> serverConfigList
	{
		get
		{
			return ServerConfig.inAppServerConfigList;
		}
	}

	Dictionary<string, ServerConfig> _nameServerConfigDict;
	public Dictionary<string, ServerConfig> nameServerConfigDict
	{
		get
		{ 
			// Built once and then cached, so later changes to serverConfigList are not seen. When
			// two configs share a name, the later one in the list wins.
			if (_nameServerConfigDict == null)
			{
				Dictionary<string, ServerConfig> result = new Dictionary<string, ServerConfig>(); 

				serverConfigList.ForEach (delegate(ServerConfig aConfig) {
				    result[aConfig.name] = aConfig;
				});

				_nameServerConfigDict = result;
			}

			return _nameServerConfigDict;
		}
	}
}
