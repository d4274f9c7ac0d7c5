/*
 * Handler signature that ITransfer uses for uploaded, not-uploaded, downloaded and remote-removal
 * outcomes.
 */
namespace SimpleSend.BLL
{
	public delegate void UploadedFileDelegate(object sender, UploadedFileEventArgs e);
}
