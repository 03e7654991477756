/*
 * Checks rules below the main form: Options defaults, round trip and fallback on an unreadable
 * file; refusal of bad licence keys; Slider's range, clamping and key stepping; and
 * MemoryControl's tooltip and button routing. Each test inherits UserTest's empty settings folder.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using NUnit.Framework;
using Gartevan.Logic;
using UI;

namespace Tests
{
	public class RulesTests : UserTest
	{
		[Test]
		public void OptionsDefaultWithoutFileOrWithUnreadableFileAndRoundTrip()
		{
			Options options = new Options(255);
			// With maxValue 255 and integer division: 255 / 4 = 63, 255 / 2 = 127, 765 / 4 = 191.
			Assert.AreEqual(new int[] { 0, 63, 127, 191 }, new int[] { options.UsageCount, options.Memory1, options.Memory2, options.Memory3 });
			Assert.IsTrue(options.Location.IsEmpty);
			Assert.IsNull(options.LicenseKey);

			options.UsageCount = 3;
			options.Memory3 = 200;
			options.Location = new System.Drawing.Point(5, 6);
			options.LicenseKey = "key";
			options.Save();
			Options read = new Options(255);
			Assert.AreEqual(3, read.UsageCount);
			Assert.AreEqual(200, read.Memory3);
			Assert.AreEqual(new System.Drawing.Point(5, 6), read.Location);
			Assert.AreEqual("key", read.LicenseKey);

			string folder = Path.Combine(Environment.GetEnvironmentVariable("XDG_CONFIG_HOME"), "Gartevan");
			File.WriteAllText(Path.Combine(folder, "Options.xml"), "not soap");
			// Deserializing non-SOAP text throws, the constructor swallows it, and defaults
			// return.
			Assert.AreEqual(0, new Options(255).UsageCount);
		}

		[Test]
		public void LicenceRefusesEmptyMalformedAndWronglySignedKeys()
		{
			Options options = new Options(255);
			string signed;
			using (RSACryptoServiceProvider other = new RSACryptoServiceProvider(2048))
			{
				signed = Convert.ToBase64String(other.SignData(Encoding.UTF8.GetBytes("Someone"), "SHA256"));
			}
			// The first three have no colon, ":" puts an empty name at index 0, "not base64!"
			// throws FormatException, and the last is signed by another key, so VerifyData fails.
			foreach (string key in new string[] { null, "", "Someone", ":" + signed, "Someone:not base64!", "Someone:" + signed })
			{
				options.LicenseKey = key;
				Assert.IsNull(options.License, key);
			}
		}

		[Test]
		public void SliderMapsPositionToValueAndClampsAndStepsOncePerKey()
		{
			Slider slider = new Slider();
			int raised = -1;
			slider.ValueChanged += delegate(int newValue) { raised = newValue; };
			slider.MaxValue = 255;
			slider.Value = 128;
			Assert.AreEqual(128, slider.Value);
			slider.Value = 256;
			Assert.AreEqual(128, slider.Value, "an out-of-range value is ignored");
			Slider other = new Slider();
			other.IsActive = false;
			Assert.AreEqual(128, slider.Value, "another slider keeps its own range");

			// x = 1000 is far past the slider's width; the value is expected clamped to MaxValue.
			Raise(slider, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 1000, 5, 0));
			Assert.AreEqual(255, raised, "a drag past the end stops at MaxValue");

			Message left = Message.Create(slider.Handle, 0x100, (IntPtr)37, IntPtr.Zero);
			Assert.IsTrue(slider.PreFilterMessage(ref left));
			// The step's size is measured from the keydown rather than assumed.
			int step = 255 - slider.Value;
			Assert.AreEqual(slider.Value, raised);
			Message up = Message.Create(slider.Handle, 0x101, (IntPtr)37, IntPtr.Zero);
			slider.PreFilterMessage(ref up);
			Assert.AreEqual(255 - step, slider.Value, "releasing the key does not move the knob again");
			slider.Dispose();
			other.Dispose();
		}

		[Test]
		public void ControlsRaiseClickedOnLeftAndSetOnRight()
		{
			MemoryControl memory = new MemoryControl();
			memory.DisplayName = "Memory 1";
			memory.MaxValue = 255;
			memory.Value = 127;
			// 127 * 100 / 255 = 49.8, truncated to 49.
			Assert.AreEqual("Memory 1: 49%", memory.Tip.GetToolTip(memory));
			string raised = "";
			memory.Clicked += delegate { raised += "clicked "; };
			memory.Set += delegate { raised += "set "; };
			Click(memory, MouseButtons.Left);
			Click(memory, MouseButtons.Right);
			Click(memory, MouseButtons.Middle);
			// Middle clicks raise neither event.
			Assert.AreEqual("clicked set ", raised);
			memory.Dispose();
		}
	}
}
