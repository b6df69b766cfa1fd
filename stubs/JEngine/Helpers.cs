// Stand-in for JEngine's registration helpers (not JEngine). Adaptors, delegates and value-type
// binders are needed by the interpreter only; in this stand-in hot code runs as .NET code, so
// there is nothing for them to register.
namespace JEngine.Helper
{
    public static class RegisterCrossBindingAdaptorHelper
    {
        public static void HelperRegister(ILRuntime.Runtime.Enviorment.AppDomain appdomain)
        {
        }
    }

    public static class RegisterCLRMethodRedirectionHelper
    {
        public static void HelperRegister(ILRuntime.Runtime.Enviorment.AppDomain appdomain)
        {
        }
    }

    public static class RegisterMethodDelegateHelper
    {
        public static void HelperRegister(ILRuntime.Runtime.Enviorment.AppDomain appdomain)
        {
        }
    }

    public static class RegisterFunctionDelegateHelper
    {
        public static void HelperRegister(ILRuntime.Runtime.Enviorment.AppDomain appdomain)
        {
        }
    }

    public static class RegisterDelegateConvertorHelper
    {
        public static void HelperRegister(ILRuntime.Runtime.Enviorment.AppDomain appdomain)
        {
        }
    }

    public static class RegisterLitJsonHelper
    {
        public static void HelperRegister(ILRuntime.Runtime.Enviorment.AppDomain appdomain)
        {
        }
    }

    public static class RegisterValueTypeBinderHelper
    {
        public static void HelperRegister(ILRuntime.Runtime.Enviorment.AppDomain appdomain)
        {
        }
    }
}
