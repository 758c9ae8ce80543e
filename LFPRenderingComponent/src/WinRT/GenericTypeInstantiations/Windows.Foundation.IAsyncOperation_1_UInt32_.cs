/*
 * Registers this class's put_Completed, get_Completed and GetResults entry points with the
 * IAsyncOperation<uint> helper; Init runs once, through the Initialized initializer, and
 * EnsureInitialized forces that run.
 */
#nullable enable
namespace WinRT.GenericTypeInstantiations
{
    internal static partial class Windows_Foundation_IAsyncOperation_1_UInt32
    {
        public static bool EnsureInitialized()
        {
            return Initialized;
        }

        static bool Init()
        {
            unsafe
            {
                ABI.Windows.Foundation.IAsyncOperationMethods<uint, uint>.InitRcwHelper(&put_Completed, &get_Completed, &GetResults);
            }
            return true;
        }
        private static bool Initialized { get; } = Init();
    }
}
#nullable restore
