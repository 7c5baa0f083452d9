/*
 * Button sound that always plays the Cancel effect, whatever trigger fires.
 */
using UnityEngine;

public class ButtonSoundCancel : AbstractButtonSound {
	
	protected override SeId playSeId { get { return SeId.Cancel; } }
}
