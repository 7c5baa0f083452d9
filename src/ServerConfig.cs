/*
 * Abstract server description made of a display name, a game URL and an asset bundle URL.
 * inAppServerConfigList is built on first read from the InAppServerConfig instances that
 * ReflectionHelper returns. The same list object is returned after that, so a change made through
 * one caller is seen by all.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class ServerConfig {

    public abstract string name { get; }
    public abstract string gameServerUrl { get; }
    public abstract string assetBundleUrl { get; }

    static List<ServerConfig> _inAppServerConfigList = null;
    public static List<ServerConfig> inAppServerConfigList
    {
        get
        {
            if (_inAppServerConfigList == null)
            {
                List<ServerConfig> result = new List<ServerConfig>();

                var inAppServerConfigList = ReflectionHelper.GetConcreteClassInstanceList<InAppServerConfig>();
                inAppServerConfigList.ForEach(delegate(InAppServerConfig aConfig) {
                    result.Add(aConfig);
                });

                _inAppServerConfigList = result;
            }

            return _inAppServerConfigList;
        }
    }
}
