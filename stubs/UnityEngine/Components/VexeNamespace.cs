// Stand-in for the namespace Vexe.Runtime.Extensions (an editor plug-in's helpers): GameCamera.cs
// imports it but uses nothing from it, so the namespace only has to exist.

namespace Vexe.Runtime.Extensions
{
    public static class VexeExtensionsStandIn
    {
    }
}
