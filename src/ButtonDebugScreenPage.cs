/*
 * Groups every IDebugButtonConfig instance by its category and shows one category at a time on a
 * button grid. Awake builds the category list and the per-category lists. Init and the left and
 * right buttons all redraw through UpdateDisplay. The selected index is stored in PlayerPrefs, so
 * the page reopens on the same category.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// IDebugButtonConfigを実装したクラスのボタンを、カテゴリごとに1ページずつ表示する
/// </summary>
public abstract class ButtonDebugScreenPage : AbsDebugScreenPage {

	[SerializeField]
	private NORRENIAButtonGrid buttonGrid = null;

	protected abstract string categoryName { get; set; }

	protected abstract string categoryNumber { get; set; }

	/// <summary>
	/// Categories are kept in the order in which they first appear, and this list sets the page
	/// order.
	/// </summary>
	private readonly List<string> categoryList = new List<string>();
	private readonly Dictionary<string, List<IDebugButtonConfig>> categoryConfigDict = new Dictionary<string, List<IDebugButtonConfig>>();

	public override string pageName {
		get { return "ボタン"; }
	}

	private int currentIndex {
		get {
			int index = PlayerPrefsX.GetInt(NORRENIAPlayerPrefsKey.CurrentDebugButtonCategoryIndex, 0);
			// Both the getter and the setter reduce the index with Mod by the category count; with
			// no categories they use 0 and never call Mod with zero.
			return categoryList.Count > 0 ? index.Mod(categoryList.Count) : 0;
		}
		set {
			PlayerPrefsX.SetIntAndSave(NORRENIAPlayerPrefsKey.CurrentDebugButtonCategoryIndex, categoryList.Count > 0 ? value.Mod(categoryList.Count) : 0);
		}
	}

	public override void Awake() {
		base.Awake();

		foreach (var config in ReflectionHelper.GetConcreteClassInstanceList<IDebugButtonConfig>()) {
			string category = config.GetCategory();
			if (!categoryConfigDict.ContainsKey(category)) {
				categoryList.Add(category);
				categoryConfigDict[category] = new List<IDebugButtonConfig>();
			}
			categoryConfigDict[category].Add(config);
		}
	}

	public override void Init() {
		base.Init();
		UpdateDisplay();
	}

	private void UpdateDisplay() {
		if (categoryList.Count == 0) {
			// With no categories the grid is left as it is and the name and number texts are not
			// set.
			return;
		}
		string category = categoryList[currentIndex];
		categoryName = category;
		// Index 0 of 3 categories shows as "1/3".
		categoryNumber = string.Format("{0}/{1}", currentIndex + 1, categoryList.Count);
		// ラベルは押すたびに変わることがあるので、押したら表示を作り直す
		buttonGrid.SetParameterList(categoryConfigDict[category].ConvertAll(aConfig => new NORRENIAButton.Parameter(aConfig.GetLabelText(), () => {
			aConfig.OnClicked();
			UpdateDisplay();
		})));
	}

	public void OnClickRightButton() {
		currentIndex++;
		UpdateDisplay();
	}

	public void OnClickLeftButton() {
		currentIndex--;
		UpdateDisplay();
	}
}
