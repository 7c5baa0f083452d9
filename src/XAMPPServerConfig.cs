/*
 * Server choice whose game URL is the local one in the editor and the remote one in builds. Its
 * asset bundles are under public/asset_bundle/ beneath that URL.
 */
using UnityEngine;

public class XAMPPServerConfig : InAppLocalServerConfig {
    public override string name
    {
        get { return "XAMPPサーバー"; }
    }

    public override string gameServerUrlWWW
    {
        get { return "http://devserver.example/monsterfever/"; }
    }

    public override string gameServerUrlLocal
    {
        get { return "http://localhost/monsterfever/"; }
    }


    public override string assetBundleUrl
    {
        get { return gameServerUrl + "public/asset_bundle/"; }
    }
}
