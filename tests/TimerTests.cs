/*
 * Tests the timer manager through a scene that runs frames by hand. The constructor adds a
 * TimeBehaviour object and runs one 0.1 s frame before any test registers events. Each test then
 * advances time with Frames and checks the values its callbacks recorded in got.
 */
using System.Collections.Generic;
using UnityEngine;
using Utils.Time;
using Xunit;

public class TimerTests : Scene
{
    /// <summary>
    /// Holds the time argument of each callback, in firing order.
    /// </summary>
    readonly List<float> got = new List<float>();
    readonly GameObject time;

    public TimerTests()
    {
        time = new GameObject("TimeBehaviour", typeof(TimeBehaviour));
        // Runs one frame before any timer exists, so the frame that wakes TimeBehaviour comes
        // before the timers under test.
        Engine.Frame(0.1f);
    }

    /// <summary>
    /// Runs count frames of deltaTime seconds each; the default of 0.1 s is 100 ms of game time per
    /// frame.
    /// </summary>
    static void Frames(int count, float deltaTime = 0.1f)
    {
        for (int i = 0; i < count; i++) Engine.Frame(deltaTime);
    }

    [Fact]
    public void IntervalTimerFiresItsLoopsThenStops()
    {
        Assert.Contains("HotTimeBehaviour.Awake", Log);
        TimeMgr.AddInterEvent((i, t) => got.Add(t), 230, 3);

        // Twenty 100 ms frames last far longer than three 230 ms intervals, so a fourth call would
        // show the loop limit was ignored.
        Frames(20);

        Assert.Equal(3, got.Count);
    }

    [Fact]
    public void StopRecoveryResettingAndDestroy()
    {
        var timer = TimeMgr.AddInterEvent((i, t) => got.Add(t), 230);
        // Five 100 ms frames cover 500 ms, which passes the 230 ms mark twice.
        Frames(5);
        Assert.Equal(2, got.Count);

        timer.Stop();
        Frames(5);
        Assert.Equal(2, got.Count);

        timer.Recovery();
        Frames(2);
        Assert.Equal(2, got.Count);
        Frames(1);
        Assert.Equal(3, got.Count);

        timer.Resetting(150);
        Frames(2);
        Assert.Equal(4, got.Count);

        timer.Destroy();
        Frames(5);
        Assert.Equal(4, got.Count);
    }

    [Fact]
    public void AfterAStallATimerFiresOnceAFrameKeepingItsPhase()
    {
        TimeMgr.AddInterEvent((i, t) => got.Add(t), 230);
        // A single 1 s frame covers four 230 ms marks, but only one call is expected in it.
        Frames(1, 1f);
        Assert.Single(got);
        // The three calls still owed come one per 10 ms frame, which makes four in all.
        Frames(4, 0.01f);
        Assert.Equal(4, got.Count);
    }

    [Fact]
    public void FloatChainGivesEveryCallbackTheElapsedTime()
    {
        var other = new List<float>();
        TimeMgr.Instance.AddEvent(TimeState.Float, (i, t) => got.Add(t));
        TimeMgr.Instance.AddEvent(TimeState.Float, (i, t) => other.Add(t));
        Frames(1);
        Assert.Equal(100, got[0], 1);
        Assert.Equal(100, other[0], 1);
    }

    [Fact]
    public void ShareChainPassesAtMostFiveStepsUnlessFarBehind()
    {
        TimeMgr.Instance.AddEvent(TimeState.Share, (i, t) => got.Add(t));
        // A 200 ms frame is expected to arrive as calls of 80, 80 and 40, which sum to 200. The
        // zero frames add no calls, and a 5 s frame is expected as one call of 5000.
        Frames(1, 0.2f);
        Frames(2, 0);
        Frames(1, 0.05f);
        Frames(1, 5f);
        Assert.Equal(new float[] { 80, 80, 40, 50, 5000 }, got.ConvertAll(t => (float)System.Math.Round(t)));
    }

    [Fact]
    public void IndexChainPassesWholeStepsAndCarriesTheRest()
    {
        var steps = new List<int>();
        TimeMgr.Instance.AddEvent(TimeState.Index, (i, t) => steps.Add(i));
        Frames(2, 0.045f);
        Assert.Equal(new[] { 32, 48 }, steps);
    }

    [Fact]
    public void TimestampIsTheBasePlusGameTimeSince()
    {
        TimeMgr.Instance.SetTimesTamp(1000000);
        Frames(1);
        // The 1000000 base plus one 100 ms frame gives 1000100.
        Assert.Equal(1000100, TimeMgr.Instance.msTimestamp, 0);
    }

    [Fact]
    public void ApplicationMessagesReachTheHotSide()
    {
        time.SendMessage("OnApplicationFocus", true);
        time.SendMessage("OnApplicationPause", false);
        time.SendMessage("OnApplicationQuit");
        Assert.Contains("HotTimeBehaviour.OnEnable", Log);
        Assert.Contains("HotTimeBehaviour.OnApplicationFocus True", Log);
        Assert.Contains("HotTimeBehaviour.OnApplicationPause False", Log);
        Assert.Contains("HotTimeBehaviour.OnApplicationQuit", Log);
    }
}
