/*
 * A SoundId subclass with only a None entry at id 0; voice clip names use the voice_{0} format.
 */
using UnityEngine;

public class VoiceId : SoundId {
	public static readonly VoiceId None = new VoiceId(0, string.Empty);

	public VoiceId(long id, string localFilename) : base (id, localFilename) {}
	static VoiceId() {
		Debug.Log("VoiceId StaticConstractor -in-");
	}

	protected override string clipNameFormat {
		get {return "voice_{0}";}
	}
}
