/// <summary>
/// The path helper of the AI manager: a folder of the system, as Module1.age gives it.
/// </summary>
public static class ZalleRaPath
{
	public unsafe static string _Native_GetWorkingDirectory_DRANEBEX(DRANEBEXSystem* pSys, ZalleRaFolder folder)
	{
		return Module1.age(pSys, folder);
	}
}
