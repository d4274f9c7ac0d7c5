/*
 * Contract for a form that can apply localized text to itself.
 */
namespace SimpleSend.Forms
{
	interface ILocalizableForm
	{
		void Localize();
	}
}
