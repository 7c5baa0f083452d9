/*
 * Button sound whose effect is chosen in the Inspector, defaulting to Ok.
 */
using UnityEngine;

public class ButtonSound : AbstractButtonSound {
	
	[SerializeField]
	SeId seId = SeId.Ok;

	protected override SeId playSeId { get { return seId; } }
}
