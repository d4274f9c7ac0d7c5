using System.Resources;
using SimpleSend.Utils;

namespace SimpleSend.BLL
{
	/// <summary>
	/// The program's texts by key, from the resource SimpleSend.SimpleSendResource in the current
	/// UI culture. A key with no text comes back as it is, so localized text passed in again is
	/// returned unchanged.
	/// </summary>
	public static class Localizer
	{
		private static readonly ResourceManager m_resources = new ResourceManager(Constants.LOCALIZER_RESOURCE_BASE_NAME, typeof(Localizer).Assembly);

		public static string GetString(string sKey)
		{
			return (sKey == null ? null : m_resources.GetString(sKey)) ?? sKey;
		}
	}
}
