/*
 * A debug overlay that counts frames in the last second of real time. Whether it shows follows a
 * saved PlayerPrefs bool, and it destroys itself once Config.isDebug is false.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FPSCounter : MonoBehaviourSingleton<FPSCounter> {

	private const string PlayerPrefsKey = "show_fpscounter";

	[SerializeField]
	private Text fpsText;

	/// <summary>
	/// Holds frame timestamps. Because it is a set, two frames with identical realtimeSinceStartup
	/// values count once.
	/// </summary>
	private readonly HashSet<float> updateTimeSet = new HashSet<float>();

	public static bool showFps {
		get {
			return PlayerPrefsX.GetBool(PlayerPrefsKey);
		}
		set {
			PlayerPrefsX.SetBoolAndSave(PlayerPrefsKey, value);
		}
	}

	public void ToggleShow() {
		showFps = !showFps;
	}

	//-------------------------------------------------------------------------
	// Unity functions
	//-------------------------------------------------------------------------
	private void Start() {
		updateTimeSet.Clear();
	}

	private void Update() {
		if( !Config.isDebug )
		{
			// デバッグモード解けたら削除する
			Destroy(gameObject);
			return;
		}

		// Visibility is checked against the saved flag every frame, so a toggle made from anywhere
		// takes effect on the next frame.
		if( fpsText.gameObject.activeSelf != showFps)
		{
			fpsText.gameObject.SetActive(showFps);
		}

		if( fpsText.gameObject.activeSelf )
		{
			updateTimeSet.Add( Time.realtimeSinceStartup );
			// Timestamps one second old or older are dropped, so the count is the number of frames
			// in the last second, e.g. 60 at a steady 60 FPS.
			updateTimeSet.RemoveWhere( aTime => (aTime <= Time.realtimeSinceStartup - 1) );
			fpsText.text = updateTimeSet.Count + " FPS";
		}
	}
}
