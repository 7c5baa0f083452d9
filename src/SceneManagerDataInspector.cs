/*
 * Reports scene state: the loaded and build-settings scene counts, a detailed block for the active
 * scene from GetDebugInfo, and one GetShortDebugInfo line per scene from GetAllScenes, each block
 * under its own header line.
 */
using System.Text;
using UnityEngine.SceneManagement;

public class SceneManagerDataInspector : UnityDataInspector
{
	public override string title { get { return "UnityEngine.SceneManagement.SceneManager"; } }
		
	public override string configText {
		get{
			var sb = new StringBuilder ();
			sb.Append (string.Format (DataInspector.Format2, "sceneCount", SceneManager.sceneCount));
			sb.Append (string.Format (DataInspector.Format2, "sceneCountInBuildSettings", SceneManager.sceneCountInBuildSettings));
			
			sb.Append ("GetActiveScene ()").Append("\n");
			sb.Append(SceneManager.GetActiveScene().GetDebugInfo());
			
			sb.Append("GetAllScenes ()").Append("\n");
			foreach (var aScene in SceneManager.GetAllScenes())
			{
				// The appended newline puts each scene on its own line.
				sb.Append(aScene.GetShortDebugInfo()).Append("\n");
			}
			return sb.ToString ();
		}
	}
}
