/*
 * Prepares an ILRuntime AppDomain for hot-update code by running each registration helper on it in
 * turn. It then binds any generated CLR bindings, if that type exists.
 */
using System;
using ILRuntime.Runtime.Enviorment;
using JEngine.Helper;
using LitJson;
using ProtoBuf;
using ILRuntime.CLR.Method;
using System.Reflection;

public static class LoadILRuntime
{
    public static void InitializeILRuntime(ILRuntime.Runtime.Enviorment.AppDomain appdomain)
    {
        //注册适配器
        RegisterCrossBindingAdaptorHelper.HelperRegister(appdomain);
        //重定向
        RegisterCLRMethodRedirectionHelper.HelperRegister(appdomain);
        //委托
        RegisterMethodDelegateHelper.HelperRegister(appdomain);
        RegisterFunctionDelegateHelper.HelperRegister(appdomain);
        RegisterDelegateConvertorHelper.HelperRegister(appdomain);
        RegisterLitJsonHelper.HelperRegister(appdomain);
        RegisterValueTypeBinderHelper.HelperRegister(appdomain);
        PType.RegisterILRuntimeCLRRedirection(appdomain);
        JsonMapper.RegisterILRuntimeCLRRedirection(appdomain);


        //快速注册的
        Type type = Type.GetType("ILRuntime.Runtime.Generated.CLRBindings");
        // When Type.GetType can't find the generated bindings type by its bare name, type is null
        // and the null-conditional calls skip initialization.
        MethodInfo method = type?.GetMethod("Initialize");
        method?.Invoke(null, new object[] { appdomain });
    }
}
