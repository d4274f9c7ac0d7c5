// Replacement for the ODBCMngr library (not available), written from its caller
// (SimpleSend.Utils.ODBCHelper.GetDSNList): lists the data source names that this machine's
// ODBC driver manager knows, through SQLDataSources (odbc32.dll; unixODBC under Mono).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace ODBCMngr
{
    public class ODBCDSN
    {
        private readonly string m_sName;

        public ODBCDSN(string sName)
        {
            m_sName = sName;
        }

        public string GetDSNName()
        {
            return m_sName;
        }
    }

    public static class ODBCManager
    {
        private const short SQL_HANDLE_ENV = 1;
        private const int SQL_ATTR_ODBC_VERSION = 200;
        private const short SQL_FETCH_NEXT = 1, SQL_FETCH_FIRST_USER = 31, SQL_FETCH_FIRST_SYSTEM = 32;

        [DllImport("odbc32.dll")]
        private static extern short SQLAllocHandle(short handleType, IntPtr inputHandle, out IntPtr outputHandle);

        [DllImport("odbc32.dll")]
        private static extern short SQLSetEnvAttr(IntPtr environment, int attribute, IntPtr value, int length);

        [DllImport("odbc32.dll")]
        private static extern short SQLFreeHandle(short handleType, IntPtr handle);

        [DllImport("odbc32.dll", CharSet = CharSet.Ansi)]
        private static extern short SQLDataSources(IntPtr environment, short direction, StringBuilder serverName, short serverNameLength,
            out short serverNameRead, StringBuilder description, short descriptionLength, out short descriptionRead);

        public static ODBCDSN[] GetSystemDSNList()
        {
            return GetDSNList(SQL_FETCH_FIRST_SYSTEM);
        }

        public static ODBCDSN[] GetUserDSNList()
        {
            return GetDSNList(SQL_FETCH_FIRST_USER);
        }

        private static ODBCDSN[] GetDSNList(short firstDirection)
        {
            IntPtr environment;
            if (SQLAllocHandle(SQL_HANDLE_ENV, IntPtr.Zero, out environment) != 0)
                throw new InvalidOperationException("The ODBC driver manager could not be opened.");
            try
            {
                SQLSetEnvAttr(environment, SQL_ATTR_ODBC_VERSION, (IntPtr)3, 0);
                List<ODBCDSN> list = new List<ODBCDSN>();
                StringBuilder name = new StringBuilder(256), description = new StringBuilder(1024);
                short nameRead, descriptionRead;
                for (short direction = firstDirection; ; direction = SQL_FETCH_NEXT)
                {
                    short result = SQLDataSources(environment, direction, name, (short)name.Capacity, out nameRead, description, (short)description.Capacity, out descriptionRead);
                    // 0 and 1 (success with information) carry a name; 100 ends the list.
                    if (result != 0 && result != 1)
                        break;
                    list.Add(new ODBCDSN(name.ToString()));
                }
                return list.ToArray();
            }
            finally
            {
                SQLFreeHandle(SQL_HANDLE_ENV, environment);
            }
        }
    }
}
