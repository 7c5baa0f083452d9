/*
 * Abstract base for UI parts that show a current count against a maximum.
 */
using UnityEngine.UI;

/// <summary>
/// スター、ジュエル、コインの所持数表示部品の抽象クラス
/// </summary>
public abstract class CountPanel : BaseScript
{
    public abstract void SetCount(long currentCount, long maxCount);
}
