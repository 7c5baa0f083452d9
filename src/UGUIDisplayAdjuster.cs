/*
 * Sets the CanvasScaler to scale from a 640x960 reference with Expand matching, so the whole
 * reference area stays visible at any aspect ratio. ExecuteInEditMode applies it in the editor
 * too.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
[RequireComponent( typeof( CanvasScaler ) )]
public class UGUIDisplayAdjuster : DisplayAdjuster {

	protected override void ExcecuteAdjust() {
		CanvasScaler canvasScaler		= GetComponent<CanvasScaler>();
		canvasScaler.uiScaleMode		= CanvasScaler.ScaleMode.ScaleWithScreenSize;
		canvasScaler.referenceResolution= new Vector2(640, 960);
		canvasScaler.screenMatchMode	= CanvasScaler.ScreenMatchMode.Expand;
	}
}
