using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 重み付き抽選
/// </summary>
public class WeightedLottery<T>
{
  // 抽選情報
  readonly Dictionary<object, int> data = new Dictionary<object, int>();

  public WeightedLottery(){}

  // 総重量
  private int totalWeight
  {
    get
    {
      return data.Sum(aKeyValuePair => aKeyValuePair.Value);
    }
  }

  // 項目追加
  public void Add(T aResult, int weight)
  {
    // Repeated results sum their weights: Add(a, 2) then Add(a, 3) gives 5.
    if (!data.ContainsKey(aResult))
    {
      data[aResult] = 0;
    }

    // 重さ加算
    data[aResult] += weight;
  }

  // 全項目削除
  public void Clear()
  {
    data.Clear();
  }

  // 抽選する
  public T Draw()
  {
    // どこにヒットするか
    int hitPos = UnityEngine.Random.Range(0, this.totalWeight);

    // 用意された項目数分、繰り返す
    int weight = 0;
    object hitKey = null;

    // Keys are walked in the order they were added; with weights 3 and 1, hitPos 0–2 picks the
    // first key and 3 the second.
    foreach (KeyValuePair<object, int> keyValue in this.data)
    {
      weight += keyValue.Value;
      if (hitPos < weight)
      {
        // ヒットした
        hitKey = keyValue.Key;
        break;
      }
    }

    // 抽選結果を返却
    return (T)hitKey;
  }
}
