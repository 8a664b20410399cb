/*
 * Maps numeric ZIP host-system codes to names. The values are explicit, so codes 20 through 98
 * have no member.
 */
namespace Evtero.Zip
{
	enum HostSystem
	{
		MSDOS = 0,
		Amiga = 1,
		OpenVMS = 2,
		Unix = 3,
		VM = 4,
		AtariST = 5,
		OS2 = 6,
		Macintosh = 7,
		ZSystem = 8,
		CPM = 9,
		WindowsNT = 10,
		MVS = 11,
		VSE = 12,
		AcornRisc = 13,
		VFAT = 14,
		AlternateMVS = 15,
		BeOS = 16,
		Tandem = 17,
		OS400 = 18,
		OSX = 19,
		WinZipAES = 99,
	}
}
