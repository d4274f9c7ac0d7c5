/*
 * Units for a file size; Bytes is zero and so the default.
 */
namespace SimpleShared.Utils
{
	public enum FileSizeType
	{
		Bytes,
		Kilobytes,
		Megabytes
	}
}
