using System.Windows.Forms;

namespace Neat
{
    /// <summary>
    /// The main window's saved settings; the album list reads its column state from here.
    /// </summary>
    public class FormSettings : Form
    {
        private FormMain mainForm;

        public FormSettings(Form mainForm)
        {
            this.mainForm = (FormMain)mainForm;
        }

        /// <summary>
        /// The album list's saved column state, or null when none was saved.
        /// </summary>
        public byte[] AlbumListState
        {
            get { return mainForm.Preferences.AlbumListViewState; }
        }
    }
}
