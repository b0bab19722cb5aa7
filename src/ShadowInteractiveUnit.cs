using UnityEngine;

/// <summary>
/// 可互动对象类
/// </summary>
public class ShadowInteractiveUnit : MonoBehaviour
{
    /// <summary>
    /// The InteractiveUnit this object stands in for.
    /// </summary>
    public InteractiveUnit ShadowTarget;     // InteractiveUnit
}
