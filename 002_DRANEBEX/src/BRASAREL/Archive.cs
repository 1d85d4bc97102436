/*
 * Wraps a native archive handle behind static methods for zipping and unzipping folders or files,
 * saving and loading objects with a password, and saving and loading XML objects. The static
 * constructor creates one shared SL pointer, pSL, which every method passes to NativeArchive. Each
 * zip, save or load call that gets false or null back passes a message with its paths to Log and
 * returns the result unchanged. A map identifier is kept in static state, changed by SetLogFile
 * and StartMap, and read back through GetMap.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BRASAREL
{
	public unsafe sealed partial class Archive
	{
		public Archive()
		{
		}

		/// <summary>
		/// Allocates one SL and builds a landmark in it only when allocation succeeded, so pSL
		/// stays null if Allocate returned null.
		/// </summary>
		static unsafe Archive()
		{
			SL* mem = NativeArchive.Allocate(1u);
			bool constructed = false;
			SL* loc;
			try
			{
				if(mem != null)
				{
					loc = NativeArchive.CreateLandmark(mem);
				}
				else
				{
					loc = null;
				}
				constructed = true;
			}
			finally
			{
				// The memory is freed only if CreateLandmark threw before constructed was set; on
				// success it stays owned by pSL for the life of the type.
				if(!constructed)
				{
					NativeArchive.Free(mem, 1u);
				}
			}
			
			pSL = loc;
			LogFile = "";
			AMapID = "BRASAREL";
		}

		private static SL* pSL;
		private static string LogFile;
		private static string AMapID;

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool ZipFolder(string zipFile, string PathName, string inPassword)
		{
			bool t = NativeArchive.MakeSFXZip(pSL, zipFile, PathName, inPassword);
			if(!t)
			{
				Log("Error in ZipFolder: ZipFile--" + zipFile + "  PathName--" + PathName);
			}
			return t;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool ZipFile(string zipFile, string fileName, string inPassword)
		{
			bool t = NativeArchive.MakeSFXZipFile(pSL, zipFile, fileName, inPassword);
			if(!t)
			{
				Log("Error in ZipFile: ZipFile--" + zipFile + "  fileName--" + fileName);
			}
			return t;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool UnZipFolder(string zipFile, string folderName, string inPassword)
		{
			bool t = NativeArchive.UnMakeSFXZip(pSL, zipFile, folderName, inPassword);
			if(!t)
			{
				Log("Error in UnZipFolder: ZipFile--" + zipFile + "  folderName--" + folderName);
			}
			return t;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool UnZipFile(string zipFile, string inPassword)
		{
			bool t = NativeArchive.UnMakeSFXZipFile(pSL, zipFile, inPassword);
			if(!t)
			{
				Log("Error in UnZipFile: ZipFile--" + zipFile);
			}
			return t;
		}
		
		/// <summary>
		/// Str is passed by ref, so the caller's string is replaced by whatever SpecialReplace
		/// writes for the given PID.
		/// </summary>
		public static void InitString(ref string Str, int PID)
		{
			NativeArchive.SpecialReplace(pSL, ref Str, PID);
		}

		public static object LoadObj(string CyrptFile, Type type, string inPassword)
		{
			object o = NativeArchive.LoadObj(pSL, CyrptFile, type, inPassword);
			if(o == null)
			{
				Log("Error in LoadObj: CyrptFile--" + CyrptFile);
			}
			return o;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool SaveObj(object serializableObject, Type type, string CyrptFile, string inPassword)
		{
			bool t = NativeArchive.SaveObj(pSL, serializableObject, type, CyrptFile, inPassword);
			if(!t)
			{
				Log("Error in SaveObj: CyrptFile--" + CyrptFile);
			}
			return t;
		}

		public static object Load_XMLObj(string CyrptFile, Type type)
		{
			object o = NativeArchive.LoadXmlObj(pSL, CyrptFile, type);
			if(o == null)
			{
				Log("Error in Load_XMLObj: CyrptFile--" + CyrptFile);
			}
			return o;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool Save_XMLObj(object serializableObject, Type type, string CyrptFile)
		{
			bool t = NativeArchive.SaveXmlObj(pSL, serializableObject, type, CyrptFile);
			if(!t)
			{
				Log("Error in Save_XMLObj: CyrptFile--" + CyrptFile);
			}
			return t;
		}

		public static void StartMap()
		{
			// AMapID goes by ref, so StartMap can overwrite the stored identifier.
			NativeArchive.StartMap(pSL, ref AMapID);
		}

		public static void SetLogFile(string fn)
		{
			LogFile = fn;
			
			// Each call appends this suffix again before replacement, so repeated calls keep
			// lengthening AMapID.
			string c = "IHJHGHJKCLR";
			AMapID += c;
			NativeArchive.SpecialReplace(pSL, ref AMapID, 12);
		}

		public static string GetMap()
		{
			return (string)AMapID.Clone();
		}
	}
}
