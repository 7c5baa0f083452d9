/*
 * A debug page that finds every concrete IDataInspector type by reflection, creates one of each,
 * and keeps those whose category matches dataInspectorCategory. Left and right buttons cycle
 * through that list. The selected index is saved in PlayerPrefs under a key ending in the
 * category, so each category remembers its own page across launches. Every 0.1 seconds of unscaled
 * time, and after each button press, the current inspector's page number, title and config text go
 * into abstract string properties that subclasses bind to UI.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class ConfigDebugScreenPage : AbsDebugScreenPage {

	private const float UpdateInterval = 0.1f;

	//--------------------------------------------------------------------------
	// protected
	//--------------------------------------------------------------------------
	[SerializeField]
	protected string dataInspectorCategory = "Default";

	protected abstract string pageNumStr {
		get;
		set;
	}

	protected abstract string titleStr {
		get;
		set;
	}

	protected abstract string configStr {
		get;
		set;
	}

	//--------------------------------------------------------------------------
	// private
	//--------------------------------------------------------------------------
	private List<IDataInspector> dataInspectorList = new List<IDataInspector>();

	/// <summary>
	/// Accumulates unscaled time, so the refresh keeps running even when Time.timeScale is zero.
	/// </summary>
	private float timer;

	//--------------------------------------------------------------------------
	// Properties
	//--------------------------------------------------------------------------
	public override string pageName
	{
		get {
			return dataInspectorCategory + "コンフィグ";
		}
	}

	private string indexPlayerPrefsKey
	{
		get {
			return NORRENIAPlayerPrefsKey.CurrentDataInspectorPageIndex + dataInspectorCategory;
		}
	}

	/// <summary>
	/// The raw stored index may exceed the current list size, so every read goes through
	/// currentIndex, which takes the remainder.
	/// </summary>
	private int currentIndexInner {
		get {
			// まったく新しい端末で右ボタンを押した時に、dataInspectorListを更新していないので、
			// 前回起動時にindex=2まで使ってたら、dataInspectorList.Count=0なので、index=2がそのまま呼ばれて範囲外エラーになる。
			// 今でもインデックスを複数使ってると次回起動時に開いた端末で同じことが起こるので、
			// 余りを受け取ることで現在のインデックスを取得するようにしておく。
			return PlayerPrefsX.GetInt(indexPlayerPrefsKey, 0);
		}
		set {
			PlayerPrefsX.SetIntAndSave(indexPlayerPrefsKey, value);
		}
	}

	private int dataInspectorCount
	{
		get {
			return dataInspectorList.Count;
		}
	}

	private bool hasDataInspector
	{
		get {
			return dataInspectorCount > 0;
		}
	}

	private int currentIndex {
		get {
			// A stored 5 with 3 inspectors reads as 2. With no inspectors it is 0.
			return hasDataInspector ? currentIndexInner % dataInspectorCount : 0;
		}
		set {
			// Adding the count before the remainder wraps a step below zero. With 3 inspectors, 0
			// minus 1 stores 2, and 2 plus 1 stores 0.
			currentIndexInner = hasDataInspector ? (value + dataInspectorCount) % dataInspectorCount : 0;
		}
	}

	private IDataInspector currentDataInspector {
		get {
			// Indexing an empty list throws, so UpdateLabel reads this only after checking
			// hasDataInspector.
			return dataInspectorList[currentIndex];
		}
	}

	//--------------------------------------------------------------------------
	// Public functions
	//--------------------------------------------------------------------------
	public override void Awake() {
		base.Awake();

		// Setup fills the list here, so it is ready before the first Update or button press.
		Setup();
	}

	//--------------------------------------------------------------------------
	// Monobehaviour functions
	//--------------------------------------------------------------------------
	public void Update() {
		timer += Time.unscaledDeltaTime;

		if( timer > UpdateInterval )
		{
			// Subtracting the interval instead of resetting to zero keeps the leftover time, so
			// refreshes average one per 0.1 seconds.
			timer -= UpdateInterval;
			UpdateLabel();
		}
	}

	//--------------------------------------------------------------------------
	// private functions
	//--------------------------------------------------------------------------
	private void Setup() {
		dataInspectorList.Clear();

		var dataInspectorClassList = ReflectionHelper.GetConcreteClassList( typeof( IDataInspector ) );
		foreach( var type in dataInspectorClassList )
		{
			// CreateInstance needs a public parameterless constructor on each found type.
			var dataInspector = System.Activator.CreateInstance( type ) as IDataInspector;

			if( dataInspector.dataInspectorCategory == dataInspectorCategory )
			{
				dataInspectorList.Add( dataInspector );
			}
		}
	}

	private void UpdateLabel() {
		if( hasDataInspector )
		{
			// The page number is shown one-based, e.g. the second of three inspectors reads "2/3".
			pageNumStr = string.Format("{0}/{1}", currentIndex + 1, dataInspectorCount);
			titleStr = "■" + currentDataInspector.title;
			configStr = currentDataInspector.configText;
		}
	}

	//--------------------------------------------------------------------------
	// Unity functions
	//--------------------------------------------------------------------------
	public void OnClickRightButton() {
		currentIndex++;

		UpdateLabel();
	}

	public void OnClickLeftButton() {
		currentIndex--;

		UpdateLabel();
	}
}
