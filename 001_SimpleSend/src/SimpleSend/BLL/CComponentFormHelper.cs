/*
 * Creates Windows Forms forms and user controls for embedding inside another window and binds each
 * one to a business object.
 */
using System.Windows.Forms;
using SimpleSend.Forms;

namespace SimpleSend.BLL
{
  public static class CComponentFormHelper
  {
    public static Form GetComponentForm<T>() where T : Form, new()
    {
      T form = new T();
      form.FormBorderStyle = FormBorderStyle.None;
      form.Dock = DockStyle.Fill;
      // A Form has to be non-top-level to be added to another control's Controls collection, and
      // it stays hidden there until Show is called.
      form.TopLevel = false;
      form.Show();
      return form;
    }

    public static IComponentForm GetForm<T>(CBusinessObject obj) 
      where T : Form, IComponentForm, new()
    {
      Form form = GetComponentForm<T>();
      form.Name = obj.Name;
      ((IComponentForm)form).AssociatedObject = obj;
      return (IComponentForm)form;
    }

    public static IOptionsControl GetOptionsControl<T>(CBusinessObject obj) 
      where T : UserControl, IOptionsControl , new()
    {
      T ctrl = new T();
      ctrl.SetBusinessObject(obj);
      ctrl.SetOptions(obj.GetOptionsObject());
      return ctrl;
    }
  }
}
