/// <summary>
/// The system's folder ids. Ids 0 to 32 follow the order of CS.Base.Doc.CSFolder, because
/// CS.Core.System.GetCSFolder casts a CSFolder to this enum; the last three are the system's own.
/// The folders are set by Module1.agc (root, application tree and the user's data folders).
/// </summary>
public enum ZalleRaFolder
{
	CSRS,               // install root
	CSRS_APP,           // root\<Cat>\
	CSRS_User,          // AppData\CSRS\
	CSRS_Bot,           // root\<Cat>\Bot\
	CSRS_APP_Bin,       // root\<Cat>\Bin\
	CSRS_APP_Sys,       // root\<Cat>\Sys\
	CSRS_APP_Gui,       // LocalAppData\CSRS\Gui\
	CSRS_APP_MapLib,    // root\<Cat>\MapLib\
	CSRS_APP_Field,     // root\<Cat>\Field\
	CSFolder_End,
	Root,               // root\<Cat>\
	Core,               // root\<Cat>\Core\
	AssembyDir,         // root\<Cat>\Bin\
	LocalAppData,       // LocalAppData\CSRS\
	desktop,
	Configure,          // root\<Cat>\Configure\
	Skin,               // resources unpacked from ZALDEREN.cz
	Team,               // AppData\CSRS\Team\
	AIRoot,             // AppData\CSRS\AI\
	Proj_Info,          // resources unpacked from ZALDEREN.cz
	PROJ_Dir,           // AppData\CSRS\Proj\
	CSD_Dir,            // AppData\CSRS\CSD\
	CSF_Export,         // LocalAppData\CSRS\Export\
	CSF_Help,           // root\<Cat>\
	Edu2,               // root\<Cat>\
	ADC_Resource,       // root\<Cat>\Resource\ (ZALDEREN.cz and what it unpacks)
	ADC_SunMoon,        // root\<Cat>\
	DRANEBEX_Resource,  // root\<Cat>\DRANEBEX\
	NorleFen,           // root\<Cat>\Resource\
	NorleFen_Config,    // root\<Cat>\Configure\Field\
	NorleFen_Map,       // root\<Cat>\MapLib\
	VirtualTurtlebot,   // AppData\CSRS\AI\
	ZALDEREN,           // root\<Cat>\Resource\
	Data,               // root\<Cat>\Data\ (registration files)
	Work,               // LocalAppData\CSRS\Work\
	ServerInfo,         // root\<Cat>\Server\ (AI source templates)
	End
}
