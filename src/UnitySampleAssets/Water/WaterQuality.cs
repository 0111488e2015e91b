/*
 * Ranks water quality levels, with Low at zero and High highest.
 */
using UnityEngine;


namespace UnitySampleAssets.Water
{
    public enum WaterQuality
    {
        High = 2,
        Medium = 1,
        Low = 0,
    }
}
