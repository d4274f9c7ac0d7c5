using System;

namespace SimpleSend.BLL
{
    /// <summary>
    /// Class used to retrieve file set information from parent object
    /// </summary>
    public class CFileSetExtracter
    {
       
        /// <summary>
        /// The handler must set FileSet on the event args. Otherwise GetFileSet returns null.
        /// </summary>
        public delegate void GetFileSetEventDelegate(object sender, CGetFileSetEventArgs e);

        /// <summary>
        /// Event throws when file set need to be retrieved
        /// </summary>
        public event GetFileSetEventDelegate GetFileSetEvent;

        /// <summary>
        /// Request file set information from parent object
        /// </summary>
        /// <param name="sFileSetName">Name of file set</param>
        /// <returns>File set</returns>
        public CFileSet GetFileSet(string sFileSetName)
        {
            CGetFileSetEventArgs e = new CGetFileSetEventArgs(sFileSetName);
            // The event is raised without a null check, so a GetFileSetEvent subscriber is
            // required before GetFileSet is called.
            GetFileSetEvent(this, e);
            return e.FileSet;
        }
    }

    /// <summary>
    /// Carries the requested name to the handler and the resolved set back to the caller.
    /// </summary>
    public class CGetFileSetEventArgs : EventArgs
    {
        
        private string m_sFileSetName;
        private CFileSet m_FileSet;

        public CGetFileSetEventArgs(string sFileSetName)
        {
            m_sFileSetName = sFileSetName;
        }

        public CFileSet FileSet
        {
            get { return m_FileSet; }
            set { m_FileSet = value; }
        }


        public string FileSetName
        {
            get { return m_sFileSetName; }
            set { m_sFileSetName = value;}
        }

    }
}
