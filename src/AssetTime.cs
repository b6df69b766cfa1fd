/*
 * Holds asset recycling timing settings in milliseconds, with the retain period set in minutes.
 */
using UnityEngine;

/// <summary>
/// 资源的回收时间
/// </summary>
public static class AssetTime
{
    const int minute = 60 * 1000;

    private static int updateTime = 1000;//ms
    static float Retain = 3;//min

    /// <summary>
    /// Converts minutes to milliseconds, so the default 3 gives 180000.
    /// </summary>
    public static float RetainTime => Retain * minute;
    public static int UpdateTime => updateTime;

    public static void SetAssetUpdateTime(int _time)
    {
        updateTime = _time;
    }

    public static void SetAssetRetainTime(float _time)
    {
        Retain = _time;
    }

}
