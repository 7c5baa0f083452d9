/*
 * List cell showing one AssetData: SetUp or SetAssetData fills title, icon, rating and price, and
 * a click that is not part of a long press runs the base click handling, then hands this cell to
 * onClickIcon.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.Advertisements;
using System;
using DG.Tweening;

/// <summary>
/// パーティクル一覧リストに表示される各アイコン
/// </summary>
public class AssetDataIcon : ItemBase,IPointerClickHandler
{
	[SerializeField]
	private Text titelText;

	[SerializeField]
	private RawImage iconRawImage;

	[SerializeField]
	private Text ratingText;

	[SerializeField]
	private Text priceText;

	/// <summary>
	/// クリック処理
	/// </summary>
	public Action<AssetDataIcon> onClickIcon;

	AssetData assetData;

	public override void SetUp (ItemParam listItemParam)
	{
		base.SetUp(listItemParam);
		
		// itemValue must hold an AssetData; otherwise this is null and SetAssetData fails on its
		// first read.
		AssetData assetData = listItemParam.itemValue as AssetData;
		SetAssetData(assetData);
	}

	public void SetAssetData(AssetData assetData)
	{
		this.assetData = assetData;
		titelText.text = assetData.Title;
		iconRawImage.texture = assetData.IconTexture;
		// Resizes the image to the loaded icon's pixel size.
		iconRawImage.SetNativeSize();
		ratingText.text = assetData.RatingStr;
		priceText.text = assetData.Price;
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		if (this.IsLongPressInvoked()) {
			return;
		}

		OnClick();
	}

	public override void OnClick ()
	{
		Debug.Log(name + "#OnClick -in-");
		base.OnClick();
		onClickIcon.Call(this);
	}

	public void OnLongPress()
	{
		Debug.Log(name + "#OnLongPress -in-");
	}
}
