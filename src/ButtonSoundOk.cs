/*
 * Button sound that always plays the Ok effect, whatever trigger fires.
 */
using UnityEngine;

public class ButtonSoundOk : AbstractButtonSound {

    protected override SeId playSeId { get { return SeId.Ok; } }
}
