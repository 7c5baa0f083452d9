/*
 * Base for list cells: it keeps the ItemParam given at setup and forwards clicks to that
 * parameter's onSelect callback.
 */
using UnityEngine;

/// <summary>
/// ListView用アイコン部品の基底クラス
/// </summary>
public abstract class ItemBase : BaseScript
{
    protected ItemParam listItemParam;

    // アニメーションに使用するパラメータ
    protected Vector3 originalPosition = Vector3.zero;
    /// <summary>
    /// Animation settings for subclasses to read.
    /// </summary>
    protected float slideDistance = 960.0f;

    /// <summary>
    /// ListViewにてSetUp時に呼ばれる
    /// </summary>
    public virtual void SetUp(ItemParam listItemParam)
    {
        this.listItemParam = listItemParam;
    }

    /// <summary>
    /// ボタン押した時の処理
    /// </summary>
    public virtual void OnClick()
    {
        // Before SetUp has run, a click does nothing.
        if (listItemParam != null)
        {
            listItemParam.onSelect.Call(listItemParam);
        }
    }
}
