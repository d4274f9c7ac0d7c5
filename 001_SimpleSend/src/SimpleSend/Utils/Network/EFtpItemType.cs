/*
 * Marks an item as a file or a folder; File is zero and so the default.
 */
namespace SimpleSend.Utils.Network
{
	public enum EFtpItemType
	{
		File,
		Folder
	}
}
