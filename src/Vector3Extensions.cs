using UnityEngine;

/// <summary>
/// Vector3 extensions
/// </summary>
public static class Vector3Extensions
{
    /// <summary>
    /// Convert Vector3 to Vector2
    /// </summary>
    public static Vector2 ToVector2(this Vector3 thisVal)
    {
        // The implicit conversion keeps x and y and drops z, e.g. (1, 2, 3) becomes (1, 2).
        return thisVal;
    }
}
