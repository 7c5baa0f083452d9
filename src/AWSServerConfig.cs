/*
 * Names one in-app server choice and gives its game server URL, with asset bundles one folder
 * above it.
 */
using UnityEngine;

public class AWSServerConfig : InAppServerConfig {
    public override string name
    {
        get { return "AWSサーバー"; }
    }

    public override string gameServerUrl
    {
        get { return "http://gameserver.example/monsterfever/"; }
    }

    public override string assetBundleUrl
    {
        get { return gameServerUrl + "../asset_bundle/"; }
    }
}
