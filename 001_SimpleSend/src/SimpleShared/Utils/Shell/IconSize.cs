/*
 * Picks a small or large icon; Small is zero and so the default.
 */
namespace SimpleShared.Utils.Shell
{
	public enum IconSize
	{
		Small,
		Large
	}
}
