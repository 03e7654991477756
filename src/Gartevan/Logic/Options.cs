using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Soap;
using System.Security.Cryptography;
using System.Text;

namespace Gartevan.Logic
{
	/// <summary>
	/// The user's settings, saved with SoapFormatter in a file under the ApplicationData folder
	/// and read back by the constructor. No file or an unreadable one gives the defaults.
	/// </summary>
	[Serializable]
	public class Options
	{
		/// <summary>
		/// The public half of the key that signs licences. A licence key is the licensee's name,
		/// a colon and the base64 RSA signature (SHA-256) of that name.
		/// </summary>
		private const string mPublicKey = "<RSAKeyValue><Modulus>1yhzh5v/HyEQEXm4bciRgDPwizNDUgw/uZdMRn/qB+2+5nr5QTzE885lvDWbtmNOdoPcUU+LgLYCnI3pSf54g29xlxBNcrp8g7h7nVmoh+ksmVPrXHH2DLIejUrtvjKF06VVMWF9hZHoT+XhRA83OK7c9FnuA/8t9p4AGbMw3xmP8cZJz0Qba4XxzBhxykFQLXXzQ3rF2O/aiUIv4PIjqyE4Y/SMVUK47ab9RY+3SbMr46Bo7hfb/lNLkGnjvTaVKCl/ErAT7a/Jl3TO+EnvM33dbz9JMz3misk31uy22x8eg/cnQKy1Jrr/C9NQuyu1kCNGhfUYuqN2aHILy0W7dw==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

		private int mUsageCount;
		private int mMemory1;
		private int mMemory2;
		private int mMemory3;
		private Point mLocation;
		private string mLicenseKey;

		public Options(int maxValue)
		{
			mMemory1 = maxValue / 4;
			mMemory2 = maxValue / 2;
			mMemory3 = maxValue * 3 / 4;
			try
			{
				using (Stream stream = File.OpenRead(FileName))
				{
					Options saved = (Options)new SoapFormatter().Deserialize(stream);
					mUsageCount = saved.mUsageCount;
					mMemory1 = saved.mMemory1;
					mMemory2 = saved.mMemory2;
					mMemory3 = saved.mMemory3;
					mLocation = saved.mLocation;
					mLicenseKey = saved.mLicenseKey;
				}
			}
			catch (Exception)
			{
			}
		}

		private static string FileName
		{
			get
			{
				return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Gartevan"), "Options.xml");
			}
		}

		public void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(FileName));
			using (Stream stream = File.Create(FileName))
			{
				new SoapFormatter().Serialize(stream, this);
			}
		}

		#region public properties

		public int UsageCount
		{
			get
			{
				return mUsageCount;
			}
			set
			{
				mUsageCount = value;
			}
		}

		public int Memory1
		{
			get
			{
				return mMemory1;
			}
			set
			{
				mMemory1 = value;
			}
		}

		public int Memory2
		{
			get
			{
				return mMemory2;
			}
			set
			{
				mMemory2 = value;
			}
		}

		public int Memory3
		{
			get
			{
				return mMemory3;
			}
			set
			{
				mMemory3 = value;
			}
		}

		public Point Location
		{
			get
			{
				return mLocation;
			}
			set
			{
				mLocation = value;
			}
		}

		public string LicenseKey
		{
			get
			{
				return mLicenseKey;
			}
			set
			{
				mLicenseKey = value;
			}
		}

		/// <summary>
		/// The licensee's name, or null unless the stored key is signed by the licence key.
		/// </summary>
		public string License
		{
			get
			{
				int colon = (mLicenseKey == null) ? -1 : mLicenseKey.LastIndexOf(':');
				if (colon <= 0)
				{
					return null;
				}

				string name = mLicenseKey.Substring(0, colon);
				try
				{
					using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
					{
						rsa.FromXmlString(mPublicKey);
						if (rsa.VerifyData(Encoding.UTF8.GetBytes(name), "SHA256", Convert.FromBase64String(mLicenseKey.Substring(colon + 1))))
						{
							return name;
						}
					}
				}
				catch (FormatException)
				{
				}
				return null;
			}
		}
		#endregion
	}
}
