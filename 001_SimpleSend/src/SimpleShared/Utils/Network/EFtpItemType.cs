/*
 * File-or-folder item kind in the shared namespace, with the same members and order as the
 * SimpleSend enum.
 */
namespace SimpleShared.Utils.Network
{
	public enum EFtpItemType
	{
		File,
		Folder
	}
}
