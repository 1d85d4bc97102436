using System.IO;
using System.IO.Ports;

namespace CS.Device
{
	/// <summary>
	/// One open device in CsDevManager.DMComPorts: its settings, robot id, port and the parser
	/// that receives what it sends.
	/// </summary>
	public class ComPort
	{
		public ComPara Para;

		public string RobotID;

		public SerialPort Port;

		public Stream Stream;

		public Stream InStream;

		public bool IsOpen;

		public ParsePacket Parser;
	}
}
