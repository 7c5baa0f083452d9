/*
 * Server choice that uses its base class's editor or build game URL. Its asset bundles sit in
 * asset_bundle/ under whichever game URL is active.
 */
using UnityEngine;

public class WTNMPServerConfig : InAppLocalServerConfig {
    public override string name
    {
        get { return "WT-NMPサーバー"; }
    }

    public override string gameServerUrlWWW
    {
        get { return "http://devserver.example/"; }
    }

    public override string gameServerUrlLocal
    {
        get { return "http://monsterfever.local/"; }
    }

    public override string assetBundleUrl
    {
        get { return gameServerUrl + "asset_bundle/"; }
    }
}
