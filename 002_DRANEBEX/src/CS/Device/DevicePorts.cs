using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Management;

namespace CS.Device
{
	/// <summary>
	/// One serial device found by the port scan; reads its properties ("Caption", "DeviceID")
	/// like a WMI object does.
	/// </summary>
	public class DevicePort
	{
		private readonly Func<string, object> read;

		public DevicePort(Func<string, object> get)
		{
			this.read = get;
		}

		public object this[string key] => read(key);
	}

	/// <summary>
	/// Where the serial devices come from. On Windows: WMI and the system's port names. Elsewhere
	/// (no WMI) from the device stand-ins: each writes a file named after its port (e.g. COM7) in
	/// the folder of the setting CSRS_DEVICES (default /tmp/csrs_devices), with the lines
	/// "Caption=USB Serial Port (COM7)", "DeviceID=USB\VID_F055&amp;PID_9800\..." and "Path=/dev/pts/N",
	/// and removes it when it ends (the device is unplugged).
	/// </summary>
	public static class DevicePorts
	{
		public static bool IsWindows => Path.DirectorySeparatorChar == '\\';

		private static string Folder => Environment.GetEnvironmentVariable("CSRS_DEVICES") ?? "/tmp/csrs_devices";

		public static IEnumerable<DevicePort> Get(ManagementObjectSearcher searcher)
		{
			if (searcher != null)
			{
				foreach (ManagementObject mo in searcher.Get())
				{
					yield return mo == null ? null : new DevicePort(k => mo[k]);
				}
				yield break;
			}
			foreach (string name in Names())
			{
				Dictionary<string, string> v = Read(name);
				yield return new DevicePort(k => v.TryGetValue(k, out string s) ? s : null);
			}
		}

		/// <summary>The port names of the devices that are plugged in.</summary>
		public static string[] Names()
		{
			if (IsWindows)
			{
				return SerialPort.GetPortNames();
			}
			if (!Directory.Exists(Folder))
			{
				return new string[0];
			}
			List<string> names = new List<string>();
			foreach (string file in Directory.GetFiles(Folder))
			{
				names.Add(Path.GetFileName(file));
			}
			return names.ToArray();
		}

		/// <summary>The path to open for a port name (the name itself on Windows).</summary>
		public static string PathOf(string portName)
		{
			if (IsWindows)
			{
				return portName;
			}
			Dictionary<string, string> v = Read(portName);
			return v.TryGetValue("Path", out string path) ? path : portName;
		}

		private static Dictionary<string, string> Read(string name)
		{
			Dictionary<string, string> v = new Dictionary<string, string>();
			try
			{
				foreach (string line in File.ReadAllLines(Path.Combine(Folder, name)))
				{
					int i = line.IndexOf('=');
					if (i > 0)
					{
						v[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
					}
				}
			}
			catch (Exception)
			{
			}
			return v;
		}
	}
}
