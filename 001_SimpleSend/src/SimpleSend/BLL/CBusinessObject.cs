/*
 * Base for named objects that can each supply an editing form, an options control and an options
 * object. The XmlInclude attributes let XmlSerializer read and write the listed derived types
 * through this base.
 */
using System;
using SimpleSend.Forms;
using System.Xml.Serialization;

namespace SimpleSend.BLL
{
  [Serializable]
  [XmlInclude(typeof(CFileSet))]
  [XmlInclude(typeof(CBaseNetworkTransfer))]
  [XmlInclude(typeof(CEMailTransfer))]
  [XmlInclude(typeof(CAutomailer))]
  [XmlInclude(typeof(CFileSync))]
  public abstract class CBusinessObject
  {
    protected string sName = string.Empty;
    public CBusinessObject(string sName)
    {
      this.sName = sName;
    }
    public CBusinessObject() { }
    public string Name
    {
      get { return sName; }
      set { sName = value; }
    }

    public virtual void ChangeReferences(string oldName, string newName)
    {
      // Only an exact, case-sensitive match renames the object.
      if (sName == oldName)
        sName = newName;
    }

    public abstract IComponentForm GetForm();
    public abstract IOptionsControl GetOptionsControl();
    public abstract COptionsObject GetOptionsObject();
  }

}
