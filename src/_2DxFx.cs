using UnityEngine;
using DG.Tweening;

/// <summary>
/// Holds only one static flag, shared by every object and true by default.
/// </summary>
public class _2DxFX : MonoBehaviour
{
    public static bool ActiveShadow = true; //Active the shadow on any object.
}
