/*
 * Draws a horizontal slider from a track control and a picture-box thumb. The thumb's Left, kept
 * between mMin and mMax, is the only stored position, and Value scales it to the range
 * 0..MaxValue. Mouse presses on the track or the thumb go through DownMouse, MoveMouse and
 * UpMouse, and the arrow keys arrive through an application-wide message filter. Drags and key
 * steps go through MoveSlider, which clamps the position, updates the tooltip and raises
 * ValueChanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace UI
{
	public class Slider : System.Windows.Forms.UserControl, IMessageFilter
	{
		public delegate void ValueEventHandler(int newValue);
		/// <summary>
		/// Raised only from MoveSlider, so setting Value does not fire it.
		/// </summary>
		public event ValueEventHandler ValueChanged;

		private PictureBox mSlider;
		private Image mInactiveImage;
		private Image mDefaultImage;
		private Image mMouseOverImage;
		private Image mMouseDownImage;

		private bool mIsActive;
		private int mMaxValue;
		/// <summary>
		/// Bounds for the thumb's Left in track pixels; with the designer sizes they are 2 and 209.
		/// </summary>
		private int mMin;
		private int mMax;
		private bool mIsSliding;
		private ToolTip mTip;
		private System.ComponentModel.IContainer components;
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
				// Maps position linearly to a value: Left 106 gives 104 * 100 / 207 ≈ 50.2, which
				// rounds to 50.
				return (int)Math.Round((double)(mSlider.Left - mMin) * mMaxValue / (mMax-mMin));
			}
			set
			{
				// Out-of-range values are ignored, not clamped. For 50, 207 * 50 / 100 = 103.5,
				// which Math.Round takes to the even 104, giving Left 106.
				if (value >= 0 && value <= mMaxValue)
				{
					mSlider.Left = (int)Math.Round((double)(mMax - mMin) * value / mMaxValue) + mMin;
					SetTip();
				}
			}
		}

		public bool IsActive
		{
			get
			{
				return mIsActive;
			}

			set
			{
				mIsActive = value;
				mSlider.BackgroundImage = (mIsActive) ? mDefaultImage : mInactiveImage;
				SetTip();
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

		public Image InactiveImage
		{
			get
			{
				return mInactiveImage;
			}

			set
			{
				mInactiveImage = value;
			}
		}
		#endregion

		#region control events handle

		private void Slider_MouseDown(object sender, MouseEventArgs e)
		{
			DownMouse(e.X);
		}

		private void Slider_MouseMove(object sender, MouseEventArgs e)
		{
			MoveMouse(e.X);
		}

		private void Slider_MouseUp(object sender, MouseEventArgs e)
		{
			UpMouse();
		}

		private void Slider_LostFocus(object sender, EventArgs e)
		{
			this.Refresh();
		}

		private void mSlider_MouseEnter(object sender, EventArgs e)
		{
			if (mIsActive)
			{
				mSlider.BackgroundImage = mMouseOverImage;
			}
		}

		private void mSlider_MouseDown(object sender, MouseEventArgs e)
		{
			// Thumb events report X relative to the thumb, so adding its Left converts it to track
			// coordinates like the track's own handlers.
			DownMouse(mSlider.Left + e.X);
		}

		private void mSlider_MouseMove(object sender, MouseEventArgs e)
		{
			MoveMouse(mSlider.Left + e.X);
		}

		private void mSlider_MouseUp(object sender, MouseEventArgs e)
		{
			UpMouse();
		}

		private void mSlider_MouseLeave(object sender, EventArgs e)
		{
			if (mIsActive)
			{
				mSlider.BackgroundImage = mDefaultImage;
			}
		}
		#endregion

		private void DownMouse(int x)
		{
			if (mIsActive)
			{
				// Focus puts keyboard messages on this control's handle, which PreFilterMessage
				// requires.
				this.Focus();
				mSlider.BackgroundImage = mMouseDownImage;
				mIsSliding = true;
				// Subtracting half the thumb width centres the thumb under the cursor.
				MoveSlider(x - mSlider.Width / 2);
			}
		}

		private void MoveMouse(int x)
		{
			if (mIsSliding)
			{
				MoveSlider(x - mSlider.Width / 2);
			}
		}

		private void UpMouse()
		{
			if (IsActive)
			{
				mSlider.BackgroundImage = mDefaultImage;
				mIsSliding = false;
			}
		}

		private void MoveSlider(int x)
		{
			if (mIsActive)
			{
				// Clamping here keeps drags and arrow steps inside the track.
				if (x < mMin)
				{
					x = mMin;
				}
				else if (x > mMax)
				{
					x = mMax;
				}

				mSlider.Left = x;
				SetTip();
				if (ValueChanged != null)
				{
					ValueChanged(this.Value);
				}
			}
		}


		public Slider()
		{
			InitializeComponent();
			// From here until Dispose, the filter sees every message in the application.
			Application.AddMessageFilter(this);
			mIsActive = true;
			mMaxValue = 100;
			int border = 2;
			mMin = border;
			// Computed once from the designer sizes: 232 - 21 - 2 = 209.
			mMax = this.Width - mSlider.Width - border;
			// The thumb starts at the right end, so Value equals MaxValue.
			mSlider.Left = mMax;
			mIsSliding = false;
			SetTip();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					Application.RemoveMessageFilter(this);
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Slider));
			this.mSlider = new System.Windows.Forms.PictureBox();
			this.mTip = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// mSlider
			// 
			this.mSlider.Location = new System.Drawing.Point(0, 2);
			this.mSlider.Name = "mSlider";
			this.mSlider.Size = new System.Drawing.Size(21, 10);
			this.mSlider.TabIndex = 1;
			this.mSlider.TabStop = false;
			this.mSlider.MouseEnter += new System.EventHandler(this.mSlider_MouseEnter);
			this.mSlider.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mSlider_MouseUp);
			this.mSlider.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mSlider_MouseMove);
			this.mSlider.MouseLeave += new System.EventHandler(this.mSlider_MouseLeave);
			this.mSlider.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mSlider_MouseDown);
			// 
			// mTip
			// 
			this.mTip.AutoPopDelay = 5000;
			this.mTip.InitialDelay = 1;
			this.mTip.ReshowDelay = 100;
			this.mTip.ShowAlways = true;
			// 
			// Slider
			// 
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.mSlider);
			this.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Name = "Slider";
			this.Size = new System.Drawing.Size(232, 14);
			this.LostFocus += new System.EventHandler(this.Slider_LostFocus);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Slider_MouseUp);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Slider_MouseMove);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Slider_MouseDown);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// The filter sees messages for the whole application, so it acts only on those sent to
		/// this control's own handle. Returning true consumes an arrow key so it does no default
		/// navigation; tab is passed on. Only key-down (0x100) counts, so one press is one step.
		/// </summary>
		public bool PreFilterMessage(ref Message m)
		{
			if (m.HWnd == this.Handle && m.Msg == 0x100)
			{
				int vk = (int)m.WParam;

				switch (vk)
				{
					// Left and right fall through to tab, so all three draw the dotted focus
					// border, but only the arrows move the thumb.
					case 37: // left
						  
					case 39: // right
						  
					case 9: // tab
						using (Graphics graphics = Graphics.FromHwnd(this.Handle))
						{
							ControlPaint.DrawBorder(graphics, new Rectangle(0, 0, this.Width, this.Height), Color.Gray, ButtonBorderStyle.Dotted);
						}
						if ((vk == 37) || (vk == 39))
						{
							// One step is a thirty-third of the track: 207 / 33 = 6 pixels at the
							// default size.
							int offset = (mMax - mMin)/33;

							if (vk == 37)
							{
								MoveSlider(mSlider.Left - offset);
							}
							else
							{
								MoveSlider(mSlider.Left + offset);
							}

							return true;
						}	

						// Tab is not consumed, so normal focus navigation still runs.
						break;
				}
			}

			return false;
		}

		private void SetTip()
		{
			if (mIsActive)
			{
				// Integer percentage: Value 50 with MaxValue 100 shows "50%".
				mTip.SetToolTip(mSlider, (Value * 100 / mMaxValue).ToString() + "%");
			}
			else
			{
				mTip.SetToolTip(mSlider, "Please select a window to mix");
			}
		}
	}
}
