/*
 * Contract for an options editor that receives option and business objects, writes edits back,
 * verifies them and reports state changes through its event.
 */
using System;

namespace SimpleSend.BLL
{
	public delegate void StateChangedHandler(object sender, EventArgs e);

	public interface IOptionsControl : IDirty
	{
		event StateChangedHandler StateChanged;

		void SetOptions(COptionsObject options);

		void SetBusinessObject(CBusinessObject bizObj);
		
		void UpdateOptions();

		void VerifyOptions();
	}
}
