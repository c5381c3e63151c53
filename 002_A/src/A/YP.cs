/*
 * Shows a modal message box with text and caption, returning the choice.
 */
using System.Windows.Forms;

namespace A
{
	internal sealed class YP
	{
		internal static DialogResult A(string text, string caption) { return MessageBox.Show(text, caption); }
	}
}
