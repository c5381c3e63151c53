using System.Drawing;
using Singletons;

namespace Neat.Properties
{
    /// <summary>
    /// The program's texts and pictures. Pictures the program also keeps in
    /// Singletons.ImageResources come from there.
    /// </summary>
    internal static class Resources
    {
        internal static string ApplicationName { get { return "Neat"; } }
        internal static string Application_name { get { return "Neat"; } }

        internal static string frmActivateOnline_No_Name { get { return "Please enter your name."; } }
        internal static string frmActivateOnline_No_Digit { get { return "Please enter digits only."; } }
        internal static string frmActivateOnline_No_Email { get { return "Please enter your e-mail address."; } }
        internal static string txtActivate_Success { get { return "Activation successful."; } }

        internal static string MetaDataText_Loaded { get { return "Loaded"; } }
        internal static string MetaDataText_FailedToLookup { get { return "Lookup failed"; } }
        internal static string MetaDataText_FailedToNotFound { get { return "Not found"; } }
        internal static string MetaDataText_FailedMissingFile { get { return "File missing"; } }
        internal static string MetaDataText_FailedNoData { get { return "No data"; } }
        internal static string MetaDataText_Fetching { get { return "Fetching..."; } }

        internal static string DialogMsg_ErrorLoading { get { return "The iTunes library could not be loaded."; } }
        internal static string DialogMsgTitle_Error { get { return "Error"; } }
        internal static string Message_unsupportedLibsource { get { return "This library source is not supported."; } }
        internal static string Update_Pre_Reload { get { return "The library will be reloaded to show the update."; } }
        internal static string ToolTip_ToggleView { get { return "Click to toggle the view."; } }
        internal static string fetching_artwork { get { return "Fetching artwork..."; } }
        internal static string Checkboxes_selectAll { get { return "Select all"; } }
        internal static string _null { get { return ""; } }

        internal static Bitmap SplashScreen { get { return ImageResources.SplashScreen; } }
        internal static Bitmap process_working { get { return ImageResources.process_working; } }
        internal static Bitmap Spinner { get { return ImageResources.process_working; } }
        internal static Bitmap Network_30x16 { get { return ImageResources.network_offline; } }

        /// <summary>
        /// A blank (white) placeholder for the splash screen's days-left label (187x25, which writes in black),
        /// a little wider so that it still fills the label when font scaling widens it.
        /// </summary>
        internal static Bitmap DaysLeftBackground { get { Bitmap b = new Bitmap(220, 25); using (Graphics g = Graphics.FromImage(b)) g.Clear(Color.White); return b; } }
    }
}
