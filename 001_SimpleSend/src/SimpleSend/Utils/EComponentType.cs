/*
 * Numbers component kinds from one upward, so SFTPTransfer is seven and the default value zero
 * names no member.
 */
namespace SimpleSend.Utils
{
	public enum EComponentType : int
	{
		FileSet = 1,
		FTPTransfer,
		WebTransfer,
		EMailTransfer,
		Automailer,
		FileSync,
		SFTPTransfer
	}
}
