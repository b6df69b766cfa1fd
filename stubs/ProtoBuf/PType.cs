// Stand-in for ILRuntime's fork of protobuf-net (not protobuf-net): only its domain hook, which has
// nothing to redirect while hot code runs as .NET code.
namespace ProtoBuf
{
    public static class PType
    {
        public static void RegisterILRuntimeCLRRedirection(ILRuntime.Runtime.Enviorment.AppDomain appdomain)
        {
        }
    }
}
