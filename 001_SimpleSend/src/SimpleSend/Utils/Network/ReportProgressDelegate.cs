/*
 * Progress callback that takes a percentage and the current upload state object.
 */
namespace SimpleSend.Utils.Network
{
	public delegate void ReportProgressDelegate(int iProgressPercentage, CUploadState state);
}
