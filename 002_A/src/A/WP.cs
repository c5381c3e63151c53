/*
 * Shows a modal message box with the text and returns the user's choice.
 */
using System.Windows.Forms;

namespace A
{
	internal sealed class WP
	{
		internal static DialogResult A(string text) { return MessageBox.Show(text); }
	}
}
