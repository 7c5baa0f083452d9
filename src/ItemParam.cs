/*
 * Holds one list cell's data: a value, its index and an optional extra value fixed at
 * construction, plus a selection callback and two settable callbacks for buttons inside the cell.
 */
using System;
using UnityEngine;

/// <summary>
/// リストアイテムのデータクラス
/// </summary>
public class ItemParam
{
    /// <summary>
    /// リストアイテムのパラメータを生成する
    /// </summary>
    /// <param name="itemValue">Listに表示する値</param>
    /// <param name="onSelect">アイテムが選択された際の処理</param>
    /// <param name="index">Listの何番目かを表すインデックス</param>
    /// <param name="optionValue">任意の値</param>
    public ItemParam(object itemValue, Action<ItemParam> onSelect, int index = 0, object optionValue = null)
    {
        // These four values are read-only after construction; only the two button callbacks can be
        // assigned later.
        this.itemValue = itemValue;
        this.onSelect = onSelect;
        this.index = index;
        this.optionValue = optionValue;
    }
    
    /// <summary>なんかデータ</summary>
    public object itemValue { get; private set; }

    /// <summary>選択した時に実行する処理</summary>
    public Action<ItemParam> onSelect { get; private set; }

    /// <summary>配列のインデックス</summary>
    public int index { get; private set; }

    /// <summary>任意の値</summary>
    public object optionValue { get; private set; }

    /// <summary>セルに登録した0個目のボタンを押したときに実行</summary>
    public Action<ItemParam> onClickButton1 { get; set; }
    /// <summary>セルに登録した1個目のボタンを押したときに実行</summary>
    public Action<ItemParam> onClickButton2 { get; set; }
}
