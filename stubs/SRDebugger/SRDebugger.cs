// Stand-in for SRDebugger (its Settings asset type named by SRResources): plain stand-in.
namespace SRDebugger
{
    public class Settings : UnityEngine.ScriptableObject { }
}
