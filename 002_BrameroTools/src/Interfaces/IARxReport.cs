/*
 * Declares a report contract that takes database credentials or a connection string, XML
 * parameters and a file path, and returns output as a stream in a format picked from the nested
 * enum.
 */
using System.IO;

namespace Bramero.Tools.Interfaces
{
    public interface IARxReport
    {
        public enum eOutputType
        {
            PDF_5,
            XLS_4,
            HTML_7,
            DOC_3,
            RTF_2
        }

        string FilePath { get; set; }
        void InitializeDB(string DBServer, string DBDatabase, string DBUserID, string DBPassword);
        void SetXMLParams(string XMLStr);
        Stream GetOutputStream2(eOutputType vOutputFormat, bool IfBlackSectionReturnEmpty = false);
        string ConnectionString { get; set; }
    }
}
