/*
 * Defines two named states, msgProcessBegin (0) and msgHeaderFound (1), for tracking progress
 * through message processing.
 */
using System.IO.Ports;
using System.Management;
using System.Windows.Forms;
using CS.Tools;
using CS.Device;

namespace CS.Device
{
	internal enum EnumMsgProcessState
	{
		msgProcessBegin,
		msgHeaderFound,
	};
}
