// Small working replacement for the members of DOTween (not DOTween) that the project's bindings
// call: a tween's state and what TweenExtensions and Debugger compute from it.
namespace DG.Tweening
{
    public enum LoopType
    {
        Restart,
        Yoyo,
        Incremental,
    }

    /// <summary>
    /// A tween's state: one loop's duration, the loops (-1: endless), the position in the current
    /// loop and the loops completed.
    /// </summary>
    public class Tween
    {
        public float duration;
        public int loops = 1;
        public LoopType loopType;
        public float position;
        public int completedLoops;
    }

    public static class TweenExtensions
    {
        public static float Duration(this Tween t, bool includeLoops = true)
        {
            if (!includeLoops) return t.duration;
            return t.loops == -1 ? float.PositiveInfinity : t.duration * t.loops;
        }

        /// <summary>
        /// The share of the tween played, from 0 to 1: of the current loop, or of all loops.
        /// </summary>
        public static float ElapsedPercentage(this Tween t, bool includeLoops = true)
        {
            if (t.duration <= 0) return 0;
            if (!includeLoops || t.loops == -1) return t.position / t.duration;
            return (t.completedLoops * t.duration + t.position) / (t.duration * t.loops);
        }

        /// <summary>
        /// The current loop's share, counted backwards while a Yoyo loop plays back.
        /// </summary>
        public static float ElapsedDirectionalPercentage(this Tween t)
        {
            var share = t.duration <= 0 ? 0 : t.position / t.duration;
            return t.loopType == LoopType.Yoyo && t.completedLoops % 2 == 1 ? 1 - share : share;
        }
    }
}

namespace DG.Tweening.Core
{
    public static class Debugger
    {
        public static int logPriority { get; set; }

        public static void LogWarning(object message, Tween t = null) => UnityEngine.Debug.LogWarning("DOTween: " + message);
    }
}
