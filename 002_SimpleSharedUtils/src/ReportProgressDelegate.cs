/*
 * Callback signature for upload and download progress reports.
 */
using SimpleShared.Utils.Network;

namespace SimpleShared.Utils
{
	public delegate void ReportProgressDelegate (int iProgressPercentage, CUploadState state);
}
