/*
 * Swaps BackgroundImage among three images as the pointer enters, presses, releases and leaves,
 * and turns a left MouseClick into the parameterless Clicked event. Subclasses such as
 * MemoryControl add their own MouseClick handlers and write the shared tooltip through Tip.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UI
{
	/// <summary>
	/// An image button: DefaultImage at rest, MouseOverImage under the pointer, MouseDownImage
	/// while a button is held. A left click raises Clicked.
	/// </summary>
	public class ImageControl : System.Windows.Forms.UserControl
	{
		public delegate void ClickEventHandler();
		public event ClickEventHandler Clicked;

		private Image mDefaultImage;
		private Image mMouseOverImage;
		private Image mMouseDownImage;
		/// <summary>
		/// Created inside components in InitializeComponent, so Dispose releases it with that
		/// container.
		/// </summary>
		private ToolTip mTip;
		private System.ComponentModel.IContainer components;

		public ImageControl()
		{
			InitializeComponent();
		}

		#region public properties

		public ToolTip Tip
		{
			get
			{
				return mTip;
			}
		}

		public Image DefaultImage
		{
			get
			{
				return mDefaultImage;
			}
			set
			{
				mDefaultImage = value;
				// Shown at once, so the control has its resting image before any mouse event.
				BackgroundImage = mDefaultImage;
			}
		}

		public Image MouseOverImage
		{
			get
			{
				return mMouseOverImage;
			}
			set
			{
				mMouseOverImage = value;
			}
		}

		public Image MouseDownImage
		{
			get
			{
				return mMouseDownImage;
			}
			set
			{
				mMouseDownImage = value;
			}
		}
		#endregion

		#region control events handle

		private void ImageControl_MouseEnter(object sender, EventArgs e)
		{
			BackgroundImage = mMouseOverImage;
		}

		private void ImageControl_MouseDown(object sender, MouseEventArgs e)
		{
			BackgroundImage = mMouseDownImage;
		}

		private void ImageControl_MouseUp(object sender, MouseEventArgs e)
		{
			// The pointer is still over the control after a release, so the hover image returns;
			// only MouseLeave restores the default.
			BackgroundImage = mMouseOverImage;
		}

		private void ImageControl_MouseLeave(object sender, EventArgs e)
		{
			BackgroundImage = mDefaultImage;
		}

		private void ImageControl_MouseClick(object sender, MouseEventArgs e)
		{
			// Right and middle clicks raise nothing here, which leaves the right button free for
			// MemoryControl's Set.
			if (e.Button == MouseButtons.Left && Clicked != null)
			{
				Clicked();
			}
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mTip = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// mTip
			// 
			this.mTip.AutoPopDelay = 5000;
			this.mTip.InitialDelay = 1;
			this.mTip.ReshowDelay = 100;
			this.mTip.ShowAlways = true;
			// 
			// ImageControl
			// 
			this.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Name = "ImageControl";
			this.MouseEnter += new System.EventHandler(this.ImageControl_MouseEnter);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ImageControl_MouseDown);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ImageControl_MouseUp);
			this.MouseLeave += new System.EventHandler(this.ImageControl_MouseLeave);
			this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ImageControl_MouseClick);
			this.ResumeLayout(false);

		}
	}
}
