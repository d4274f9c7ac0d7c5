/*
 * Contract for objects that track unsaved changes with a flag that callers set and clear
 * explicitly.
 */
namespace SimpleSend.BLL
{
	public interface IDirty
	{
		bool IsDirty { get; }
		void MarkDirty();
		void ResetDirty();
	}
}
