/*
 * Formats a Unity Scene's name, build index, load state and root object count into text, either as
 * a multi-line block or as a single line.
 */
using UnityEngine.SceneManagement;

public static class SceneExtensions {

	public static string GetDebugInfo(this Scene thisVal) {
		return "name: " + thisVal.name + "\n"
			+ "buildIndex: " + thisVal.buildIndex + "\n"
			+ "isLoaded: " + thisVal.isLoaded + "\n"
			+ "rootCount: " + thisVal.rootCount + "\n";
	}

	public static string GetShortDebugInfo(this Scene thisVal) {
		return thisVal.name + " (buildIndex: " + thisVal.buildIndex + ", rootCount: " + thisVal.rootCount + ")";
	}
}
