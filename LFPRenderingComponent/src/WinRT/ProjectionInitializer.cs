/*
 * Runs once when the module loads, through the module initializer, and registers this assembly's
 * projected types with the WinRT interop support.
 */
#nullable enable
namespace WinRT
{
    internal static class ProjectionInitializer
    {
        [global::System.Runtime.CompilerServices.ModuleInitializer]
        public static void InitializeProjection()
        {
            global::WinRT.ComWrappersSupport.RegisterProjectionAssembly(typeof(ProjectionInitializer).Assembly);
        }
    }
}
#nullable restore
