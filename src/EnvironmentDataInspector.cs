/*
 * Reports the runtime version, operating system version and machine name from System.Environment,
 * one Format1 row each, read whenever configText is accessed.
 */
using System.Text;
using UnityEngine;

public class EnvironmentDataInspector : UnityDataInspector
{
	public override string title { get { return "System.Environmnt"; } }
		
	public override string configText {
		get{
			var sb = new StringBuilder ();
			sb.Append (string.Format (DataInspector.Format1, "Version", System.Environment.Version));
			sb.Append (string.Format (DataInspector.Format1, "OSVersion", System.Environment.OSVersion));
			sb.Append (string.Format (DataInspector.Format1, "MachineName", System.Environment.MachineName));

			return sb.ToString ();
		}
	}
}
