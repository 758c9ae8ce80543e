/*
 * Window-handle calls that get top or related windows, read a window rectangle into
 * WinUIDllWrapper.RECT, and return a uint while giving processId through out. Others bring a
 * window forward, set a long pointer value, and set position and size with flags.
 */
namespace PelbeVex.Wrappers.Interfaces
{
    public interface IWinUIDllWrapper
    {
        IntPtr GetTopWindowWrapper(IntPtr hWnd);
        bool GetWindowRectWrapper(IntPtr hWnd, out WinUIDllWrapper.RECT rect);
        uint GetWindowThreadProcessIdWrapper(IntPtr hWnd, out uint processId); 
        IntPtr GetWindowWrapper(IntPtr hWnd, uint uCmd);
        bool SetForegroundWindowWrapper(IntPtr hWnd);
        IntPtr SetWindowLongPtrWrapper(IntPtr hWnd, int nIndex, IntPtr dwNewLong);
        bool SetWindowPosWrapper(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int width, int height, uint flags);
    }
}
