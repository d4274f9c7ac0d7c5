using System;
using System.Windows.Forms;
using SimpleSend.BLL;

namespace SimpleSend.TabPages
{
	/// <summary>
	/// The dirty tracking the options pages share: StateChanged is raised only when the flag
	/// changes, and loading options into the controls leaves the flag as it was.
	/// </summary>
	public class OptionsControlBase : UserControl, IDirty
	{
		private bool m_isDirty;

		public event StateChangedHandler StateChanged;

		public bool IsDirty
		{
			get { return m_isDirty; }
		}

		public void MarkDirty()
		{
			SetDirtyFlagState(true);
		}

		public void ResetDirty()
		{
			SetDirtyFlagState(false);
		}

		/// <summary>
		/// Runs the loading of option values, whose change handlers mark the page dirty, and then
		/// puts the flag back.
		/// </summary>
		protected void LoadValues(Action load)
		{
			bool oldState = m_isDirty;
			load();
			SetDirtyFlagState(oldState);
		}

		protected void MarkDirtyHandler(object sender, EventArgs e)
		{
			MarkDirty();
		}

		/// <summary>
		/// Reads a whole number of at least iMinimum from the box, or refuses with the message of
		/// the key.
		/// </summary>
		protected static int ParseNumber(TextBox box, int iMinimum, int iMaximum, string sMessageKey)
		{
			int iValue;
			if (!int.TryParse(box.Text, out iValue) || iValue < iMinimum || iValue > iMaximum)
				throw new ApplicationException(Localizer.GetString(sMessageKey));
			return iValue;
		}

		private void SetDirtyFlagState(bool isDirty)
		{
			bool oldState = m_isDirty;
			m_isDirty = isDirty;
			if (oldState != m_isDirty && StateChanged != null)
				StateChanged(this, EventArgs.Empty);
		}
	}
}
