using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Gartevan.Logic
{
	/// <summary>
	/// The window Gartevan makes see-through: the nearest visible top-level window below
	/// Gartevan's own in Z order, the one the user was in just before. Every window whose
	/// opacity was set is remembered, so that ResetAllOpacity can make it opaque again.
	/// </summary>
	public class WorkWindow
	{
		public delegate void WorkWindowHandler(bool HasWorkWindow, int Value);
		public event WorkWindowHandler WorkWindowChanged;

		private const uint GW_HWNDNEXT = 2;
		private const int GWL_EXSTYLE = -20;
		private const int WS_EX_LAYERED = 0x80000;
		private const uint LWA_ALPHA = 2;

		private IntPtr mOwnHandle;
		private int mMaxValue;
		private IntPtr mWindow;
		private ArrayList mChangedWindows;

		public WorkWindow(IntPtr ownHandle, int maxValue)
		{
			mOwnHandle = ownHandle;
			mMaxValue = maxValue;
			mChangedWindows = new ArrayList();
		}

		/// <summary>
		/// Finds the work window and reports it with its opacity, or reports that there is none.
		/// </summary>
		public void Detect()
		{
			mWindow = GetWindow(mOwnHandle, GW_HWNDNEXT);
			while (mWindow != IntPtr.Zero && !IsWindowVisible(mWindow))
			{
				mWindow = GetWindow(mWindow, GW_HWNDNEXT);
			}

			uint key;
			byte alpha;
			uint flags;
			int value = mMaxValue;
			// A window that is not layered has no attributes to read and is fully opaque.
			if (mWindow != IntPtr.Zero && GetLayeredWindowAttributes(mWindow, out key, out alpha, out flags) && (flags & LWA_ALPHA) != 0)
			{
				value = (int)Math.Round(alpha * (double)mMaxValue / 255);
			}

			if (WorkWindowChanged != null)
			{
				WorkWindowChanged(mWindow != IntPtr.Zero, value);
			}
		}

		public int Opacity
		{
			set
			{
				if (mWindow != IntPtr.Zero)
				{
					SetWindowLong(mWindow, GWL_EXSTYLE, GetWindowLong(mWindow, GWL_EXSTYLE) | WS_EX_LAYERED);
					SetLayeredWindowAttributes(mWindow, 0, (byte)Math.Round(value * 255.0 / mMaxValue), LWA_ALPHA);
					if (!mChangedWindows.Contains(mWindow))
					{
						mChangedWindows.Add(mWindow);
					}
				}
			}
		}

		/// <summary>
		/// Makes every changed window that still exists opaque again by removing its layered style.
		/// </summary>
		public void ResetAllOpacity()
		{
			foreach (IntPtr window in mChangedWindows)
			{
				if (IsWindow(window))
				{
					SetWindowLong(window, GWL_EXSTYLE, GetWindowLong(window, GWL_EXSTYLE) & ~WS_EX_LAYERED);
				}
			}
			mChangedWindows.Clear();
		}

		#region user32
		[DllImport("user32.dll")]
		private static extern IntPtr GetWindow(IntPtr hWnd, uint uCmd);

		[DllImport("user32.dll")]
		private static extern bool IsWindowVisible(IntPtr hWnd);

		[DllImport("user32.dll")]
		private static extern bool IsWindow(IntPtr hWnd);

		[DllImport("user32.dll")]
		private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

		[DllImport("user32.dll")]
		private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

		[DllImport("user32.dll")]
		private static extern bool GetLayeredWindowAttributes(IntPtr hWnd, out uint crKey, out byte bAlpha, out uint dwFlags);

		[DllImport("user32.dll")]
		private static extern bool SetLayeredWindowAttributes(IntPtr hWnd, uint crKey, byte bAlpha, uint dwFlags);
		#endregion
	}
}
