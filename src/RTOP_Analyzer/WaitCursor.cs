/*
 * Switches the whole application to the wait cursor on construction and restores the saved
 * previous override on Dispose, typically within a using block.
 */
using System;
using System.Windows.Input;

namespace LOPManagerNS
{
    public class WaitCursor : IDisposable
    {
        private Cursor _previousCursor;

        public WaitCursor()
        {
            _previousCursor = Mouse.OverrideCursor;
            Mouse.OverrideCursor = Cursors.Wait;
        }

        public void Dispose()
        {
            Mouse.OverrideCursor = _previousCursor;
        }
    }
}
