namespace SimpleSend.BLL
{
	/// <summary>
	/// One unit of a transfer: a file set and where it goes. Tag carries what the transfer needs
	/// besides, such as the e-mail to send the set with.
	/// </summary>
	public class CTransferItem
	{
		public CTransferItem(string sDestination, CFileSet fileSet)
		{
			Destination = sDestination;
			FileSet = fileSet;
		}

		public string Destination { get; private set; }

		public CFileSet FileSet { get; private set; }

		public object Tag { get; set; }
	}
}
