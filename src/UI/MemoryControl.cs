using System;
using System.Windows.Forms;

namespace UI
{
	/// <summary>
	/// A memory button: a left click raises Clicked (recall), a right click raises Set (store).
	/// Its tip shows DisplayName and Value as a percentage of MaxValue.
	/// </summary>
	public class MemoryControl : ImageControl
	{
		public delegate void SetEventHandler();
		public event SetEventHandler Set;

		private int mMaxValue;
		private int mValue;
		private string mDisplayName;

		public MemoryControl()
		{
			this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MemoryControl_MouseClick);
		}

		#region public properties

		public int MaxValue
		{
			get
			{
				return mMaxValue;
			}
			set
			{
				mMaxValue = value;
			}
		}

		public int Value
		{
			get
			{
				return mValue;
			}
			set
			{
				mValue = value;
				// Integer division truncates the percentage, as in Slider's tip.
				Tip.SetToolTip(this, mDisplayName + ": " + (mValue * 100 / mMaxValue).ToString() + "%");
			}
		}

		public string DisplayName
		{
			get
			{
				return mDisplayName;
			}
			set
			{
				mDisplayName = value;
			}
		}
		#endregion

		private void MemoryControl_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right && Set != null)
			{
				Set();
			}
		}
	}
}
