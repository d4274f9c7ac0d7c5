/*
 * Contract for a form bound to an untyped associated object and given a list of file-set names.
 */
using System.Collections.Generic;

namespace SimpleSend.Forms
{
	public interface IComponentForm
	{
		object AssociatedObject { get; set; }

		void SetFileSets(List<string> lstFileSetNames);
	}
}
