/*
 * Reports the configuration of NetworkManager.singleton, one row per property built by
 * DataInspector.Format2Text. The singleton is fetched once into nm, so every row describes the
 * same instance.
 */
using System.Text;
using UnityEngine;
using UnityEngine.Networking;

public class NetworkManagerInspector : UnityDataInspector
{
	public override string title { get { return "UnityEngine.NetworkManager"; } }
		
	public override string configText {
		get{
			var sb = new StringBuilder ();
			var nm = NetworkManager.singleton;
			// When no NetworkManager exists the whole block is skipped and configText returns an
			// empty string instead of throwing.
			if (nm != null) {
			sb.Append (DataInspector.Format2Text ("autoCreatePlayer", nm.autoCreatePlayer));
			sb.Append (DataInspector.Format2Text ("channels", nm.channels));
			sb.Append (DataInspector.Format2Text ("clientLoadedScene", nm.clientLoadedScene));
			sb.Append (DataInspector.Format2Text ("connectionConfig", nm.connectionConfig));
			sb.Append (DataInspector.Format2Text ("customConfig", nm.customConfig));
			sb.Append (DataInspector.Format2Text ("dontDestroyOnLoad", nm.dontDestroyOnLoad));
			sb.Append (DataInspector.Format2Text ("globalConfig", nm.globalConfig));
			sb.Append (DataInspector.Format2Text ("matchHost", nm.matchHost));
			sb.Append (DataInspector.Format2Text ("matchPort", nm.matchPort));
			sb.Append (DataInspector.Format2Text ("maxConnections", nm.maxConnections));
			sb.Append (DataInspector.Format2Text ("maxDelay", nm.maxDelay));
			sb.Append (DataInspector.Format2Text ("networkPort", nm.networkPort));

			// The blank line above exists only in source; no separator row is emitted here, unlike
			// the Application report.
			sb.Append (DataInspector.Format2Text ("networkAddress", nm.networkAddress));
			sb.Append (DataInspector.Format2Text ("scriptCRCCheck", nm.scriptCRCCheck));
			sb.Append (DataInspector.Format2Text ("serverBindAddress", nm.serverBindAddress));
			sb.Append (DataInspector.Format2Text ("serverBindToIP", nm.serverBindToIP));
			}
		return sb.ToString ();
		}
	}
}
