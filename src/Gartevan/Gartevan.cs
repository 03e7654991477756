/*
 * Lets the user pick a window's opacity from a small borderless form: WorkWindow looks for a
 * target window each time the form is activated and reports back through WorkWindowChanged, and
 * slider moves push the value to WorkWindow.Opacity. Three memory buttons store and recall slider
 * values held in Options, which also keeps a usage count, the form position and the licence. A
 * message filter screens arrow keys and Escape, and WndProc lets the whole client area drag the
 * window. On closing, the position and options are saved and WorkWindow.ResetAllOpacity runs.
 */
using System;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Diagnostics;
using System.Security.Cryptography;
using UI;
using Gartevan.Logic;

namespace Gartevan
{
	public class Gartevan : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
	{
		/// <summary>
		/// Shared upper bound for the slider, the memory buttons, Options and WorkWindow. The
		/// slider also shows this value when there is no work window.
		/// </summary>
		private const int mMaxValue = 255;

		/// <summary>
		/// Win32 virtual-key codes read from WParam by PreFilterMessage.
		/// </summary>
		private const int VK_ESCAPE = 27;
		private const int VK_LEFT = 37;
		private const int VK_UP = 38;
		private const int VK_RIGHT = 39;
		private const int VK_DOWN = 40;
		/// <summary>
		/// Win32 message identifiers and the hit-test result used by PreFilterMessage and WndProc.
		/// </summary>
		private const int WM_KEYDOWN = 0x100;
		private const int WM_KEYUP = 0x101;
		private const int WM_NCHITTEST = 0x84;
		private const int WM_NCLBUTTONDBLCLK = 0xA3;
		private const int HTCAPTION = 2;

		private Options mOptions;
		private WorkWindow mWorkWindow;
		/// <summary>
		/// Makes the first Activated event run startup work once; set in the constructor and
		/// cleared in Gartevan_Activated.
		/// </summary>
		private bool mHasJustLoaded;

		private Slider mSlider;
		private ImageControl mResetAll;
		private MemoryControl mM1;
		private MemoryControl mM2;
		private MemoryControl mM3;
		private ImageControl mMinimize;
		private ImageControl mHelp;
		private ImageControl mClose;
		private ImageControl mUnlicensed;
		private LicenseKey mLicenseKey;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel mLogo;
		private System.Windows.Forms.ToolTip mLogoTip;
		private ImageControl mGetLicense;

		public Gartevan()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//
			// Setup object relationships
			//
			Application.AddMessageFilter(this);

			mOptions = new Options(mMaxValue);
			// Raised once per form construction and compared against 10 in Gartevan_Activated.
			mOptions.UsageCount++;			

			// Reading Handle makes WinForms create the native window here, before the form is
			// shown.
			mWorkWindow = new WorkWindow(this.Handle, mMaxValue);
			mWorkWindow.WorkWindowChanged += new WorkWindow.WorkWindowHandler(mWorkWindow_WorkWindowChanged);

			mHasJustLoaded = true;


			//
			// Gui initializations
			//
			mLicenseKey.Visible = false;
			mGetLicense.Visible = false;
			// These overwrite the designer's MaxValue of 100 and set the saved memory values.
			mSlider.MaxValue = mMaxValue;
			mM1.MaxValue = mMaxValue;
			mM1.Value = mOptions.Memory1;
			mM2.MaxValue = mMaxValue;
			mM2.Value = mOptions.Memory2;
			mM3.MaxValue = mMaxValue;
			mM3.Value = mOptions.Memory3;
			// An empty location, meaning (0,0), leaves the designer's CenterScreen start position
			// in place.
			if (!mOptions.Location.IsEmpty)
			{
				StartPosition = FormStartPosition.Manual;
				Location = mOptions.Location;
			}
			mResetAll.Tip.SetToolTip(mResetAll, "Reset all");
			mMinimize.Tip.SetToolTip(mMinimize, "Minimize");
			mHelp.Tip.SetToolTip(mHelp, "Help");
			mClose.Tip.SetToolTip(mClose, "Close");
			mUnlicensed.Tip.SetToolTip(mUnlicensed, "Click to license");
			mLogoTip.SetToolTip(mLogo, "Gartevan.com");
			mGetLicense.Tip.SetToolTip(mGetLicense, "Gartevan.com/buy");

			if (Environment.OSVersion.Version.Major < 5)
			{
				MessageBox.Show("Gartevan requires Windows 2000, XP or higher.");
				Close();                    
			}
		}

		private void Gartevan_Activated(object sender, System.EventArgs e)
		{
			// Runs on every activation, not just the first, so the target is looked up each time
			// the form gains focus.
			mWorkWindow.Detect();

			if (mHasJustLoaded)
			{
				mHasJustLoaded = false;

				if (mOptions.License != null)
				{
					mUnlicensed.Enabled = false;
					mUnlicensed.Visible = false;
				}
				else if (mOptions.UsageCount > 10)
				{
					// The sleeps block the UI thread, so Refresh is what paints the badge between
					// steps. Three rounds of 900 ms shown and 100 ms hidden take about 3 seconds.
					for (int 
						i = 0; i < 3; i++)
					{
						Refresh();
						System.Threading.Thread.Sleep(5 * 180);
						mUnlicensed.Visible = false;
						System.Threading.Thread.Sleep(5 * 20);
						mUnlicensed.Visible = true;
					}
				}

				mSlider.Focus();
			}
		}

		// ----- End-initializations -----
		private void mWorkWindow_WorkWindowChanged(bool HasWorkWindow, int Value)
		{
			mSlider.IsActive = HasWorkWindow;
			// With no work window the slider goes inactive and shows the maximum. For example,
			// (false, 40) leaves the slider at 255.
			mSlider.Value = HasWorkWindow ? Value : mMaxValue;
		}

		// ----- Start-slider calls -----

		private void mSlider_ValueChanged(int newValue)
		{
			// The slider value becomes the opacity as is, within 0..mMaxValue.
			mWorkWindow.Opacity = newValue;
		}

		// ----- Start-resetAll calls -----

		private void mResetAll_Clicked()
		{
			mWorkWindow.ResetAllOpacity();
			// Moves the slider to full so it matches the reset state.
			mSlider.Value = mMaxValue;
		}

		// ----- Start-memory calls -----

		private void mM1_Clicked()
		{
			// Recall sets the opacity first, then moves the slider to the same stored value. mM2
			// and mM3 follow the same pattern.
			mWorkWindow.Opacity = mOptions.Memory1;
			mSlider.Value = mOptions.Memory1;
		}

		private void mM1_Set()
		{
			// Store copies the current slider value into Options and onto the button.
			mOptions.Memory1 = mSlider.Value;
			mM1.Value = mSlider.Value;
		}

		private void mM2_Clicked()
		{
			mWorkWindow.Opacity = mOptions.Memory2;
			mSlider.Value = mOptions.Memory2;
		}

		private void mM2_Set()
		{
			mOptions.Memory2 = mSlider.Value;
			mM2.Value = mSlider.Value;
		}

		private void mM3_Clicked()
		{
			mWorkWindow.Opacity = mOptions.Memory3;
			mSlider.Value = mOptions.Memory3;
		}

		private void mM3_Set()
		{
			mOptions.Memory3 = mSlider.Value;
			mM3.Value = mSlider.Value;
		}

		// ----- Start-system calls -----

		private void mMinimize_Clicked()
		{
			mSlider.Focus();
			WindowState = FormWindowState.Minimized;
		}

		private void mHelp_Clicked()
		{
			// License is null while unlicensed.
			Logic.Help.Show(mOptions.License);
		}

		private void mClose_Clicked()
		{
			Close();
		}

		// ----- Start-licensing calls -----

		private void mUnlicensed_Clicked()
		{
			// Swaps the main controls for the licence panel. mLicenseKey_Closed restores each of
			// them.
			mLicenseKey.Visible = true;
			mGetLicense.Visible = true;

			mSlider.Enabled = false;
			mSlider.Visible = false;
			mResetAll.Enabled = false;
			mResetAll.Visible = false;
			mM1.Enabled = false;
			mM1.Visible = false;
			mM2.Enabled = false;
			mM2.Visible = false;
			mM3.Enabled = false;
			mM3.Visible = false;
			mUnlicensed.Enabled = false;
			mUnlicensed.Visible = false;
		}

		private void mGetLicense_Clicked()
		{
			try
			{
				// Any failure to start the browser falls back to a message box.
				Process.Start(new ProcessStartInfo("iexplore.exe", "gartevan.com/buy"));
			}
			catch (Exception)
			{
				MessageBox.Show("Please visit gartevan.com/buy.", "Gartevan", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

		}

		private void mLicenseKey_Closed(string LicenseKey)
		{
			// Only null keeps the stored key. Any other string replaces it, including the "" that
			// EscapeLicenseKey passes.
			if (LicenseKey != null)
			{
				mOptions.LicenseKey = LicenseKey;
			}

			// License is read again after the key is stored, so the badge shows whether Options
			// produced a licence from it.
			if (mOptions.License != null)
			{
				mUnlicensed.Enabled = false;
				mUnlicensed.Visible = false;
			}
			else
			{
				mUnlicensed.Enabled = true;
				mUnlicensed.Visible = true;
			}

			mSlider.Enabled = true;
			mSlider.Visible = true;
			mResetAll.Enabled = true;
			mResetAll.Visible = true;
			mM1.Enabled = true;
			mM1.Visible = true;
			mM2.Enabled = true;
			mM2.Visible = true;
			mM3.Enabled = true;
			mM3.Visible = true;
			mLicenseKey.Visible = false;
			mGetLicense.Visible = false;
		}

		// ----- Start-GUI calls -----

		private void Gartevan_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The filter is removed first, so no key handling runs while the form shuts down.
			Application.RemoveMessageFilter(this);
			mOptions.Location = this.Location;
			mOptions.Save();
			mWorkWindow.ResetAllOpacity();
		}

		private void mLogo_Click(object sender, System.EventArgs e)
		{
			try
			{
				Process.Start(new ProcessStartInfo("iexplore.exe", "gartevan.com"));
			}
			catch (Exception)
			{
				MessageBox.Show("Please visit gartevan.com.", "Gartevan", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		#region System.Windows.Forms.IMessageFilter Members

		/// <summary>
		/// Returning true drops the message. Up and down arrows never get through, and left and
		/// right only reach the slider while it has focus. While the licence key text has focus,
		/// every key passes so it can be edited. Only key messages carry a key code in WParam, so
		/// every other message passes.
		/// </summary>
		public bool PreFilterMessage(ref Message m)
		{
			if (m.Msg != WM_KEYDOWN && m.Msg != WM_KEYUP)
				return false;

			int vk = (int) m.WParam;

			if (!mLicenseKey.IsLicensedKeyTextFocused)
			{
				if (vk == VK_UP
					|| vk == VK_DOWN
					|| ((vk == VK_LEFT || vk == VK_RIGHT) && !mSlider.Focused))
					return true;
			}

			// Escape closes the licence panel even when its text has focus. Returning false still
			// delivers the key.
			if (vk == VK_ESCAPE && mLicenseKey.Visible)
				EscapeLicenseKey();

			return false;
		}

		private void EscapeLicenseKey()
		{
			// Clears the text box, then closes the panel through the same path as a normal close.
			mLicenseKey.Value = "";
			mLicenseKey_Closed("");
		}
		#endregion

		#region WndProc
		protected override void WndProc(ref Message m)
		{
			// Any hit test inside the client area answers as the caption, so dragging anywhere
			// moves the borderless form. Double-clicks on the non-client area get the same answer
			// and never reach the base class, so they do not maximize the window.
			if ((m.Msg == WM_NCHITTEST 
				&& ClientRectangle.Contains(PointToClient(Cursor.Position)))
				|| m.Msg == WM_NCLBUTTONDBLCLK ) {
				m.Result = (IntPtr)HTCAPTION;
			}
			else base.WndProc(ref m);
		}
		#endregion

		#region Main & Dispose
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			try
			{
				// Any exception that escapes the message loop ends the program after a message
				// box.
				Application.Run(new Gartevan());
			} 
			catch (System.Exception)
			{
				MessageBox.Show("Please inform us about this error.");
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// When disposing is false, only the base cleanup runs and components are not touched.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Gartevan));
			this.mLogo = new System.Windows.Forms.Panel();
			this.mLogoTip = new System.Windows.Forms.ToolTip(this.components);
			this.mSlider = new UI.Slider();
			this.mResetAll = new UI.ImageControl();
			this.mM1 = new UI.MemoryControl();
			this.mM2 = new UI.MemoryControl();
			this.mM3 = new UI.MemoryControl();
			this.mMinimize = new UI.ImageControl();
			this.mHelp = new UI.ImageControl();
			this.mClose = new UI.ImageControl();
			this.mUnlicensed = new UI.ImageControl();
			this.mGetLicense = new UI.ImageControl();
			this.mLicenseKey = new UI.LicenseKey();
			this.SuspendLayout();
			// 
			// mLogo
			// 
			this.mLogo.BackColor = System.Drawing.Color.Transparent;
			this.mLogo.Cursor = System.Windows.Forms.Cursors.Hand;
			this.mLogo.Location = new System.Drawing.Point(6, 5);
			this.mLogo.Name = "mLogo";
			this.mLogo.Size = new System.Drawing.Size(69, 42);
			this.mLogo.TabIndex = 0;
			this.mLogo.Click += new System.EventHandler(this.mLogo_Click);
			// 
			// mSlider
			// 
			this.mSlider.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mSlider.BackgroundImage")));
			this.mSlider.Cursor = System.Windows.Forms.Cursors.Hand;
			this.mSlider.DefaultImage = ((System.Drawing.Image)(resources.GetObject("mSlider.DefaultImage")));
			this.mSlider.InactiveImage = ((System.Drawing.Image)(resources.GetObject("mSlider.InactiveImage")));
			this.mSlider.IsActive = true;
			this.mSlider.Location = new System.Drawing.Point(4, 53);
			this.mSlider.MaxValue = 100;
			this.mSlider.MouseDownImage = ((System.Drawing.Image)(resources.GetObject("mSlider.MouseDownImage")));
			this.mSlider.MouseOverImage = ((System.Drawing.Image)(resources.GetObject("mSlider.MouseOverImage")));
			this.mSlider.Name = "mSlider";
			this.mSlider.Size = new System.Drawing.Size(232, 14);
			this.mSlider.TabIndex = 0;
			this.mSlider.Value = 100;
			this.mSlider.ValueChanged += new UI.Slider.ValueEventHandler(this.mSlider_ValueChanged);
			// 
			// mResetAll
			// 
			this.mResetAll.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mResetAll.BackgroundImage")));
			this.mResetAll.DefaultImage = ((System.Drawing.Image)(resources.GetObject("mResetAll.DefaultImage")));
			this.mResetAll.Location = new System.Drawing.Point(155, 73);
			this.mResetAll.MouseDownImage = ((System.Drawing.Image)(resources.GetObject("mResetAll.MouseDownImage")));
			this.mResetAll.MouseOverImage = ((System.Drawing.Image)(resources.GetObject("mResetAll.MouseOverImage")));
			this.mResetAll.Name = "mResetAll";
			this.mResetAll.Size = new System.Drawing.Size(20, 15);
			this.mResetAll.TabIndex = 1;
			this.mResetAll.Clicked += new UI.ImageControl.ClickEventHandler(this.mResetAll_Clicked);
			// 
			// mM1
			// 
			this.mM1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mM1.BackgroundImage")));
			this.mM1.DefaultImage = ((System.Drawing.Image)(resources.GetObject("mM1.DefaultImage")));
			this.mM1.DisplayName = "Memory 1";
			this.mM1.Location = new System.Drawing.Point(175, 73);
			this.mM1.MouseDownImage = ((System.Drawing.Image)(resources.GetObject("mM1.MouseDownImage")));
			this.mM1.MouseOverImage = ((System.Drawing.Image)(resources.GetObject("mM1.MouseOverImage")));
			this.mM1.Name = "mM1";
			this.mM1.Size = new System.Drawing.Size(20, 15);
			this.mM1.TabIndex = 2;
			this.mM1.Set += new UI.MemoryControl.SetEventHandler(this.mM1_Set);
			this.mM1.Clicked += new UI.ImageControl.ClickEventHandler(this.mM1_Clicked);
			// 
			// mM2
			// 
			this.mM2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mM2.BackgroundImage")));
			this.mM2.DefaultImage = ((System.Drawing.Image)(resources.GetObject("mM2.DefaultImage")));
			this.mM2.DisplayName = "Memory 2";
			this.mM2.Location = new System.Drawing.Point(195, 73);
			this.mM2.MouseDownImage = ((System.Drawing.Image)(resources.GetObject("mM2.MouseDownImage")));
			this.mM2.MouseOverImage = ((System.Drawing.Image)(resources.GetObject("mM2.MouseOverImage")));
			this.mM2.Name = "mM2";
			this.mM2.Size = new System.Drawing.Size(20, 15);
			this.mM2.TabIndex = 3;
			this.mM2.Set += new UI.MemoryControl.SetEventHandler(this.mM2_Set);
			this.mM2.Clicked += new UI.ImageControl.ClickEventHandler(this.mM2_Clicked);
			// 
			// mM3
			// 
			this.mM3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mM3.BackgroundImage")));
			this.mM3.DefaultImage = ((System.Drawing.Image)(resources.GetObject("mM3.DefaultImage")));
			this.mM3.DisplayName = "Memory 3";
			this.mM3.Location = new System.Drawing.Point(215, 73);
			this.mM3.MouseDownImage = ((System.Drawing.Image)(resources.GetObject("mM3.MouseDownImage")));
			this.mM3.MouseOverImage = ((System.Drawing.Image)(resources.GetObject("mM3.MouseOverImage")));
			this.mM3.Name = "mM3";
			this.mM3.Size = new System.Drawing.Size(20, 15);
			this.mM3.TabIndex = 4;
			this.mM3.Set += new UI.MemoryControl.SetEventHandler(this.mM3_Set);
			this.mM3.Clicked += new UI.ImageControl.ClickEventHandler(this.mM3_Clicked);
			// 
			// mMinimize
			// 
			this.mMinimize.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mMinimize.BackgroundImage")));
			this.mMinimize.DefaultImage = ((System.Drawing.Image)(resources.GetObject("mMinimize.DefaultImage")));
			this.mMinimize.Location = new System.Drawing.Point(204, 6);
			this.mMinimize.MouseDownImage = ((System.Drawing.Image)(resources.GetObject("mMinimize.MouseDownImage")));
			this.mMinimize.MouseOverImage = ((System.Drawing.Image)(resources.GetObject("mMinimize.MouseOverImage")));
			this.mMinimize.Name = "mMinimize";
			this.mMinimize.Size = new System.Drawing.Size(11, 14);
			this.mMinimize.TabIndex = 6;
			this.mMinimize.Clicked += new UI.ImageControl.ClickEventHandler(this.mMinimize_Clicked);
			// 
			// mHelp
			// 
			this.mHelp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mHelp.BackgroundImage")));
			this.mHelp.DefaultImage = ((System.Drawing.Image)(resources.GetObject("mHelp.DefaultImage")));
			this.mHelp.Location = new System.Drawing.Point(215, 6);
			this.mHelp.MouseDownImage = ((System.Drawing.Image)(resources.GetObject("mHelp.MouseDownImage")));
			this.mHelp.MouseOverImage = ((System.Drawing.Image)(resources.GetObject("mHelp.MouseOverImage")));
			this.mHelp.Name = "mHelp";
			this.mHelp.Size = new System.Drawing.Size(9, 14);
			this.mHelp.TabIndex = 7;
			this.mHelp.Clicked += new UI.ImageControl.ClickEventHandler(this.mHelp_Clicked);
			// 
			// mClose
			// 
			this.mClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mClose.BackgroundImage")));
			this.mClose.DefaultImage = ((System.Drawing.Image)(resources.GetObject("mClose.DefaultImage")));
			this.mClose.Location = new System.Drawing.Point(224, 6);
			this.mClose.MouseDownImage = ((System.Drawing.Image)(resources.GetObject("mClose.MouseDownImage")));
			this.mClose.MouseOverImage = ((System.Drawing.Image)(resources.GetObject("mClose.MouseOverImage")));
			this.mClose.Name = "mClose";
			this.mClose.Size = new System.Drawing.Size(11, 14);
			this.mClose.TabIndex = 8;
			this.mClose.Clicked += new UI.ImageControl.ClickEventHandler(this.mClose_Clicked);
			// 
			// mUnlicensed
			// 
			this.mUnlicensed.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mUnlicensed.BackgroundImage")));
			this.mUnlicensed.DefaultImage = ((System.Drawing.Image)(resources.GetObject("mUnlicensed.DefaultImage")));
			this.mUnlicensed.Location = new System.Drawing.Point(138, 18);
			this.mUnlicensed.MouseDownImage = ((System.Drawing.Image)(resources.GetObject("mUnlicensed.MouseDownImage")));
			this.mUnlicensed.MouseOverImage = ((System.Drawing.Image)(resources.GetObject("mUnlicensed.MouseOverImage")));
			this.mUnlicensed.Name = "mUnlicensed";
			this.mUnlicensed.Size = new System.Drawing.Size(66, 15);
			this.mUnlicensed.TabIndex = 8;
			this.mUnlicensed.Clicked += new UI.ImageControl.ClickEventHandler(this.mUnlicensed_Clicked);
			// 
			// mGetLicense
			// 
			this.mGetLicense.DefaultImage = ((System.Drawing.Image)(resources.GetObject("mGetLicense.DefaultImage")));
			this.mGetLicense.Location = new System.Drawing.Point(8, 71);
			this.mGetLicense.MouseDownImage = ((System.Drawing.Image)(resources.GetObject("mGetLicense.MouseDownImage")));
			this.mGetLicense.MouseOverImage = ((System.Drawing.Image)(resources.GetObject("mGetLicense.MouseOverImage")));
			this.mGetLicense.Name = "mGetLicense";
			this.mGetLicense.Size = new System.Drawing.Size(66, 15);
			this.mGetLicense.TabIndex = 5;
			this.mGetLicense.Clicked += new UI.ImageControl.ClickEventHandler(this.mGetLicense_Clicked);
			// 
			// mLicenseKey
			// 
			this.mLicenseKey.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mLicenseKey.BackgroundImage")));
			this.mLicenseKey.Location = new System.Drawing.Point(81, 20);
			this.mLicenseKey.Name = "mLicenseKey";
			this.mLicenseKey.Size = new System.Drawing.Size(159, 70);
			this.mLicenseKey.TabIndex = 0;
			this.mLicenseKey.Value = "";
			this.mLicenseKey.Closed += new UI.LicenseKey.CloseEventHandler(this.mLicenseKey_Closed);
			// 
			// Gartevan
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(240, 90);
			this.Controls.Add(this.mGetLicense);
			this.Controls.Add(this.mLogo);
			this.Controls.Add(this.mClose);
			this.Controls.Add(this.mHelp);
			this.Controls.Add(this.mMinimize);
			this.Controls.Add(this.mM3);
			this.Controls.Add(this.mM2);
			this.Controls.Add(this.mM1);
			this.Controls.Add(this.mResetAll);
			this.Controls.Add(this.mSlider);
			this.Controls.Add(this.mUnlicensed);
			this.Controls.Add(this.mLicenseKey);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Gartevan";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Gartevan";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Gartevan_Closing);
			this.Activated += new System.EventHandler(this.Gartevan_Activated);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
