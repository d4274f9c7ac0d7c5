/*
 * Loads one index file, or every file a wildcard name matches, into a table of text rows, and
 * records for each row which column holds an image file path. The constructor splits each line
 * with a hand-written scanner that honours double quotes. It fixes the image column from each
 * file's first non-blank row: the first value ending in .tif or .pdf, otherwise the last column.
 * Relative image paths get pathPrefix joined on. GetFilesFromIndexFile lists the image paths,
 * GetFieldValue finds a row by file name ending, and IsValid checks that an image column was found
 * and that all rows have one width. Any read or parse error is rethrown as an ApplicationException
 * carrying the original.
 */
using System;
using System.Collections.Generic;

using System.Text;
using System.IO;
using System.Globalization;
using System.Windows.Forms;


namespace SimpleSend.BLL
{
    /// <summary>
    /// Class represents index file
    /// </summary>
    public class CSimpleIndexFile
    {
        /// <summary>
        /// Kept as given, wildcard included; GetLine reads from this exact name.
        /// </summary>
        private string m_indexFileName;
        /// <summary>
        /// One list of field values per non-blank line, across every file read; rows may differ in
        /// width.
        /// </summary>
        private List<List<string>> m_listIndexTable;
        /// <summary>
        /// Image column for the file being read: reset to -1 per file, set from that file's first
        /// non-blank row and reused for its later rows; afterwards it holds the last file's value,
        /// which IsValid checks.
        /// </summary>
        private int m_imageFieldIndex;
        /// <summary>
        /// The image column of each row in m_listIndexTable, since files under one mask may place
        /// it in different columns.
        /// </summary>
        private List<int> m_listImageFieldIndexes = new List<int>();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="indexFileName">Name of index file</param>
        public CSimpleIndexFile(string indexFileName)
            : this(indexFileName, String.Empty)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="indexFileName">Name of index file</param>
        /// <param name="pathPrefix">Path prefix</param>
        public CSimpleIndexFile(string indexFileName, string pathPrefix)
        {
            // The wildcard branch and the single-file branch parse lines differently: only the
            // single-file branch also splits on '|' and tab, and keeps empty fields.
            string currFile = indexFileName;
            m_indexFileName = indexFileName;
            m_listIndexTable = new List<List<string>>();

            // A '*' switches to reading every file that CFileSet.CDirectory lists for the pattern,
            // in the order it returns them.
            if (indexFileName.Contains("*"))
            { 
                CFileSet.CDirectory directory = new CFileSet.CDirectory(m_indexFileName);

                foreach(string fileName in directory.Files)
                {
                    currFile = fileName;
                    m_imageFieldIndex = -1;

                    try
                    {

                        string[] allLines = File.ReadAllLines(currFile, Encoding.Default);

                        for (int i = 0; i < allLines.Length; i++)
                        {
                            Dictionary<int, string> indFields = new Dictionary<int, string>();
                            string currLine = allLines[i];
                            int indFieldIndex = 0;
                            string indFieldValue = String.Empty;

                            for (int k = 0; k < currLine.Length; k++)
                            {
                                char currChar = currLine[k];
                                if (currChar == '"')
                                {
                                    // Everything up to the next double quote, commas included,
                                    // goes into the field and the quotes themselves are dropped; a
                                    // quote left open runs past the line end, and the catch
                                    // rethrows the resulting index error as ApplicationException.
                                    k++;
                                    currChar = currLine[k];
                                    while (currChar != '"')
                                    {
                                        indFieldValue += currChar.ToString();
                                        k++;
                                        currChar = currLine[k];
                                    }
                                }
                                else if (currChar == ',' || currChar == '\x001B')
                                {
                                    // Empty fields are dropped without advancing the column
                                    // number, so a,,b.tif gives two fields, a and b.tif, and later
                                    // columns shift left.
                                    if (indFieldValue != String.Empty)
                                    {
                                        indFields.Add(indFieldIndex, indFieldValue);
                                        indFieldIndex++;
                                    }

                                    indFieldValue = String.Empty;
                                }
                                else
                                {
                                    indFieldValue += currChar.ToString();
                                }
                            }

                            // The text after the last separator, quoted or not, is the row's last
                            // field.
                            if (indFieldValue != String.Empty)
                            {
                                indFields.Add(indFieldIndex, indFieldValue);
                            }

                            // A blank line has no fields, so no image column, and is skipped.
                            if (indFields.Count == 0)
                            {
                                continue;
                            }

                            // The search runs only until the file's column is fixed, so a later
                            // row that has its .tif value in another column is still read at the
                            // fixed column.
                            if (m_imageFieldIndex == -1)
                            {
                                for (int l = 0; l < indFields.Count; l++)
                                {
                                    // The ending is matched without regard to case, so IMG.TIF
                                    // counts.
                                    if (indFields[l].EndsWith(".tif", true, CultureInfo.CurrentCulture) ||
                                        indFields[l].EndsWith(".pdf", true, CultureInfo.CurrentCulture))
                                    {
                                        m_imageFieldIndex = l;
                                        break;
                                    }
                                }
                            }

                            // When no row so far has a .tif or .pdf value, the last column of the
                            // current row is used as the image column, as in the single-file
                            // branch.
                            if (m_imageFieldIndex == -1)
                            {
                                m_imageFieldIndex = indFields.Count-1;
                            }

                            // A row with fewer fields than the fixed column makes this lookup
                            // throw, and the whole load fails. A value containing ':' is left as
                            // it is. Otherwise, when a prefix was given, one leading slash or
                            // backslash is removed, '/' becomes '\' and the prefix is joined on:
                            // prefix C:\img and /docs/a.tif give C:\img\docs\a.tif.
                            if (!indFields[m_imageFieldIndex].Contains(":") && String.IsNullOrEmpty(pathPrefix) == false)
                            {
                                if (indFields[m_imageFieldIndex][0] == '\\' || indFields[m_imageFieldIndex][0] == '/')
                                {
                                    indFields[m_imageFieldIndex] = indFields[m_imageFieldIndex].Remove(0, 1);
                                }
                                indFields[m_imageFieldIndex] = Path.Combine(pathPrefix, indFields[m_imageFieldIndex].Replace("/", "\\"));
                            }

                            // The dictionary's values are copied into a plain list, which is the
                            // row that GetFieldValue and GetFilesFromIndexFile index into.
                            List<string> indFieldsList = new List<string>();

                            foreach (KeyValuePair<int, string> pair in indFields)
                            {
                                indFieldsList.Add(pair.Value);
                            }

                            m_listIndexTable.Add(indFieldsList);
                            m_listImageFieldIndexes.Add(m_imageFieldIndex);
                        }
                    }
                    catch (Exception e)
                    {
                        // A failure in any one file aborts the whole constructor, with the
                        // original error kept as the inner exception.
                        Exception ex = new ApplicationException("FileSet_CannotGetIndexFiles", e);
                        throw ex;
                    }   
                }
            }
            else 
            {
                m_imageFieldIndex = -1;

                try
                {
                    string[] allLines = File.ReadAllLines(m_indexFileName, Encoding.Default);


                    for (int i = 0; i < allLines.Length; i++)
                    {
                        Dictionary<int, string> indFields = new Dictionary<int, string>();
                        string currLine = allLines[i];
                        int indFieldIndex = 0;
                        string indFieldValue = String.Empty;

                        for (int k = 0; k < currLine.Length; k++)
                        {
                            char currChar = currLine[k];
                            if (currChar == '"')
                            {
                                k++;
                                currChar = currLine[k];
                                while (currChar != '"')
                                {
                                    indFieldValue += currChar.ToString();
                                    k++;
                                    currChar = currLine[k];
                                }

                            }
                            else if (currChar == ',' ||
                                     currChar == '|' ||
                                     currChar == '\x001B' ||
                                     currChar == '\t' ||
                                     k == currLine.Length - 1)
                            {
                                // The last character of the line also closes a field, and it is
                                // appended first unless it is itself a separator. Example: a|b.tif
                                // gives a and b.tif, while a, gives only a, since no field follows
                                // the final comma.
                                if (k == currLine.Length - 1 && ",|\x001B\t".IndexOf(currChar) < 0)
                                {
                                    indFieldValue += currChar.ToString();
                                }

                                // Unlike the wildcard branch, empty fields are kept, so a,,b gives
                                // three fields with an empty middle one.
                                indFields.Add(indFieldIndex, indFieldValue);
                                indFieldIndex++;
                                indFieldValue = String.Empty;
                            }
                            else
                            {
                                indFieldValue += currChar.ToString();
                            }
                        }

                        // A quoted last field ends the line inside the quote loop, so it is
                        // closed here.
                        if (indFieldValue != String.Empty)
                        {
                            indFields.Add(indFieldIndex, indFieldValue);
                        }

                        // A blank line has no fields, so no image column, and is skipped.
                        if (indFields.Count == 0)
                        {
                            continue;
                        }

                        if (m_imageFieldIndex == -1)
                        {
                            for (int l = 0; l < indFields.Count; l++)
                            {
                                if (indFields[l].EndsWith(".tif", true, CultureInfo.CurrentCulture) ||
                                    indFields[l].EndsWith(".pdf", true, CultureInfo.CurrentCulture))
                                {
                                    m_imageFieldIndex = l;
                                    break;
                                }
                            }
                        }

                        if (m_imageFieldIndex == -1)
                        {
                            m_imageFieldIndex = indFields.Count-1;
                        }

                        // This branch also leaves alone a value containing a doubled backslash, as
                        // in a \\server\share path, which the wildcard branch does not check. An
                        // empty image field passes these tests, and the check of its first
                        // character then throws, failing the load.
                        if (!indFields[m_imageFieldIndex].Contains(":") && !indFields[m_imageFieldIndex].Contains(@"\\") && String.IsNullOrEmpty(pathPrefix) == false)
                        {
                            if (indFields[m_imageFieldIndex][0] == '\\' || indFields[m_imageFieldIndex][0] == '/')
                            {
                                indFields[m_imageFieldIndex] = indFields[m_imageFieldIndex].Remove(0, 1);
                            }
                            indFields[m_imageFieldIndex] = Path.Combine(pathPrefix, indFields[m_imageFieldIndex].Replace("/", "\\"));
                        }

                        List<string> indFieldsList = new List<string>();

                        foreach (KeyValuePair<int, string> pair in indFields)
                        {
                            indFieldsList.Add(pair.Value);
                        }

                        m_listIndexTable.Add(indFieldsList);
                        m_listImageFieldIndexes.Add(m_imageFieldIndex);
                    }
                }
                catch (Exception e)
                {
                    ApplicationException ex = new ApplicationException("FileSet_CannotGetIndexFiles", e);
                    throw ex;
                }
            }
        }


        /// <summary>
        /// False when no row was read, when the last file read gave no non-blank row, or when any
        /// row's width differs from the first row's; for example, rows of 3, 3 and 2 fields are
        /// invalid.
        /// </summary>
        public bool IsValid
        {
   
            get
            {
                if (m_imageFieldIndex == -1 || m_listIndexTable.Count == 0)
                    return false;

                int itemsCount = m_listIndexTable[0].Count;

                foreach (List<string> row in m_listIndexTable)
                {
                    if (itemsCount != row.Count)
                        return false;
                }

                return true;
            }
        }
   
        /// <summary>
        /// Re-reads the whole file on every call, without the Encoding.Default the constructor
        /// uses, and counts blank lines, so a line index need not match a row of the parsed table;
        /// past the end it returns an empty string.
        /// </summary>
        public string GetLine(int lineIndex)
        {
            string[] allLines = File.ReadAllLines(m_indexFileName);
            if (lineIndex >= allLines.Length)
                return String.Empty;

            return allLines[lineIndex];
        }
        /// <summary>
        /// Returns the field at index from the first row whose image value, lower-cased, ends
        /// fileName lower-cased. A matching row too short for index is passed over, and null means
        /// no row matched. Example: a row with image docs\a.tif matches C:\in\docs\A.TIF.
        /// </summary>
        public string GetFieldValue(string fileName, int index)
        {
            string lcaseFileName = fileName.ToLower();
            for (int j = 0; j < m_listIndexTable.Count; j++)
            {
                List<string> rowPair = m_listIndexTable[j];
                if (lcaseFileName.EndsWith(rowPair[m_listImageFieldIndexes[j]].ToLower()) && index < rowPair.Count)
                {
                    return rowPair[index];
                }
            }

            return null;
        }

        /// <summary>
        /// Lists each row's image value in load order, with any prefix the constructor applied
        /// already included.
        /// </summary>
        public List<string> GetFilesFromIndexFile()
        {
            List<string> currResolvedNames = new List<string>();

            for (int j = 0; j < m_listIndexTable.Count; j++)
            {
                currResolvedNames.Add(m_listIndexTable[j][m_listImageFieldIndexes[j]]);
            }

            return currResolvedNames;
        }
    }
}
