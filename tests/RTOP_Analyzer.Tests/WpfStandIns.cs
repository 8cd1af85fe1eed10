// Test stand-in, not product code: the few WPF and WinForms types that the first commit's parsing
// files name (WPF does not run on Linux), and the busy window that LOPParsingMgr.DoWork opens.
// Only the members those files call, doing nothing a test could observe.

namespace System.Windows
{
    /// <summary>
    /// Only the types the parsing code names, so it compiles where WPF does not run.
    /// </summary>
    public class UIElement { }
}

namespace System.Windows.Controls
{
    public class Border : UIElement { }
    public class TextBlock : UIElement { }
}

namespace System.Windows.Threading
{
    public enum DispatcherPriority { ContextIdle }

    public class Dispatcher
    {
        public static Dispatcher CurrentDispatcher { get; } = new Dispatcher();
        /// <summary>
        /// Runs the callback at once on the calling thread, so dispatched work finishes inside
        /// DoWork.
        /// </summary>
        public void Invoke(Action callback, DispatcherPriority priority) => callback();
    }
}

namespace System.Windows.Forms
{
    public enum MessageBoxButtons { OK }
    public enum MessageBoxIcon { Hand }

    public static class MessageBox
    {
        /// <summary>
        /// Returns without showing anything, so an error path never blocks a test.
        /// </summary>
        public static void Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { }
    }
}

namespace ParsingManagerNS
{
    /// <summary>
    /// Every member is a no-op; nothing is displayed.
    /// </summary>
    public class BusyWindowWithFileName
    {
        public BusyWindowWithFileNameUIElements busyUI = new BusyWindowWithFileNameUIElements();
        public void Show() { }
        public void Activate() { }
        public void Close() { }
    }
}
