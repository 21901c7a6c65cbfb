using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Data;

namespace Analysis
{
    /// <summary>
    /// Builds a key tied to the machine: it gathers several registry values and the serial number
    /// of the volume the environment path starts on, encrypts that text ten times, and formats its
    /// first ten characters as hex groups. The volume serial comes from the Win32
    /// GetVolumeInformation call through P/Invoke.
    /// </summary>
    class MachineFingerprint
	{
		[System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "GetVolumeInformation")]
		static extern long GetVolumeInformation(string rootPath, System.Text.StringBuilder volumeName, uint volumeNameSize, ref uint serialNumber,
			 ref uint maxComponentLength, ref uint fileSystemFlags, System.Text.StringBuilder fileSystemName, uint fileSystemNameSize);

		public static string GetDriveSerial(char drive)
		{
			// For example 'c' becomes the root path "C:\".
			return GetVolumeSerial(drive.ToString().ToUpper() + ":\\");
		}

		public static string GetVolumeSerial(string rootPath)
		{
			// Win32 expects a root path that ends in a backslash, so one is added when missing; a
			// null path is passed on unchanged.
			if (rootPath != null && rootPath.EndsWith("\\") == false)
			{
				rootPath = rootPath + "\\";
			}
			uint serialNumber = 0;
			uint maxComponentLength = 0;
			System.Text.StringBuilder volumeName = new System.Text.StringBuilder(256);
			uint fileSystemFlags = 0;
			System.Text.StringBuilder fileSystemName = new System.Text.StringBuilder(256);
			// The return value is ignored, so on failure serialNumber stays 0 and the result is
			// "00000000".
			GetVolumeInformation(rootPath, volumeName, (uint)volumeName.Capacity, ref serialNumber, ref maxComponentLength, ref fileSystemFlags, fileSystemName, (uint)fileSystemName.Capacity);
			// Always eight upper-case hex digits with zero padding, for example 0x1A2B gives
			// "00001A2B".
			return serialNumber.ToString("x8").ToUpperInvariant();
		}

		private static void AppendRegistryValue(Microsoft.Win32.RegistryKey key, string valueName, System.Text.StringBuilder builder)
		{
			// A missing value adds nothing; a multi-string value adds one line per element. key
			// must be non-null, or GetValue throws.
			object value = key.GetValue(valueName);
			if (value != null)
			{
				if (value is string[])
				{
					for (int i = 0; i < (value as string[]).Length; i++)
					{
						builder.AppendLine((value as string[])[i]);
					}
				}
				else
				{
					builder.AppendLine(value.ToString());
				}
			}
		}
		private static string CollectMachineInfo()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(App.Resources2.GetString(""));
			AppendRegistryValue(key, App.Resources2.GetString(""), builder);
			key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(App.Resources2.GetString(""));
			AppendRegistryValue(key, App.Resources2.GetString(""), builder);
			AppendRegistryValue(key, App.Resources2.GetString(""), builder);
			AppendRegistryValue(key, App.Resources2.GetString(""), builder);
			AppendRegistryValue(key, App.Resources2.GetString(""), builder);
			char drive;
			try
			{
				// The first character of the environment path is taken as the drive letter; any
				// exception, such as an empty path, falls back to 'C'.
				drive = App2.LicenseManager.GetEnvironmentPath()[0];
			}
			catch
			{
				drive = 'C';
			}
			builder.AppendLine(GetDriveSerial(drive));
			return builder.ToString();
		}

		public static string BuildLicenseKey()
		{
			string passPhrase = App.Resources2.GetString("");
			string salt = App.Resources2.GetString("");
			string hashAlgorithm = App.Resources2.GetString("");
			string initVector = App.Resources2.GetString("");
			string data = CollectMachineInfo();
			// Ten encryption rounds, with the text reversed after each of the first nine and not
			// after the last.
			for (int round = 0; round < 10; round++)
			{
				data = App.Resources2.Encrypt(data, passPhrase, salt, hashAlgorithm, 5, initVector, 256);
				if (round < 9)
				{
					data = App.TextHelpers.Reverse(data);
				}
			}
			System.Text.StringBuilder key = new System.Text.StringBuilder();
			// Each of the first ten characters becomes at least two hex digits, up to four for
			// larger code points, with a dash before every second one: characters 'A','B','C'
			// start "4142-43". data must hold at least ten characters.
			for (int i = 0; i < 10; i++)
			{
				if (i > 0 && i % 2 == 0)
				{
					key.Append("-");
				}
				char symbol = data[i];
				string hex = ((ushort)symbol).ToString("X2");
				key.Append(hex);
			}
			return key.ToString();
		}
	}
}
