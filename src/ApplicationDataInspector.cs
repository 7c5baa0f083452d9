/*
 * Builds a text report of UnityEngine.Application state for the debug inspector: title names the
 * source, and configText reads every listed property afresh on each access and appends one
 * formatted row per property into a StringBuilder. The four storage paths use
 * DataInspector.Format1, then a blank line follows, then all remaining properties use Format2, so
 * the report appears as two groups. Nothing is cached, so values such as isPlaying or
 * targetFrameRate reflect the moment the text is requested.
 */
using System.Text;
using UnityEngine;

public class ApplicationDataInspector : UnityDataInspector
{
	public override string title { get { return "UnityEngine.Application"; } }
		
	public override string configText {
		get{
			var sb = new StringBuilder ();
			sb.Append (string.Format (DataInspector.Format1, "dataPath", Application.dataPath));
			sb.Append (string.Format (DataInspector.Format1, "persistentDataPath", Application.persistentDataPath));
			sb.Append (string.Format (DataInspector.Format1, "streamingAssetsPath", Application.streamingAssetsPath));
			sb.Append (string.Format (DataInspector.Format1, "temporaryCachePath", Application.temporaryCachePath));
			// Separator between the path group and the property group; moving a row across it also
			// changes which format it uses.
			sb.Append ("\n");
			sb.Append (string.Format (DataInspector.Format2, "absoluteURL", Application.absoluteURL));
			sb.Append (string.Format (DataInspector.Format2, "backgroundLoadingPriority", Application.backgroundLoadingPriority));
			sb.Append (string.Format (DataInspector.Format2, "genuineCheckAvailable", Application.genuineCheckAvailable));
			sb.Append (string.Format (DataInspector.Format2, "isConsolePlatform", Application.isConsolePlatform));
			sb.Append (string.Format (DataInspector.Format2, "isEditor", Application.isEditor));
			sb.Append (string.Format (DataInspector.Format2, "isMobilePlatform", Application.isMobilePlatform));
			sb.Append (string.Format (DataInspector.Format2, "isPlaying", Application.isPlaying));
			sb.Append (string.Format (DataInspector.Format2, "isWebPlayer", Application.isWebPlayer));
			sb.Append (string.Format (DataInspector.Format2, "platform", Application.platform));
			sb.Append (string.Format (DataInspector.Format2, "runInBackground", Application.runInBackground));
			sb.Append (string.Format (DataInspector.Format2, "srcValue", Application.srcValue));
			sb.Append (string.Format (DataInspector.Format2, "streamedBytes", Application.streamedBytes));
			sb.Append (string.Format (DataInspector.Format2, "systemLanguage", Application.systemLanguage));
			// Read live, so a change made by the FPS toggle button shows up on the next read of
			// this text.
			sb.Append (string.Format (DataInspector.Format2, "targetFrameRate", Application.targetFrameRate));
			sb.Append (string.Format (DataInspector.Format2, "unityVersion", Application.unityVersion));
			sb.Append (string.Format (DataInspector.Format2, "webSecurityEnabled", Application.webSecurityEnabled));
			sb.Append (string.Format (DataInspector.Format2, "webSecurityHostUrl", Application.webSecurityHostUrl));
			return sb.ToString ();
		}
	}
}
