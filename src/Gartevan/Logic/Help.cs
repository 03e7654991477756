using System;
using System.Windows.Forms;

namespace Gartevan.Logic
{
	/// <summary>
	/// How the tool is used and its licence state, in a message box.
	/// </summary>
	public class Help
	{
		public static void Show(string license)
		{
			MessageBox.Show(
				"Click in the window to make see-through, then activate Gartevan: that window is the work window.\n"
				+ "Drag the slider, or use the left and right arrow keys, to set its opacity.\n"
				+ "Memories 1 to 3: a right click stores the slider's level, a left click applies it.\n"
				+ "Reset all makes every changed window opaque again.\n\n"
				+ (license != null ? "Licensed to " + license + "." : "Unlicensed."),
				"Gartevan Help", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}
