/*
 * Supplies a window size type through the interface; the value starts as H768 and nothing here can
 * change it.
 */
namespace IXVEVO.PSA.V4.DCALib
{
    public class MainWindowEnvironment : IMainWindowEnvironment
    {
        public MainWindowEnvironment() { }

        private WindowSizeType _ProperWindowSizeType = WindowSizeType.H768;
        public WindowSizeType ProperWindowSizeType
        {
            get
            {
                return _ProperWindowSizeType;
            }
        }
    }
}
