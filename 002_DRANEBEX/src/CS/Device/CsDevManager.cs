/*
 * Static front for port and device work: opening, closing, sending, unplug detection, registration
 * and CID lookups each forward to a Module1 function. Init has to run first, because it stores the
 * system pointer and work folder that later calls use. RegisterCsDevice passes that pointer
 * together with software and userType, and GetCID also feeds those two fields to Module1.ami.
 * Neither field is assigned in this class.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CS.Device
{
	public sealed class CsDevManager
	{
		public static List<ComPort> DMComPorts = new List<ComPort>();

		/// <summary>
		/// Copied from the pointer given to Init, and null until Init runs.
		/// </summary>
		private unsafe static DRANEBEXSystem* dranebex_system;

		public static string sp_data = "";

		public static string software;

		public static string userType;

		public static string work_dir;

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool Open(ComPara port_para, string RobotID, ParsePacket packet_paser)
		{
			return Module1.OpenPort(port_para, RobotID, packet_paser);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe static bool RegisterCsDevice(string SerialNumber, [MarshalAs(UnmanagedType.U1)] bool bCheck)
		{
			// bCheck is passed through unchanged: ComPortInfo's scan uses true on its first
			// registration pass and false for devices newly seen with a 12-hex-digit id part.
			return Module1.amq(SerialNumber, CsDevManager.software, CsDevManager.userType, CsDevManager.dranebex_system, bCheck);
		}

		public static int Close(ComPara port_para, string RobotID)
		{
			return Module1.ClosePort(port_para, RobotID);
		}

		public static void Send(ComPara port_para, byte[] data, int len)
		{
			Module1.SendToPort(port_para, data, len);
		}

		public static void Send(ComPara port_para, char[] data)
		{
			Module1.SendToPort(port_para, data);
		}

		public static int DetectUnplug()
		{
			return Module1.DetectUnplug();
		}

		public static string GetCID(string SerialNumber)
		{
			// Works in two steps: Module1.ami combines software, userType and the serial, and
			// Module1.amk's result on that is returned as the CID that FindRobot takes.
			return Module1.amk(Module1.ami(CsDevManager.software, CsDevManager.userType, SerialNumber));
		}

		public unsafe static void Init(DRANEBEXSystem* dranebex_sys)
		{
			CsDevManager.dranebex_system = dranebex_sys;
			// Caches the Work folder's path from the given system once, at Init time.
			CsDevManager.work_dir = Module1.age(dranebex_sys, ZalleRaFolder.Work);
			Module1.InitDevices();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool FindRobot(string CID)
		{
			return Module1.amo(CID);
		}

		public static List<string> GetAllCIDs()
		{
			return Module1.amn();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool IsCorretPID(string HID, string PID)
		{
			// Compares the caller's PID with Module1.amj's result for HID. A null PID throws
			// instead of returning false.
			return PID.Equals(Module1.amj(HID));
		}
	}
}
