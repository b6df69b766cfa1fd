/*
 * Checks the hot-update domain that Scene's InitJEngine start brings up: a hot type is loaded, a
 * binding action named Initialize is registered, and five main-side methods are redirected in a
 * fixed order. It then calls the redirected tween methods through the domain on a tween with known
 * numbers, and the Debugger methods.
 */
using System.Linq;
using DG.Tweening;
using DG.Tweening.Core;
using ILRuntime.Runtime.CLRBinding;
using Xunit;

public class HotUpdateStartTests : Scene
{
    [Fact]
    public void StartLoadsHotTypesAndRedirectsTweenCalls()
    {
        var domain = InitJEngine.Appdomain;
        Assert.Contains("HotUpdateScripts.Frame.Time.HotTimeBehaviour", domain.LoadedTypes.Keys);
        Assert.Contains(CLRBindingUtils.bindingActions, a => a.Method.Name == "Initialize");

        var extensions = domain.GetType(typeof(TweenExtensions));
        var duration = extensions.GetMethod("Duration", 2);
        var elapsed = extensions.GetMethod("ElapsedPercentage", 2);
        var directional = extensions.GetMethod("ElapsedDirectionalPercentage", 1);
        var bound = domain.redirections.Keys.Select(m => m.DeclaringType.Name + "." + m.Name).ToList();
        // Assert.Equal compares the lists in order, so the redirections must be registered in
        // exactly this order.
        Assert.Equal(new[] { "TweenExtensions.ElapsedPercentage", "TweenExtensions.Duration", "TweenExtensions.ElapsedDirectionalPercentage", "Debugger.get_logPriority", "Debugger.LogWarning" }, bound);

        var tween = new Tween { duration = 2, loops = 3, loopType = LoopType.Yoyo, completedLoops = 1, position = 0.5f };
        // With loops the duration is 2 × 3 = 6; without, it is the single loop's 2.
        Assert.Equal(6f, domain.Invoke(duration, null, tween, true));
        Assert.Equal(2f, domain.Invoke(duration, null, tween, false));
        // One loop done plus half of the second gives 2.5 of 6 with loops, and 0.5 / 2 = 0.25 of
        // the current loop without.
        Assert.Equal(2.5f / 6, (float)domain.Invoke(elapsed, null, tween, true), 5);
        Assert.Equal(0.25f, domain.Invoke(elapsed, null, tween, false));
        // Under Yoyo an odd count of completed loops runs backwards, so the directional value is 1
        // − 0.25 = 0.75.
        Assert.Equal(0.75f, domain.Invoke(directional, null, tween));

        var debugger = domain.GetType(typeof(Debugger));
        Debugger.logPriority = 2;
        Assert.Equal(2, domain.Invoke(debugger.GetMethod("get_logPriority", 0), null));
        domain.Invoke(debugger.GetMethod("LogWarning", 2), null, "slow tween", tween);
        Assert.Contains("[Warning] DOTween: slow tween", Log);
    }
}
