/*
 * Maps calls from interpreted code to three DOTween TweenExtensions methods onto the handlers
 * ElapsedPercentage_0, Duration_1 and ElapsedDirectionalPercentage_2, with each reflection lookup
 * fixed to one overload by its exact parameter types.
 */
namespace ILRuntime.Runtime.Generated
{
    using System;
    using System.Reflection;
    using System.Reflection.Emit;
    internal partial class DG_Tweening_TweenExtensions_Binding
    {
        public static unsafe void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            // Static is required because extension methods are static, and DeclaredOnly keeps the
            // lookup to members declared on TweenExtensions itself.
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            System.Type[] args;
            System.Type type = typeof(DG.Tweening.TweenExtensions);
            args = new System.Type[] { typeof(DG.Tweening.Tween), typeof(System.Boolean) };
            // GetMethod returns null when no overload takes exactly (Tween, bool).
            method = type.GetMethod("ElapsedPercentage", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ElapsedPercentage_0);

            args = new System.Type[] { typeof(DG.Tweening.Tween), typeof(System.Boolean) };
            method = type.GetMethod("Duration", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, Duration_1);

            args = new System.Type[] { typeof(DG.Tweening.Tween) };
            method = type.GetMethod("ElapsedDirectionalPercentage", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ElapsedDirectionalPercentage_2);
        }
    }
}
