namespace CS.Device
{
	/// <summary>
	/// The serial settings of one device: port name (e.g. COM4 or /dev/pts/3) and speed.
	/// </summary>
	public class ComPara
	{
		public string PortName;

		public int BaudRate = 115200;

		public ComPara(string portName)
		{
			PortName = portName;
		}
	}
}
