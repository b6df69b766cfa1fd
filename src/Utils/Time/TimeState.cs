namespace Utils.Time
{
    /// <summary>
    /// The kind of a TimeMgr chain: interval timers, or per-frame callbacks given the elapsed
    /// milliseconds (Float), shared in 16 ms steps (Share) or as whole 16 ms steps (Index).
    /// </summary>
    public enum TimeState
    {
        InterTimer,
        Float,
        Share,
        Index,
    }

    public delegate void CallBackIntFloat(int index, float time);
}
