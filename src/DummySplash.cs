/*
 * Subscribes in Start to the scene manager's onFinishLoadingOnce event and destroys its own
 * GameObject when that event fires.
 */
using UnityEngine;

public class DummySplash : BaseScript {

	public override void Start() {
		base.Start();

		MonoBehaviourSingleton<NORRENIASceneManager>.instance.onFinishLoadingOnce += DestroySelf;
	}

	private void DestroySelf() {
		Destroy(this.gameObject);
	}
}
