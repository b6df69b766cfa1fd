/*
 * Lets interpreted script code call two static members of the tweening library's Debugger class
 * directly instead of through reflection. Register finds each member by name and exact parameter
 * list and maps it to a handler. Each handler reads its arguments off the interpreter stack, calls
 * the real member, and returns the new stack top.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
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

namespace ILRuntime.Runtime.Generated
{
    unsafe class DG_Tweening_Core_Debugger_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            // DeclaredOnly limits lookup to members declared on Debugger itself, not inherited
            // ones.
            var flag = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.DeclaredOnly;
            MethodBase method;
            Type[] args;
            Type type = typeof(global::DG.Tweening.Core.Debugger);
            args = new Type[]{};
            // The property getter is found under its accessor method name with an empty parameter
            // list.
            method = type.GetMethod("get_logPriority", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_logPriority_0);
            args = new Type[]{typeof(System.Object), typeof(global::DG.Tweening.Tween)};
            method = type.GetMethod("LogWarning", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, LogWarning_1);

        }


        private static StackObject* get_logPriority_0(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // No arguments are consumed, so the result goes into the slot at the current stack
            // top.
            StackObject* __ret = ILIntepreter.Minus(__esp, 0);


            var result_of_this_method = global::DG.Tweening.Core.Debugger.logPriority;

            __ret->ObjectType = ObjectTypes.Integer;
            *(int*)&__ret->Value = result_of_this_method;
            // Returning one slot past the result leaves the int pushed for the caller.
            return __ret + 1;
        }

        private static StackObject* LogWarning_1(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;

            StackObject* ptr_of_this_method;
            // Two arguments are popped and the method returns void, so the new top is the first
            // argument's slot.
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);


            // Arguments sit in call order, so the last one, the tween, is nearest the top.
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            global::DG.Tweening.Tween @core = (global::DG.Tweening.Tween)typeof(global::DG.Tweening.Tween).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            System.Object message = (System.Object)typeof(System.Object).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);


            global::DG.Tweening.Core.Debugger.LogWarning(message, @core);

            // Nothing is pushed; this pointer discards both argument slots.
            return __ret;
        }
    }
}
