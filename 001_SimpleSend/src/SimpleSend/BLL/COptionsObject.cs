/*
 * Base types for settings objects. COptionsObject lists the option types XmlSerializer may meet
 * through it, and CDirtyObject keeps a flag for unsaved changes that MarkDirty sets and ResetDirty
 * clears.
 */
using System.Xml.Serialization;
using Simple.FileFunctions;

namespace SimpleSend.BLL
{
  [XmlInclude(typeof(CFileSetOptions))]
  [XmlInclude(typeof(CFtpTransferOptions))]
  [XmlInclude(typeof(CWebDAVTransferOptions))]
  [XmlInclude(typeof(CFileSyncOptions))]
  [XmlInclude(typeof(CEMailTransferOptions))]
  [XmlInclude(typeof(CAutomailerOptions))]
  [XmlInclude(typeof(CProjectOptions))]
  public abstract class COptionsObject : CDirtyObject
  {
  }

  public abstract class CDirtyObject : IDirty
  {
    private bool m_isDirty;

    /// <summary>
    /// Virtual, so a subclass may widen what counts as dirty.
    /// </summary>
    public virtual bool IsDirty
    {
      get { return m_isDirty; }
    }

    public void MarkDirty()
    {
      m_isDirty = true;
    }

    public void ResetDirty()
    {
      m_isDirty = false;
    }
  }
}
