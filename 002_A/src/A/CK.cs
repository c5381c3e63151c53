/*
 * Makes NB wrappers from a form, control or native handle, with QN info and an optional class
 * name.
 */
using System;
using System.Windows.Forms;

namespace A
{
	/// <summary>
	/// Implemented by EK.
	/// </summary>
	internal interface CK
	{
		void AC(NB window);
		void BC(NB window);
		void CC(IntPtr handle);
		NB WB(Form form, QN info);
		NB XB(Control control);
		NB YB(IntPtr handle, QN info);
		NB ZB(IntPtr handle, string className, QN info);
	}
}
