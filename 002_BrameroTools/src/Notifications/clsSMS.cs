/*
 * Sends an SMS by running gammu.exe from this library's folder. The recipient goes on the command
 * line as --sendsms text "<number>", the message body is piped through standard input, and each
 * output line is appended to sms.txt in the same folder. Paths and arguments are logged through
 * Messages.ToLog.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using Microsoft.VisualBasic; 

namespace Bramero.Tools.Notifications
{
    public class clsSMS
    {
        public clsSMS()
        {
  
        }

        public static void SendSMSByGammu(String vTo , String Message)
        {
            string Args = "";
            Process proc = new Process();
            string workingDir = @"";

            Messaging.Messages.ToLog(proc.GetType().Assembly.Location.ToString());

            workingDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location.ToString());
            Messaging.Messages.ToLog(workingDir);

            string smsLog = workingDir + "\\sms.txt";
            // Quotes and backslashes are removed so the number cannot close the quoted argument;
            // null becomes an empty number.
            Args = "--sendsms text \"" + (vTo ?? "").Replace("\"", "").Replace("\\", "") + "\"";
            Messaging.Messages.ToLog(Args);
            
            proc.StartInfo.FileName = workingDir + "\\gammu.exe";
            proc.StartInfo.Arguments = Args;
            proc.StartInfo.WorkingDirectory = workingDir;
            proc.StartInfo.UseShellExecute = false;
            proc.StartInfo.RedirectStandardInput = true;
            proc.StartInfo.RedirectStandardOutput = true;
            proc.OutputDataReceived += (sender, e) =>
            {
                if (e.Data != null)
                {
                    try
                    {
                        File.AppendAllText(smsLog, e.Data + "\r\n");
                    }
                    catch (IOException)
                    {
                    }
                }
            };
            proc.Start();
            proc.BeginOutputReadLine();
            proc.StandardInput.WriteLine(Message);
            proc.StandardInput.Close();
            // Blocks for a fixed 10 seconds. The exit code is never read, and gammu may still be
            // running when this returns.
            System.Threading.Thread.Sleep(new System.TimeSpan(0, 0, 10));

        }
    }
}
