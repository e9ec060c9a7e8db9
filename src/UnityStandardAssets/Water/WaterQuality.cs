/*
 * Ranks water quality as integers, higher meaning better, so levels can be compared as numbers.
 */
using UnityEngine;

namespace UnityStandardAssets.Water
{
    public enum WaterQuality
    {
        High = 2,
        Medium = 1,
        Low = 0

    }
}
