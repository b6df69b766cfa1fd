using System;
using System.Runtime.CompilerServices;
using System.Reflection.Emit;
using ILRuntime.CLR.Method;
using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using ILRuntime.Runtime;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.CLR.Method;
using UnityEngine;

namespace ILRuntime.Runtime.Generated
{
    /// <summary>
    /// Entry point that installs every generated CLR binding into one ILRuntime AppDomain, so
    /// interpreted scripts call these engine and library members through native redirections
    /// instead of reflection.
    /// </summary>
    class CLRBindings
    {


        /// <summary>
        /// Register the CLR binding initializer before the first scene loads
        /// </summary>
        [UnityEngine.RuntimeInitializeOnLoadMethod(UnityEngine.RuntimeInitializeLoadType.BeforeSceneLoad)]
        unsafe static private void RegisterBindingAction()
        {
            // Only hands Initialize to the binding utility; the bindings themselves get registered
            // later, when an AppDomain is passed to it, not at this attribute-driven startup call.
            ILRuntime.Runtime.CLRBinding.CLRBindingUtils.RegisterBindingAction(Initialize);
        }

        /// <summary>
        /// Initialize the CLR binding, please invoke this AFTER CLR Redirection registration
        /// </summary>
        static public void Initialize(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            // Each Register call hooks its type's members into this AppDomain. A type whose
            // Register call is missing is not redirected, and scripts still reach it through
            // slower reflection, so removing a line affects speed, not whether the call works.
            DG_Tweening_TweenExtensions_Binding.Register(app);
            // Covers the tween library's internal debugger, so scripts can read its log priority
            // and send warnings through it.
            DG_Tweening_Core_Debugger_Binding.Register(app);
            // New bindings go at the end of this list. Running Initialize twice on the same
            // AppDomain would register each redirection again.
        }

        /// <summary>
        /// Release the CLR binding, please invoke this BEFORE ILRuntime Appdomain destroy
        /// </summary>
        static public void Shutdown(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
        }
    }
}
