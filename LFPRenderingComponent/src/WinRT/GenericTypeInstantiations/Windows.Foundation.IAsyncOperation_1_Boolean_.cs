/*
 * Registers this class's put_Completed, get_Completed and GetResults entry points with the
 * IAsyncOperation<bool> helper, with byte as the ABI form of bool; Init runs once, through the
 * Initialized initializer.
 */
#nullable enable
namespace WinRT.GenericTypeInstantiations
{
    internal static partial class Windows_Foundation_IAsyncOperation_1_Boolean
    {
        public static bool EnsureInitialized()
        {
            return Initialized;
        }

        static bool Init()
        {
            unsafe
            {
                ABI.Windows.Foundation.IAsyncOperationMethods<bool, byte>.InitRcwHelper(&put_Completed, &get_Completed, &GetResults);
            }
            return true;
        }
        private static bool Initialized { get; } = Init();
    }
}
#nullable restore
