/*
 * Mail recipient fields numbered one to three, so the default value zero names no member.
 */
namespace SimpleSend.Utils
{
	public enum MailRecipientType
	{
		To = 1, 
		CC = 2, 
		BCC = 3
	} ;
}
