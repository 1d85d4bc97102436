/*
 * Builds WMI connection options and a scope for a machine; the impersonation settings and the
 * connect call apply only when DevicePorts reports Windows.
 */
using System.Management;

namespace CS.Device
{
	/// <summary>
	/// The WMI connection that ComPortInfo's port scan uses (Windows only).
	/// </summary>
	public static class ProcessConnection
	{
		public static ConnectionOptions ProcessConnectionOptions()
		{
			ConnectionOptions options = new ConnectionOptions();
			if (DevicePorts.IsWindows)
			{
				options.Impersonation = ImpersonationLevel.Impersonate;
				options.Authentication = AuthenticationLevel.Default;
				options.EnablePrivileges = true;
			}
			return options;
		}

		public static ManagementScope ConnectionScope(string machineName, ConnectionOptions options, string path)
		{
			// The path follows the machine name directly, so machine "." with path "\root\cimv2"
			// gives "\\.\root\cimv2".
			ManagementScope scope = new ManagementScope("\\\\" + machineName + path, options);
			if (DevicePorts.IsWindows)
			{
				scope.Connect();
			}
			return scope;
		}
	}
}
