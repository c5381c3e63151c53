using System.Windows.Forms;

namespace Neat
{
    /// <summary>
    /// The saved layout of the main window's song list, as the preferences keep it.
    /// </summary>
    public class LayoutManager
    {
        /// <summary>
        /// The song list's saved column state, or null when none was saved.
        /// </summary>
        public byte[] SongListState;

        public static LayoutManager Load(Form form)
        {
            LayoutManager layout = new LayoutManager();
            layout.SongListState = ((FormMain)form).Preferences.MetaDataListViewState;
            return layout;
        }
    }
}
