/*
 * Drives the Gartevan form as a user would and checks what results: opacity of the window below,
 * memories, saved settings, the licence panel and message boxes. UserTest gives each test an empty
 * settings folder, raises protected On... handlers by reflection and pumps messages; Start builds
 * the forms and TearDown closes them.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using Gartevan.Logic;
using UI;

[assembly: Apartment(ApartmentState.STA)]

namespace Tests
{
	/// <summary>
	/// Gives each test an empty settings folder, and raises the events a user's mouse would.
	/// </summary>
	public class UserTest
	{
		[SetUp]
		public void UseEmptyProfile()
		{
			// Runs before every test, so Options finds no saved file and uses its defaults;
			// RulesTests reads Options.xml back from this variable's folder.
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
		}

		protected static void Raise(Control control, string method, EventArgs e)
		{
			// The name must match a protected On... method exactly, or GetMethod yields null and
			// Invoke throws.
			control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
		}

		protected static void Click(Control control, MouseButtons button)
		{
			Raise(control, "OnMouseClick", new MouseEventArgs(button, 1, 1, 1, 0));
		}

		protected static void Pump()
		{
			// About half a second, 20 rounds of 25 ms, so shows, closes and activations settle
			// before the next step.
			for (int i = 0; i < 20; i++)
			{
				Application.DoEvents();
				Thread.Sleep(25);
			}
		}
	}

	/// <summary>
	/// The jobs, through Gartevan's own form, with another window below it (openbox keeps the
	/// Z order that the user32 stand-in reads).
	/// </summary>
	public class GartevanTests : UserTest
	{
		private Form mBelow;
		private Gartevan.Gartevan mGartevan;

		private void Start(bool withWindowBelow)
		{
			// The window below survives a second Start in the same test, so a restarted form meets
			// the window it changed earlier.
			if (withWindowBelow && mBelow == null)
			{
				mBelow = new Form();
				mBelow.Show();
				Pump();
			}
			mGartevan = new Gartevan.Gartevan();
			mGartevan.Show();
			Pump();
			Activate();
		}

		private void Activate()
		{
			Raise(mGartevan, "OnActivated", EventArgs.Empty);
		}

		private T Get<T>(string name) where T : Control
		{
			return (T)mGartevan.Controls[name];
		}

		private Slider Slider
		{
			get
			{
				return Get<Slider>("mSlider");
			}
		}

		/// <summary>
		/// Clicks, then reads and closes the message box that the click shows.
		/// </summary>
		private string MessageOf(Control control)
		{
			string text = null;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 200;
			// The tick runs inside the message box's modal loop while Click below is still
			// blocked; it finds the box by type name, copies its text by reflection and closes it,
			// which lets Click return.
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					if (form.GetType().Name == "MessageBoxForm")
					{
						text = (string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
						timer.Stop();
						form.Close();
						return;
					}
				}
			};
			timer.Start();
			Click(control, MouseButtons.Left);
			return text;
		}

		[TearDown]
		public void CloseWindows()
		{
			mGartevan.Close();
			if (mBelow != null)
			{
				mBelow.Close();
			}
			mBelow = null;
			Pump();
		}

		[Test]
		public void SliderSetsOpacityOfWindowBelowAndResetAllRestoresIt()
		{
			Start(true);
			Assert.IsTrue(Slider.IsActive);
			Assert.AreEqual(255, Slider.Value);

			// A press and release at x = 100 moves the knob off the right end, so the value drops
			// below 255.
			Raise(Slider, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 100, 5, 0));
			Raise(Slider, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 100, 5, 0));
			int value = Slider.Value;
			Assert.Less(value, 255);
			Activate();
			Assert.AreEqual(value, Slider.Value, "activation reads the opacity the slider set");

			// 0x113 is WM_TIMER; its wParam equals the up-arrow code, and the filter must still
			// return false.
			Message timer = Message.Create(mGartevan.Handle, 0x113, (IntPtr)38, IntPtr.Zero);
			Assert.IsFalse(mGartevan.PreFilterMessage(ref timer), "a timer whose id is the up arrow's code is no key");

			Click(Get<ImageControl>("mResetAll"), MouseButtons.Left);
			Assert.AreEqual(255, Slider.Value);
			// Activation reads the window's own opacity back, so a 255 after this proves the
			// reset, not the slider's value.
			Slider.Value = 0;
			Activate();
			Assert.AreEqual(255, Slider.Value, "the window below is opaque again");
		}

		[Test]
		public void WithoutWindowBelowSliderIsInactive()
		{
			Start(false);
			Assert.IsFalse(Slider.IsActive);
			Assert.AreEqual(255, Slider.Value);
		}

		[Test]
		public void MemoriesStoreAndApplyAndCloseSavesThemAndResetsOpacity()
		{
			Start(true);
			Slider.Value = 100;
			Click(Get<MemoryControl>("mM1"), MouseButtons.Right);
			Assert.AreEqual(100, Get<MemoryControl>("mM1").Value);
			Click(Get<MemoryControl>("mM2"), MouseButtons.Left);
			// M2's default is 255 / 2 = 127.
			Assert.AreEqual(127, Slider.Value);
			Activate();
			Assert.AreEqual(127, Slider.Value, "the memory was applied to the window below");

			mGartevan.Location = new Point(30, 40);
			mGartevan.Close();
			// Closing saved the settings, so a fresh Options counts one use.
			Assert.AreEqual(1, new Options(255).UsageCount);
			Start(true);
			// Closing reset the window below, while memory and location come back from the file.
			Assert.AreEqual(255, Slider.Value, "closing made the window below opaque again");
			Assert.AreEqual(100, Get<MemoryControl>("mM1").Value);
			Assert.AreEqual(new Point(30, 40), mGartevan.Location);
		}

		[Test]
		public void LicencePanelRefusesWrongKeyAndEscapeClosesIt()
		{
			Start(false);
			ImageControl badge = Get<ImageControl>("mUnlicensed");
			LicenseKey panel = Get<LicenseKey>("mLicenseKey");
			Click(badge, MouseButtons.Left);
			Assert.IsTrue(panel.Visible);
			Assert.IsFalse(Slider.Visible);

			panel.Value = "Someone:" + Convert.ToBase64String(new byte[256]);
			Click(panel.Controls["mLicenseKeyClose"], MouseButtons.Left);
			Assert.IsFalse(panel.Visible);
			Assert.IsTrue(badge.Visible, "a wrong key leaves the tool unlicensed");
			Assert.IsTrue(Slider.Visible);

			Click(badge, MouseButtons.Left);
			// WM_TIMER carrying Escape's code 27 must leave the panel open; only the WM_KEYDOWN
			// below closes it.
			Message timer = Message.Create(panel.Handle, 0x113, (IntPtr)27, IntPtr.Zero);
			mGartevan.PreFilterMessage(ref timer);
			Assert.IsTrue(panel.Visible, "a timer whose id is Escape's code leaves the panel open");
			Message escape = Message.Create(panel.Handle, 0x100, (IntPtr)27, IntPtr.Zero);
			mGartevan.PreFilterMessage(ref escape);
			Assert.IsFalse(panel.Visible);
			Assert.IsTrue(badge.Visible);
		}

		[Test]
		public void HelpAndGetLicenceShowTheirMessages()
		{
			Start(false);
			StringAssert.EndsWith("Unlicensed.", MessageOf(Get<ImageControl>("mHelp")));
			Click(Get<ImageControl>("mUnlicensed"), MouseButtons.Left);
			Assert.AreEqual("Please visit gartevan.com/buy.", MessageOf(Get<ImageControl>("mGetLicense")));
		}
	}
}
