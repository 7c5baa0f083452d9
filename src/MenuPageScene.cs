/*
 * Menu page that lists DataManager's asset entries in a GridContainer and opens a demo scene for
 * the clicked entry. InitAsync fills the grid before base init, and TermAsync saves the scroll
 * position before base term. Each click raises a stored counter that decides whether a Unity Ads
 * video plays first.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class MenuPageScene : PageSceneRoot {

	[SerializeField]
	private GridContainer gridContainer;
	protected AssetData selectedAssetData;

	#region  implemented abstruct methods
	public override System.Type defaultGroupScene { get { return typeof(LaunchGroupScene); } }
	public override System.Type defaultTransitionSource { get { return null; } }

	public override string title { get { return "メニュー"; } }
	#endregion

	// ページ全体の階層内デプスが設定される前
	public override void Awake() {
		base.Awake();
		gridContainer.SetEventHandler(OnClickIcon, OnUpdateItem);
	}

	public override void InitAsync(Action onComplete) {
		ReloadDataList();
		base.InitAsync(onComplete);
	}

	public override void TermAsync(Action onComplete) {
		gridContainer.SaveScrollPosition();
		base.TermAsync(onComplete);
	}

	private List<object> GetDataList()
	{
		// Each result is cast to object because the grid takes a List<object>; OnClickIcon casts
		// the item values back to AssetData.
		return DataManager.Instance.AssetListInfo.Results.Select(aData=>(object)aData).ToList();
	}

	protected void ReloadDataList() {
		gridContainer.SetDataList( GetDataList() );
		RefreshDisplay();
	}

	protected virtual void RefreshDisplay() {
		gridContainer.RefreshAllItem();
	}

	protected AssetDataIcon GetGridAssetDataIconAt(int index) {
		return gridContainer.GetItemAt(index) as AssetDataIcon;
	}

	private void OnUpdateItem( ItemBase listItemBase ) {
	}

	private void OnClickIcon(ItemParam param) {
		AssetData assetInfo = (AssetData)param.itemValue;
		selectedAssetData = assetInfo;
		OnClickIcon(param.index,assetInfo);
	}

	#region 広告
	int adsCounter {
		get {return PlayerPrefsX.GetInt("ads_counter",0);}
		set {PlayerPrefsX.SetIntAndSave("ads_counter",value);}
	}

	protected virtual void  OnClickIcon(int index,AssetData assetData) {
		Debug.Log(name+"#OnClickIcon assetInfo.Title="+assetData.Title);
		// The counter lives in PlayerPrefsX under ads_counter. After the increment, values 4, 9,
		// 14 and so on give counter % 5 == 4 and show an ad if one is ready.
		adsCounter++;
		if(Advertisement.IsReady("video") && adsCounter%5==4) {
			var showOptions = new ShowOptions();
			// The demo scene loads from the result callback whatever showResult holds, so a
			// skipped or failed ad still leads on.
			showOptions.resultCallback = (showResult)=>{
				Debug.Log("Advertisement.Show showResult="+showResult);
				ToDemoScene(assetData);
			};
			Advertisement.Show("video",showOptions);
		}else {
			ToDemoScene(assetData);
		}
	}

	void ToDemoScene(AssetData assetData) {
		Debug.Log(assetData);
		// The selection is stored before LoadScene, so it is already set when the demo scene
		// starts.
		DataManager.SelectedAssetInfo = assetData;
		GoogleAnalytics.instance.TrackAppview(assetData.DemoSceneFilename);
		SceneManager.LoadScene(assetData.DemoSceneFilename);
	}
	#endregion

}
