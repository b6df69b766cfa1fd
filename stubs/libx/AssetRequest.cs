// Stand-in for the asset library libx (not libx): the type LogicMgr names, nothing more.
namespace libx
{
    public class AssetRequest
    {
    }
}
