using System.Windows.Forms;

namespace Neat
{
    /// <summary>
    /// Finds the program's main window.
    /// </summary>
    public static class ArtworkFormDrawer
    {
        /// <summary>
        /// The open main window, or null while none is open.
        /// </summary>
        public static Form MainFormInstance
        {
            get
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is FormMain)
                    {
                        return form;
                    }
                }
                return null;
            }
        }
    }
}
