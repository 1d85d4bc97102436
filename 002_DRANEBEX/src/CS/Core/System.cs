/*
 * Holds one process-wide DRANEBEXSystem pointer and exposes static wrappers that pass it, with the
 * caller's strings and numbers, to Module1 functions. Init, Init_CSC, Init_App, InitRobot and
 * IVCall create the system on first use through CreateSystem. Init and Init_CSC also hand the
 * pointer to AI_Manager and CsDevManager, so those share the same instance. Authenticate, the Get_
 * getters, InitAppLanCode, Reg_CSC and GetCSFolder use the pointer as it stands, so they rely on
 * one of the creating calls having run first.
 */
using System.Runtime.InteropServices;
using CS.Device;

namespace CS.Core
{
	public class System
	{
		/// <summary>
		/// Shared by every wrapper here; it stays null until CreateSystem succeeds, and
		/// CreateSystem never replaces a value that is already set.
		/// </summary>
		private unsafe static DRANEBEXSystem* m_DRANEBEXSystem;

		/// <summary>
		/// Allocates 848 bytes and constructs in place with ConstructSystem. If ConstructSystem
		/// throws, finally frees the block and m_DRANEBEXSystem stays null. A null allocation also
		/// leaves it null, so the next call tries again.
		/// </summary>
		private unsafe static void CreateSystem()
		{
			if (m_DRANEBEXSystem == null)
			{
				DRANEBEXSystem* memory = (DRANEBEXSystem*)Module1.@new(848u);
				DRANEBEXSystem* created = null;
				bool constructed = false;
				try
				{
					if (memory != null)
					{
						created = Module1.ConstructSystem(memory);
					}
					// This is set only after construction returns, which is how the finally block
					// tells a thrown exception apart from normal completion.
					constructed = true;
				}
				finally
				{
					if (!constructed)
					{
						Module1.delete(memory, 848u);
					}
				}
				// The field is assigned after the try, so it never points at a block that was
				// freed in the finally.
				m_DRANEBEXSystem = created;
			}
		}

		public unsafe static string Authenticate(string App)
		{
			return Module1.afj(m_DRANEBEXSystem, App);
		}

		public unsafe static string Init(string Platform, string User, int ID)
		{
			CreateSystem();
			// This setup call runs before the pointer reaches the two managers, so
			// CsDevManager.Init reads its work folder from a system already set up with Platform,
			// User and ID.
			Module1.aft(m_DRANEBEXSystem, Platform, User, ID);
			DRANEBEX.AI.AI_Manager.Init_AIMng(m_DRANEBEXSystem);
			CsDevManager.Init(m_DRANEBEXSystem);
			return Module1.afm(m_DRANEBEXSystem);
		}

		public unsafe static void Init_CSC(string Cat, int ID)
		{
			CreateSystem();
			Module1.afv(m_DRANEBEXSystem, Cat, ID);
			DRANEBEX.AI.AI_Manager.Init_AIMng(m_DRANEBEXSystem);
			CsDevManager.Init(m_DRANEBEXSystem);
		}

		public unsafe static void Init_App(string Cat, int ID)
		{
			CreateSystem();
			// Unlike Init_CSC, no manager is initialised here, so CsDevManager keeps whatever
			// pointer an earlier Init gave it, or none.
			Module1.afu(m_DRANEBEXSystem, Cat, ID);
		}

		public unsafe static int Get_CSC_DayInfo(string Platform)
		{
			return Module1.afw(m_DRANEBEXSystem, Platform);
		}

		public unsafe static string Get_CSS_MapInfo(string Platform)
		{
			return Module1.afz(m_DRANEBEXSystem, Platform);
		}

		public unsafe static string Get_CSC_RegInfo(string Platform)
		{
			return Module1.afx(m_DRANEBEXSystem, Platform);
		}

		public unsafe static string InitAppLanCode(string Platform)
		{
			return Module1.afy(m_DRANEBEXSystem, Platform);
		}

		public unsafe static int Reg_CSC(string Platform)
		{
			return Module1.aga(m_DRANEBEXSystem, Platform);
		}

		public unsafe static string InitRobot(string web_str, string HID, string WID)
		{
			CreateSystem();
			return Module1.agg(m_DRANEBEXSystem, web_str, HID, WID);
		}

		public unsafe static string IVCall(string SA, string SB, string SC, string SD)
		{
			CreateSystem();
			return Module1.agh(m_DRANEBEXSystem, SA, SB, SC, SD);
		}

		public unsafe static string GetCSFolder(int folder)
		{
			// Every folder id of the system (CSFolder follows ZalleRaFolder's order) reaches the native call; any other value returns "C:\\".
			if (folder >= 0 && folder < (int)ZalleRaFolder.End)
			{
				// The cast is valid because the range check above keeps folder between 0 and the
				// last id before End.
				return Module1.age(m_DRANEBEXSystem, (ZalleRaFolder)folder);
			}
			return "C:\\";
		}

		/// <summary>
		/// The result is marshalled as one byte, and m_DRANEBEXSystem is never touched, so this
		/// works before any Init call.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool Generate(string SS, string SEC, string SC, string SCPP)
		{
			return Module1.agk(SS, SEC, SC, SCPP);
		}
	}
}
