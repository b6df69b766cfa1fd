// Stand-in for ILRuntime's fork of LitJson (not LitJson): only its domain hook, which has nothing
// to redirect while hot code runs as .NET code.
namespace LitJson
{
    public static class JsonMapper
    {
        public static void RegisterILRuntimeCLRRedirection(ILRuntime.Runtime.Enviorment.AppDomain appdomain)
        {
        }
    }
}
