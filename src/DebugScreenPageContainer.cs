/*
 * Shows one AbsDebugScreenPage at a time from a serialized list, and left and right buttons step
 * between pages, wrapping at both ends. The page index is kept in PlayerPrefs, so the last viewed
 * page opens again on the next launch. The content object starts hidden and is toggled only while
 * Config.isDebug is true.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class DebugScreenPageContainer : BaseScript {

	//--------------------------------------------------------------------------
	// protected
	//--------------------------------------------------------------------------
	[SerializeField]
	private GameObject contentObj;

	[SerializeField]
	private List<AbsDebugScreenPage> pageList;

	protected abstract string pageNameStr {
		get;
		set;
	}

	protected abstract string pageNumStr {
		get;
		set;
	}

	//--------------------------------------------------------------------------
	// private
	//--------------------------------------------------------------------------
	private int currentIndexInner {
		get {
			return PlayerPrefsX.GetInt(NORRENIAPlayerPrefsKey.CurrentDebugScreenPageIndex, 0);
		}
		set {
			PlayerPrefsX.SetIntAndSave(NORRENIAPlayerPrefsKey.CurrentDebugScreenPageIndex, value);
		}
	}

	private int pageCount
	{
		get {
			return pageList.Count;
		}
	}

	private bool hasPage
	{
		get {
			return pageCount > 0;
		}
	}

	private int currentIndex {
		get {
			// The remainder handles a saved index larger than the list, e.g. a stored 4 with 3
			// pages shows page index 1.
			return hasPage ? currentIndexInner % pageCount : 0;
		}
		set {
			// The count is added before the remainder, so stepping left from 0 goes to the last
			// page.
			currentIndexInner = hasPage ? (value + pageCount) % pageCount : 0;
		}
	}

	private AbsDebugScreenPage currentPage
	{
		get {
			// UpdateDisplay reads this without checking hasPage, so pageList needs at least one
			// entry.
			return pageList[currentIndex];
		}
	}

	//--------------------------------------------------------------------------
	// Monobehaviour functions
	//--------------------------------------------------------------------------
	public override void Awake() {
		base.Awake();

		// Content starts hidden, but UpdateDisplay still runs so the right page and labels are
		// ready when it is shown.
		contentObj.SetActive(false);
		UpdateDisplay();
	}

	//--------------------------------------------------------------------------
	// private functions
	//--------------------------------------------------------------------------
	private void UpdateDisplay() {
		// Deactivating all pages first leaves only the current page active.
		pageList.ForEach( aPage => aPage.gameObject.SetActive(false) );
		currentPage.gameObject.SetActive( true );

		pageNameStr = currentPage.pageName;
		pageNumStr = string.Format("{0}/{1}", currentIndex + 1, pageCount);
	}

	//--------------------------------------------------------------------------
	// Unity functions
	//--------------------------------------------------------------------------
	public void OnClickToggleShowButton() {
		if( Config.isDebug )
		{
			contentObj.SetActive( !contentObj.activeSelf );
		}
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
