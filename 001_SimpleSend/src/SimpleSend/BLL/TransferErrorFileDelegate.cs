/*
 * Handler signature for transfer errors, taking the sender and TransferErrorFileEventArgs.
 */
namespace SimpleSend.BLL
{
	public delegate void TransferErrorFileDelegate(object sender, TransferErrorFileEventArgs e);
}
