/// <summary>
/// サウンドのID。clipNameはアセットバンドル上の名前、localFilenameはResources上のファイル名
/// </summary>
public abstract class SoundId {

	public long id { get; private set; }
	public string localFilename { get; private set; }

	protected SoundId(long id, string localFilename) {
		this.id = id;
		this.localFilename = localFilename;
	}

	protected abstract string clipNameFormat { get; }

	public string clipName {
		// string.Format puts id into the subclass's pattern: a pattern "x{0:D3}" with id 7 gives
		// "x007".
		get { return string.Format(clipNameFormat, id); }
	}
}
