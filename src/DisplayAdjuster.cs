/*
 * Subclasses supply ExcecuteAdjust, which runs once when the component wakes.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class DisplayAdjuster : BaseScript {

	public override void Awake() {
		ExcecuteAdjust();
	}

	protected abstract void ExcecuteAdjust();
}
