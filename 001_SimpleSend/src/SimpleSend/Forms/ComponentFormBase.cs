using System;
using System.Windows.Forms;
using SimpleSend.BLL;

namespace SimpleSend.Forms
{
	/// <summary>
	/// The dirty tracking the component forms share: a form is dirty when it was edited or when
	/// the options object it keeps in its Tag was; ResetDirty clears both.
	/// </summary>
	public class ComponentFormBase : Form, IDirty
	{
		private bool m_isDirty;

		public bool IsDirty
		{
			get
			{
				IDirty options = Tag as IDirty;
				return m_isDirty || (options != null && options.IsDirty);
			}
		}

		public void MarkDirty()
		{
			m_isDirty = true;
		}

		public void ResetDirty()
		{
			m_isDirty = false;
			IDirty options = Tag as IDirty;
			if (options != null)
				options.ResetDirty();
		}

		protected void MarkDirtyHandler(object sender, EventArgs e)
		{
			MarkDirty();
		}
	}
}
