/*
 * Provides application-wide diagnostics: modal message boxes, a timestamped log file that is moved
 * into a LogArchive folder once it passes 1 MiB, optional .email drop files for errors, and
 * reading back the last lines of a log. All members are static and share the public static fields:
 * MyAssembly, LogPath and LogName decide where GetLogPath points, while EmailError and EmailPath
 * control the .email copy made by Error. Error feeds ToLog, which finds its target through
 * GetLogPath and writes through SaveFile; GetTail reads the same file back. Error, ToLog, GetTail
 * and GetMachineInfo discard their own exceptions, so a logging failure does not reach the caller.
 */
using System;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.IO;
using System.Reflection;
using System.Collections;
using Microsoft.CSharp;
using Microsoft.VisualBasic;

namespace Bramero.Tools.Messaging
{
    public class Messages
    {

        /// <summary>
        /// Once this is set, GetLogPath takes LogPath and LogName from this assembly on every call,
        /// so values that callers assign to those fields are overwritten. The parameterless
        /// GetLocalPath and GetLogPath fill it with the executing assembly when it is null.
        /// </summary>
        public static Assembly MyAssembly;
        /// <summary>
        /// When true, Error also writes each error text to a timestamped .email file under
        /// EmailPath.
        /// </summary>
        public static bool EmailError = false;
        /// <summary>
        /// Log folder. GetLogPath reads it only while MyAssembly is null, and fills it from the
        /// executing assembly when it is empty.
        /// </summary>
        public static string LogPath = "";
        public static string LogName = "";
        /// <summary>
        /// Folder for .email files, given without a trailing backslash because SaveEmail adds one.
        /// </summary>
        public static string EmailPath = "";

        public Messages()
        {
     
        }

        public enum eMessageType:int
        {
            emtInformation=0,
            emtError=1,
            emtWarning=2,
            emtQuestion=3
        } 
        
        /// <summary>
        /// Maps the type to a fixed title and MsgBoxStyle and shows a modal VB message box. Only
        /// emtQuestion offers Yes/No, so its result is the one to test. emtWarning shares the
        /// emtError title but uses the Critical icon.
        /// </summary>
        public static MsgBoxResult Message(String vText ,eMessageType vMessageType = eMessageType.emtInformation)
        {
            string Title="";
            MsgBoxStyle Style=0;

            switch (vMessageType)
            {
                case eMessageType.emtError:
                    Title="Błąd";
                    Style= MsgBoxStyle.Exclamation;
                    break;
                case eMessageType.emtInformation:
                    Title="Informacja";
                    Style= MsgBoxStyle.Information;
                    break;    
                case eMessageType.emtQuestion:
                    Title="Pytanie";
                    Style= MsgBoxStyle.YesNo | MsgBoxStyle.Question;
                    break;
                case eMessageType.emtWarning:
                    Title="Błąd";
                    Style= MsgBoxStyle.Critical;
                    break;
            }
         return   Interaction.MsgBox(vText, Style, Title);
        }

        /// <summary>
        /// Logging and the message box sit in separate try blocks, so a failed log or .email write
        /// still lets the user see the message, and neither failure reaches the caller.
        /// </summary>
        public static void Error(Exception vEX)
        {
            String MessToLog = "";
            try
            {
                // The leading CRLF puts Source, Error and Stack on their own lines below the
                // timestamp that ToLog prefixes.
                MessToLog = "\r\nSource: " + vEX.Source + "\r\nError: " + vEX.Message + "\r\nStack: " + vEX.StackTrace;
                ToLog(MessToLog);
                if (EmailError)
                {
                    SaveEmail(MessToLog);
                }
  
            }
            catch (Exception ex)
            {

            }
            try
            {
                Message(vEX.Message,eMessageType.emtError);
            }
            catch(Exception ex)
            {

            }
        }

        public static void ToLog(String vText)
        {
            try
            {
                string PathLog = GetLogPath();
                string ToSave;
                // Null or empty text appends nothing, because SaveFile uses Write for empty
                // strings, but it still runs the size check below. Other text gets the local time
                // to milliseconds between # signs.
                if (string.IsNullOrEmpty(vText))
                    ToSave = "";
                else
                    ToSave = string.Format("#{0:yyyy-MM-dd HH:mm:ss.fff}# {1}", DateTime.Now, vText);
                
                SaveFile(PathLog, ToSave, true);

                FileInfo lf = new FileInfo(PathLog);

                // Past 1048576 bytes (1 MiB), the log is copied to LogArchive beside it as
                // <name>_<date>_<HHmm>.log and then emptied. File.Copy does not overwrite, so a
                // second rotation in the same minute throws; the catch discards this and the log
                // keeps growing until the minute changes.
                if (lf.Exists && lf.Length > 1048576)
                {
                    string ArchivePath = System.IO.Path.Combine(Path.GetDirectoryName(PathLog), "LogArchive");
                    
                    if(!Directory.Exists(ArchivePath))
                        Directory.CreateDirectory(ArchivePath);
                    
                    ArchivePath =System.IO.Path.Combine(ArchivePath, string.Format("{0}_{1:yyyy-MM-dd_HHmm}.log",
                       Path.GetFileNameWithoutExtension(PathLog), DateTime.Now));
                    
                    System.IO.File.Copy(PathLog,ArchivePath);
                    // Append false with empty text recreates the log with zero length.
                    SaveFile(PathLog,"",false);
                }
            }
            catch (Exception ex)
            {

            }
        }

        public static void AddSQLToLog(String vSQL)
        {
        }

        /// <summary>
        /// Empty text goes through Write so that no line break is added, which lets callers
        /// truncate a file with Append false. Only IOException is caught here; other exceptions,
        /// such as access denial, reach the caller.
        /// </summary>
        public static void SaveFile(String FileName,string Text,bool Append = true)
        {
            try
            {
                using (StreamWriter cs = new StreamWriter(FileName, Append))
                {
                    if (Text.Length == 0)
                        cs.Write(Text);
                    else
                        cs.WriteLine(Text);
                    cs.Flush();
                    cs.Close();
                }
            }
            catch (IOException e)
            {
 
            }
        }

        public static void SaveEmail(String Message)
        {

            try
            {
                // The name has only one-second resolution and the file is opened without append,
                // so two errors in the same second leave only the later text.
                String FileName = EmailPath + "\\" + Strings.Format(DateAndTime.Now, "yyyy-MM-dd HHmmss") + ".email";
                StreamWriter cs = new StreamWriter(FileName, false);
                cs.WriteLine(Message);
                cs.Close();
            }
            catch (IOException e)
            {
                // IO failures are logged instead of shown. Other exception types propagate, and
                // Error then discards them.
                ToLog("\r\nSource: " + e.Source + "\r\nError: " + e.Message + "\r\nStack: " + e.StackTrace);

            }
        }


        public static string GetMachineInfo()
        {
            string strHostName = "";
            try
            {
                strHostName = Dns.GetHostName(); 
                Console.WriteLine("Host Name: " + strHostName); 
                  IPAddress[] addresslist = Dns.GetHostEntry(strHostName).AddressList; 
                strHostName = strHostName + " (";
                  for (int i = 0; i <= addresslist.GetUpperBound(0); i ++)
                      strHostName = strHostName + (addresslist[i].ToString() + ", ");
                // Trims the trailing ", ". With no addresses it trims " (" instead: "pc (" becomes
                // "pc)". If a DNS call throws, the text built so far is returned, which is "" when
                // GetHostName itself fails.
                strHostName = strHostName.Substring(0, strHostName.Length - 2 ) + ")";
            }
            catch (Exception ex)
            {
          }
            return strHostName;
        }

        /// <summary>
        /// Returns the assembly folder with a trailing backslash. Caching the executing assembly in
        /// MyAssembly also switches GetLogPath to the assembly-derived path from then on.
        /// </summary>
        public static string GetLocalPath()
        {
            if (Information.IsNothing(MyAssembly))
                MyAssembly = Assembly.GetExecutingAssembly();
            String LocalPath = System.IO.Path.GetDirectoryName(MyAssembly.Location) + "\\";
            return LocalPath;
        }

        public static string GetLocalPath(Assembly myAssembly)
        {
            if (Information.IsNothing(myAssembly))
                myAssembly = Assembly.GetExecutingAssembly();
            String LocalPath = System.IO.Path.GetDirectoryName(myAssembly.Location) + "\\";
            return LocalPath;
        }

        /// <summary>
        /// While MyAssembly is null and LogPath is set, the result is LogPath + LogName + ".log".
        /// For example, "C:\Logs" and "app" give "C:\Logs\app.log", and an empty LogName gives
        /// "C:\Logs\.log". Filling an empty LogPath also sets MyAssembly, so every later call takes
        /// the else branch.
        /// </summary>
        public static string GetLogPath()
        {
            if ( MyAssembly == null )
            {
                if (LogPath.Length == 0)
                {
                    MyAssembly = Assembly.GetExecutingAssembly();
                    LogPath = System.IO.Path.GetDirectoryName(MyAssembly.Location);
                    LogName = MyAssembly.GetName().Name;
                }
            }
            else
            {
                LogPath = System.IO.Path.GetDirectoryName(MyAssembly.Location);
                LogName = MyAssembly.GetName().Name;
            }
                

            if (!LogPath.EndsWith("\\"))
                LogPath = LogPath + "\\";
            return LogPath + LogName + ".log";
        }
      
        /// <summary>
        /// A stateless variant: null falls back to the executing assembly, and no static field is
        /// read or changed.
        /// </summary>
        public static string GetLogPath(Assembly myAssembly)
        {
            if (Information.IsNothing(myAssembly))
                myAssembly = Assembly.GetExecutingAssembly();
            String LocalPath = System.IO.Path.GetDirectoryName(myAssembly.Location) + "\\" + myAssembly.GetName().Name + ".log";
            return LocalPath;
        }

        public static string GetTail(Int16 vCount = 10)
        {
            return GetTail(GetLogPath(), vCount);
        }

        public static string GetTail(string vFilePath, Int16 vCount = 10)
        {
        
            try{
                if (!File.Exists(vFilePath))
                    return "";
                
                Queue al = new Queue();
                TextReader tr = new StreamReader(vFilePath);
                string line = tr.ReadLine();
               
                // The queue never holds more than vCount lines, so memory stays bounded however
                // long the file is. A vCount of zero or below empties the queue after every line
                // and yields "".
                while (line != null) {
                
                    al.Enqueue(line);
                    if (al.Count > vCount)
                        al.Dequeue();
                    line = tr.ReadLine();
                }

                StringBuilder str = new StringBuilder();

                // Every line gets CRLF, including the last. Counting is by physical line, so one
                // Error entry spans several lines.
                foreach (Object s in al)
                {
                    str.Append(s).Append("\r\n");
                }

                tr.Dispose();
                al.Clear();

                return str.ToString();

            }
            catch (Exception ex)
            {
                return "";
            }

        }


    }


}
