/*
 * Sets the main form's cursor when constructed and resets it to the default on Dispose, for use in
 * a using block around slow work.
 */
using System;
using System.Windows.Forms;

namespace Neat
{
    public class WaitCursor : IDisposable
    {
        public WaitCursor() : this(Cursors.WaitCursor)
        {
            
        }

        public WaitCursor(Cursor cursor)
        {
            ArtworkFormDrawer.MainFormInstance.Cursor = cursor;
        }

        public void Dispose()
        {
            ArtworkFormDrawer.MainFormInstance.Cursor = Cursors.Default;
        }
    }
}
