/// <summary>
/// A debug page that mirrors DebugScreen's log text into the abstract logString property. Awake
/// stores the latest instance in a static field for global access. While enabled, the page is
/// subscribed to DebugScreen.onChanged, whose handler only sets a flag, and the next Update redraws
/// once; many log events in one frame therefore cause a single refresh. OnEnable also redraws
/// immediately to pick up changes made while disabled, and OnDisable unsubscribes. Clear forwards
/// to DebugScreen.Clear, and the text changes only through that flag or OnEnable.
/// </summary>
public abstract class LogDebugScreenPage : AbsDebugScreenPage {

	private static LogDebugScreenPage _instance = null;

	//--------------------------------------------------------------------------
	// protected
	//--------------------------------------------------------------------------
	private bool logChanged;

	protected abstract string logString {
		get;
		set;
	}

	//--------------------------------------------------------------------------
	// Properties
	//--------------------------------------------------------------------------
	public static LogDebugScreenPage instance
	{
		get {
			return _instance;
		}
	}

	public override string pageName
	{
		get {
			return "ログ";
		}
	}

	//--------------------------------------------------------------------------
	// Unity functions
	//--------------------------------------------------------------------------
	public override void Awake() {
		base.Awake ();

		_instance = this;
	}

	public override void OnEnable() {
		base.OnEnable();
		DebugScreen.onChanged += OnLogChanged;

		UpdateDisplay();
	}

	public override void OnDisable() {
		base.OnDisable();
		DebugScreen.onChanged -= OnLogChanged;
	}

	//--------------------------------------------------------------------------
	// Monobehaviour functions
	//--------------------------------------------------------------------------
	public void Update() {
		if( logChanged )
		{
			logChanged = false;
			UpdateDisplay();
		}
	}

	public void OnLogChanged() {
		logChanged = true;
	}

	//--------------------------------------------------------------------------
	// Public functions
	//--------------------------------------------------------------------------
	public void UpdateDisplay() {
		logString = DebugScreen.GetLogText();
	}

	public void Clear() {
		DebugScreen.Clear();
	}
}
