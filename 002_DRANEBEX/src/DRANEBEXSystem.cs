using System;
using System.Runtime.InteropServices;

/// <summary>
/// The system block that CS.Core.System allocates (848 bytes) and Module1 reads by byte offset:
/// +48 registration deadline (ticks), +56 end date of this platform build (ticks), +64 server
/// time once fetched (ticks), +68 product id set by afc, +72 debug flag (shows extra info
/// forms). Its strings (name, folders) live in the managed statics below.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 848)]
public struct DRANEBEXSystem
{
	private long m_Head;

	private static string m_Name = "";

	private static readonly string[] m_Folders = new string[(int)ZalleRaFolder.End];

	internal unsafe static string GetName(DRANEBEXSystem* self)
	{
		return m_Name;
	}

	internal unsafe static void SetName(DRANEBEXSystem* self, string name)
	{
		m_Name = name ?? "";
	}

	internal unsafe static string GetFolder(DRANEBEXSystem* self, ZalleRaFolder fid)
	{
		int i = (int)fid;
		return (i >= 0 && i < m_Folders.Length && m_Folders[i] != null) ? m_Folders[i] : "";
	}

	internal unsafe static void SetFolder(DRANEBEXSystem* self, ZalleRaFolder fid, string folder)
	{
		m_Folders[(int)fid] = folder;
	}
}
