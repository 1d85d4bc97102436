using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

namespace BRASAREL
{
	/// <summary>
	/// The landmark block behind Archive.pSL. It holds no state; it only marks that the archive
	/// layer was set up.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct SL
	{
		private int m_Reserved;
	}

	/// <summary>
	/// The archive layer under BRASAREL.Archive: password zips (traditional zip encryption),
	/// objects stored as XML inside a password-protected zip entry, and plain XML objects.
	/// Every call reports failure by its result (false or null) and never throws.
	/// </summary>
	internal unsafe static class NativeArchive
	{
		/// <summary>Name of the one entry that LoadObj/SaveObj use inside the zip.</summary>
		private const string ObjEntry = "obj.xml";

		internal static SL* Allocate(uint count)
		{
			return (SL*)Marshal.AllocHGlobal((int)(sizeof(SL) * Math.Max(count, 1u)));
		}

		internal static SL* CreateLandmark(SL* mem)
		{
			*mem = default(SL);
			return mem;
		}

		internal static void Free(SL* mem, uint count)
		{
			if (mem != null)
			{
				Marshal.FreeHGlobal((IntPtr)mem);
			}
		}

		/// <summary>Callers write Windows paths; on other systems the separators are turned.</summary>
		private static string NativePath(string path)
		{
			if (path == null || Path.DirectorySeparatorChar == '\\')
			{
				return path;
			}
			return path.Replace('\\', Path.DirectorySeparatorChar);
		}

		private static string PasswordOrNull(string password)
		{
			return string.IsNullOrEmpty(password) ? null : password;
		}

		/// <summary>Zips every file under PathName, with names relative to PathName.</summary>
		internal static bool MakeSFXZip(SL* self, string zipFile, string PathName, string inPassword)
		{
			try
			{
				string dir = Path.GetFullPath(NativePath(PathName));
				if (!Directory.Exists(dir))
				{
					return false;
				}
				string zip = Path.GetFullPath(NativePath(zipFile));
				FastZip fz = new FastZip();
				fz.Password = PasswordOrNull(inPassword);
				fz.CreateEmptyDirectories = true;
				string tmp = zip + ".tmp";
				fz.CreateZip(tmp, dir, true, null);
				if (File.Exists(zip))
				{
					File.Delete(zip);
				}
				File.Move(tmp, zip);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>Zips one file; the entry carries the file's name only.</summary>
		internal static bool MakeSFXZipFile(SL* self, string zipFile, string fileName, string inPassword)
		{
			try
			{
				string file = NativePath(fileName);
				if (!File.Exists(file))
				{
					return false;
				}
				using (FileStream fs = File.Create(NativePath(zipFile)))
				using (ZipOutputStream zs = new ZipOutputStream(fs))
				{
					zs.Password = PasswordOrNull(inPassword);
					ZipEntry entry = new ZipEntry(ZipEntry.CleanName(Path.GetFileName(file)));
					entry.DateTime = File.GetLastWriteTime(file);
					zs.PutNextEntry(entry);
					using (FileStream src = File.OpenRead(file))
					{
						src.CopyTo(zs);
					}
					zs.CloseEntry();
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>Unzips into folderName. A wrong password fails.</summary>
		internal static bool UnMakeSFXZip(SL* self, string zipFile, string folderName, string inPassword)
		{
			try
			{
				string zip = NativePath(zipFile);
				if (!File.Exists(zip))
				{
					return false;
				}
				string dir = NativePath(folderName);
				if (string.IsNullOrEmpty(dir))
				{
					dir = Path.GetDirectoryName(Path.GetFullPath(zip));
				}
				Directory.CreateDirectory(dir);
				using (ZipFile zf = new ZipFile(zip))
				{
					zf.Password = PasswordOrNull(inPassword);
					foreach (ZipEntry entry in zf)
					{
						string target = Path.GetFullPath(Path.Combine(dir, entry.Name.Replace('/', Path.DirectorySeparatorChar)));
						if (entry.IsDirectory)
						{
							Directory.CreateDirectory(target);
							continue;
						}
						if (!entry.IsFile)
						{
							continue;
						}
						Directory.CreateDirectory(Path.GetDirectoryName(target));
						byte[] data;
						using (Stream s = zf.GetInputStream(entry))
						using (MemoryStream ms = new MemoryStream())
						{
							s.CopyTo(ms);
							data = ms.ToArray();
						}
						File.WriteAllBytes(target, data);
					}
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>Unzips into the folder that holds the zip file.</summary>
		internal static bool UnMakeSFXZipFile(SL* self, string zipFile, string inPassword)
		{
			string zip = NativePath(zipFile);
			if (string.IsNullOrEmpty(zip))
			{
				return false;
			}
			return UnMakeSFXZip(self, zip, Path.GetDirectoryName(Path.GetFullPath(zip)), inPassword);
		}

		/// <summary>
		/// The hidden-string step that would rewrite Str for product PID. It is not part of this
		/// build: the string stays as it is.
		/// </summary>
		internal static void SpecialReplace(SL* self, ref string Str, int PID)
		{
		}

		/// <summary>
		/// The hidden-string step that would set up the map id. It is not part of this build: the
		/// string stays as it is.
		/// </summary>
		internal static void StartMap(SL* self, ref string AMapID)
		{
		}

		/// <summary>Reads the object's XML from the password-protected entry of CyrptFile.</summary>
		internal static object LoadObj(SL* self, string CyrptFile, Type type, string inPassword)
		{
			try
			{
				string file = NativePath(CyrptFile);
				if (!File.Exists(file))
				{
					return null;
				}
				using (ZipFile zf = new ZipFile(file))
				{
					zf.Password = PasswordOrNull(inPassword);
					ZipEntry entry = zf.GetEntry(ObjEntry);
					if (entry == null)
					{
						foreach (ZipEntry e in zf)
						{
							if (e.IsFile)
							{
								entry = e;
								break;
							}
						}
					}
					if (entry == null)
					{
						return null;
					}
					using (Stream s = zf.GetInputStream(entry))
					{
						return new XmlSerializer(type).Deserialize(s);
					}
				}
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>Writes the object's XML as the password-protected entry of CyrptFile.</summary>
		internal static bool SaveObj(SL* self, object serializableObject, Type type, string CyrptFile, string inPassword)
		{
			try
			{
				byte[] xml;
				using (MemoryStream ms = new MemoryStream())
				{
					new XmlSerializer(type).Serialize(ms, serializableObject);
					xml = ms.ToArray();
				}
				using (FileStream fs = File.Create(NativePath(CyrptFile)))
				using (ZipOutputStream zs = new ZipOutputStream(fs))
				{
					zs.Password = PasswordOrNull(inPassword);
					ZipEntry entry = new ZipEntry(ObjEntry);
					entry.DateTime = DateTime.Now;
					zs.PutNextEntry(entry);
					zs.Write(xml, 0, xml.Length);
					zs.CloseEntry();
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		internal static object LoadXmlObj(SL* self, string CyrptFile, Type type)
		{
			try
			{
				string file = NativePath(CyrptFile);
				if (!File.Exists(file))
				{
					return null;
				}
				using (FileStream fs = File.OpenRead(file))
				{
					return new XmlSerializer(type).Deserialize(fs);
				}
			}
			catch (Exception)
			{
				return null;
			}
		}

		internal static bool SaveXmlObj(SL* self, object serializableObject, Type type, string CyrptFile)
		{
			try
			{
				using (FileStream fs = File.Create(NativePath(CyrptFile)))
				{
					new XmlSerializer(type).Serialize(fs, serializableObject);
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}
