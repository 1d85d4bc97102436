using System;
using System.IO;

namespace BRASAREL
{
	public unsafe sealed partial class Archive
	{
		private static readonly object LogLock = new object();

		/// <summary>
		/// Appends one line (time and message) to the log file set by SetLogFile. Before a log file
		/// is set the line goes to the console. A failed write is dropped.
		/// </summary>
		public static void Log(string msg)
		{
			string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "  " + msg;
			try
			{
				lock (LogLock)
				{
					if (string.IsNullOrEmpty(LogFile))
					{
						Console.WriteLine(line);
						return;
					}
					File.AppendAllText(LogFile, line + Environment.NewLine);
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
