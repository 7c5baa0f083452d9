/*
 * Reports UnityEngine.Time values as Format1 rows, each read at the moment configText is
 * evaluated, so successive reads show advancing clocks. Time values are in seconds; frameCount and
 * renderedFrameCount are counters.
 */
using System.Text;
using UnityEngine;

public class TimeDataInspector : UnityDataInspector
{
	public override string title { get { return "UnityEngine.Time"; } }
		
	public override string configText {
		get{
			var sb = new StringBuilder ();
			// A captureFramerate of 0 means capture mode is off and time advances normally.
			sb.Append (string.Format (DataInspector.Format1, "captureFramerate", Time.captureFramerate));
			// deltaTime and smoothDeltaTime are scaled by timeScale while unscaledDeltaTime and
			// unscaledTime ignore it, so with timeScale 0 deltaTime reads 0 but unscaledDeltaTime
			// still shows the real frame time.
			sb.Append (string.Format (DataInspector.Format1, "deltaTime", Time.deltaTime));
			sb.Append (string.Format (DataInspector.Format1, "fixedDeltaTime", Time.fixedDeltaTime));
			sb.Append (string.Format (DataInspector.Format1, "unscaledDeltaTime", Time.unscaledDeltaTime));
			sb.Append (string.Format (DataInspector.Format1, "smoothDeltaTime", Time.smoothDeltaTime));
			sb.Append (string.Format (DataInspector.Format1, "maximumDeltaTime", Time.maximumDeltaTime));
			sb.Append (string.Format (DataInspector.Format1, "realtimeSinceStartup", Time.realtimeSinceStartup));
			sb.Append (string.Format (DataInspector.Format1, "timeSinceLevelLoad", Time.timeSinceLevelLoad));
			sb.Append (string.Format (DataInspector.Format1, "time", Time.time));
			sb.Append (string.Format (DataInspector.Format1, "unscaledTime", Time.unscaledTime));
			sb.Append (string.Format (DataInspector.Format1, "frameCount", Time.frameCount));
			sb.Append (string.Format (DataInspector.Format1, "renderedFrameCount", Time.renderedFrameCount));
			sb.Append (string.Format (DataInspector.Format1, "timeScale", Time.timeScale));

		return sb.ToString ();
		}
	}
}
