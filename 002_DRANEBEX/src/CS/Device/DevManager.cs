/*
 * Declares ParsePacket, a callback type that takes one packet as a character array.
 */
using System.IO.Ports;
using System.Management;
using System.Windows.Forms;
using CS.Tools;

namespace CS.Device
{
	public delegate void ParsePacket(char[] data);
}
