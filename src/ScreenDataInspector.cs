/*
 * Reports UnityEngine.Screen state as Format2 rows, read fresh on each configText access:
 * autorotation flags, current resolution, dpi, fullscreen, each supported resolution, orientation,
 * cursor visibility, sleep timeout and size.
 */
using System.Text;
using UnityEngine;

public class ScreenDataInspector : UnityDataInspector
{
	public override string title { get { return "UnityEngine.Screen"; } }
		
	public override string configText {
		get {
			var result = new StringBuilder ();
			result.Append (string.Format (DataInspector.Format2, "autorotateToLandscapeLeft",
				Screen.autorotateToLandscapeLeft));
			result.Append (string.Format (DataInspector.Format2, "autorotateToLandscapeRight",
				Screen.autorotateToLandscapeRight));
			result.Append (string.Format (DataInspector.Format2, "autorotateToPortrait", Screen.autorotateToPortrait));
			result.Append (string.Format (DataInspector.Format2, "autorotateToPortraitUpsideDown",
				Screen.autorotateToPortraitUpsideDown));
			result.Append (string.Format (DataInspector.Format2, "currentResolution", Screen.currentResolution));
			result.Append (string.Format (DataInspector.Format2, "dpi", Screen.dpi));
			result.Append (string.Format (DataInspector.Format2, "fullScreen", Screen.fullScreen));
			// One row per entry of Screen.resolutions, all labelled aResolution, so the row count
			// follows the number of modes the display reports.
			Screen.resolutions.ForEach (aResolution => {
				result.Append (string.Format (DataInspector.Format2, "aResolution", aResolution));
			});
			result.Append (string.Format (DataInspector.Format2, "orientation", Screen.orientation));
			result.Append (string.Format (DataInspector.Format2, "resolutions", Screen.resolutions));
			// The showCursor row reads Cursor.visible, not a Screen property.
			result.Append (string.Format (DataInspector.Format2, "showCursor", Cursor.visible));
			result.Append (string.Format (DataInspector.Format2, "sleepTimeout", Screen.sleepTimeout));
			// width and height are the current window size in pixels, which can differ from
			// currentResolution in windowed mode.
			result.Append (string.Format (DataInspector.Format2, "width", Screen.width));
			result.Append (string.Format (DataInspector.Format2, "height", Screen.height));
			return result.ToString ();
		}
	}
}
