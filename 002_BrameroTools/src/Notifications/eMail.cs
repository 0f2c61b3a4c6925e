/*
 * Sends e-mail by one of two routes. System.Net.Mail's SmtpClient takes attachments as streams,
 * with hidden ones embedded by content ID. A late-bound JMail.Message COM object takes
 * semicolon-separated recipients, one CC and a single attachment passed as bytes. The methods are
 * static and share no state. The JMail route logs its progress and the message headers through
 * Messages.ToLog. EncodeString is a separate helper that pushes a string through a named character
 * set.
 */
using System;

using System.Runtime.CompilerServices;

using System.IO;
using Microsoft.VisualBasic; 
using Microsoft.VisualBasic.CompilerServices;
using Bramero.Tools.Messaging;
using Microsoft.CSharp;
using System.Net.Mail;

namespace Bramero.Tools.Notifications
{
    public class eMail
    {

        public eMail()
        {
        }

        /// <summary>
        /// Wysyłka przez bibliotekę DotNet
        /// </summary>
        public static void SendByNET(string Serwer, string User, string Password, string MailTo, string Subject, string Body, string MailFrom
            ,bool BodyHTML = true, bool Autent = false, string bcc = "",AttachmentsItem[] AttArray = null)
        {
            // MailFrom must parse as an address, or MailAddress throws before anything is sent.
            // MailTo and bcc are each handed to their collection as one string.
            MailMessage vMessage = new MailMessage();

            vMessage.From = new MailAddress(MailFrom);
            vMessage.To.Add(MailTo);

            if (!string.IsNullOrEmpty(bcc))
                vMessage.Bcc.Add(bcc);

            vMessage.Subject = Subject;

            vMessage.IsBodyHtml = BodyHTML;
            vMessage.BodyEncoding = System.Text.Encoding.UTF8;
            vMessage.Body = Body;
            // The body also goes into a text/html alternate view, which is added only when it
            // holds hidden items.
            System.Net.Mail.AlternateView TextPart = AlternateView.CreateAlternateViewFromString(Body,null, "text/html");
            
            if (AttArray != null)
            {
                // A hidden item becomes a LinkedResource whose ContentId is its name, so the HTML
                // body can show it with src="cid:<name>". Other items become ordinary attachments
                // under that name.
                for(int i=0 ;i <= AttArray.Length-1 ;i++)
                {
                    AttachmentsItem Att =AttArray[i];
                    // An empty or null name defaults to "file", so several unnamed items share
                    // that name and, if hidden, the same content ID.
                    Att.Name = System.Convert.ToString(Interaction.IIf(string.IsNullOrEmpty(Att.Name), "file", Att.Name));

                    if(Att.Hiden)
                    {
                        System.Net.Mail.LinkedResource theEmailImage = new System.Net.Mail.LinkedResource(Att.Stream);
                        theEmailImage.ContentId = Att.Name;
                        TextPart.LinkedResources.Add(theEmailImage);
                    }
                    else
                    {
                        System.Net.Mail.Attachment Attachment = new System.Net.Mail.Attachment(Att.Stream, Att.Name);
                        vMessage.Attachments.Add(Attachment);
                    }
                }
            }
            
            if (TextPart.LinkedResources.Count > 0)
                vMessage.AlternateViews.Add(TextPart);

            // Only the host is given here; no port is set. Credentials are attached only when
            // Autent is true.
            SmtpClient client = new SmtpClient(Serwer);

            if(Autent)
                client.Credentials = new System.Net.NetworkCredential(User, Password);
            
            client.Send(vMessage);
            
            // Streams are closed only after a successful Send. If Send throws, this loop is
            // skipped and the streams stay open.
            if (AttArray != null)
            {
                for (int i = 0; i <= AttArray.Length - 1; i++)
                {
                    AttachmentsItem Att = AttArray[i];                    
                    Att.Stream.Close();
                }
            }

        }

        public static void SendByCDO(string Serwer, string User, string Password, string MailTo, string Subject, string Body, string MailFrom,bool Autent = false)
        {
        }

        public void SendByNotes()
        {

        }



        /// <summary>
        /// Creates the COM object by ProgID and drives it entirely through late binding, so the
        /// component must be registered and member errors appear only at run time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoOptimization | MethodImplOptions.NoInlining)]
        public static void SendByJmail(String Serwer, String User, String Password, String MailTo, String MailDW, String Subject, String Body, String MailFrom
            ,bool Autent = false, String Charset="" , String Encoding="base64", byte[] Attach=null,string AttachName = "")
        {
            
            Messaging.Messages.ToLog("eMail.SendByJmail");
                
            object MSG; 

            // Empty pieces, such as the one after a trailing semicolon, are skipped in the loop
            // below.
            string[] addresses = Strings.Split(MailTo, ";", -1, 0);    
            MSG = RuntimeHelpers.GetObjectValue(Interaction.CreateObject("JMail.Message", ""));
            NewLateBinding.LateSet(MSG, null, "From", new object[] {MailFrom }, null, null);
            // The sender address doubles as the display name.
            NewLateBinding.LateSet(MSG, null, "FromName", new object[] {MailFrom }, null, null);
            if (!string.IsNullOrEmpty(Charset))
                NewLateBinding.LateSet(MSG, null, "Charset", new object[] { Charset }, null, null);
            
            // The same value goes to both ContentTransferEncoding and Encoding. Charset is set
            // only when given, otherwise the component default stays.
            NewLateBinding.LateSet(MSG, null, "ContentTransferEncoding", new object[] {Encoding}, null, null);
            NewLateBinding.LateSet(MSG, null, "Encoding", new object[] { Encoding }, null, null);
            
            NewLateBinding.LateSet(MSG, null, "Subject", new object[] {Subject }, null, null);

            short limit = (short)(addresses.Length - 1);
            short i = 0;

            object[] VBd2;
            bool[] VBd12;

            for (; i <= limit; i = (short)unchecked( i+  1))
            {
                if (addresses[(int)i].ToString() != "")
                    {
                        // Each recipient is added with an empty display name. The flag array marks
                        // which arguments may be copied back, and the next line writes a changed
                        // by-reference value back into the local array.
                        VBd2 = new object[] { RuntimeHelpers.GetObjectValue(addresses[(int)i]), ("") };
                        VBd12= new Boolean[]{true,false};
                        NewLateBinding.LateCall(MSG, null, "AddRecipient", VBd2 , null, null,VBd12, true);
                        if(VBd12[0]) addresses[(int)i] = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(VBd2[0]), typeof(string));
                }
            }
            // MailDW is passed whole as one CC recipient and is not split on semicolons.
            if (!string.IsNullOrEmpty(MailDW))
            {
                VBd2 = new object[] { MailDW, ("") };
                VBd12 = new Boolean[]{true,false};
                NewLateBinding.LateCall(MSG, null, "AddRecipientCC", VBd2, null, null, VBd12, true);
                if(VBd12[0]) MailDW= (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(VBd2[0]), typeof(string));
            }

            VBd2 = new object[] { Body };
            VBd12 = new Boolean[]{true};
            NewLateBinding.LateCall(MSG, null, "appendText", VBd2, null, null, VBd12, true);
            if(VBd12[0]) Body= (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(VBd2[0]), typeof(string));

            // The bytes are written to the path AttachName after any existing file there is
            // deleted, with errors ignored. The file is attached by path and deleted again right
            // after AddAttachment, before Send. AttachName must therefore be a writable path
            // whenever Attach is non-empty.
            if (Attach!=null) 
                if (Attach.Length > 0)
                {
                    try
                    {
                        FileSystem.Kill(AttachName);
                    }
                    catch (Exception exception3)
                    {
                        // Setting and then clearing the VB error state leaves the failed deletion
                        // ignored.
                        ProjectData.SetProjectError(exception3);
                        ProjectData.ClearProjectError();
                    }

                    FileStream Outs = new FileStream(AttachName, FileMode.Create);
                    Outs.Write(Attach, 0, Attach.Length);
                    Outs.Close();

                    VBd2 = new object[] { AttachName };
                    VBd12 = new Boolean[]{true};
                    NewLateBinding.LateCall(MSG, null, "AddAttachment", VBd2, null, null, VBd12, true);
                    if(VBd12[0]) AttachName= (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(VBd2[0]), typeof(string));

                    try
                    {
                        FileSystem.Kill(AttachName);
                    }
                    catch (Exception exception3)
                    {
                        ProjectData.SetProjectError(exception3);
                       ProjectData.ClearProjectError();
                    }
            
                }
            
            // An empty user name throws before anything is sent; an empty password is accepted.
            if (Autent) 
            {    
                if (string.IsNullOrEmpty(User))
                        throw new Exception("User not set");
                NewLateBinding.LateSet(MSG, null, "MailServerUserName", new object[] { User }, null, null);
                NewLateBinding.LateSet(MSG, null, "MailServerPassWord", new object[] { Password }, null, null);
              }
            
            try{
                // The header summary is read back from the COM object, and any failure to read or
                // log it does not stop the send.
                Messaging.Messages.ToLog("\r\n"
                    + "FROM:" + Conversions.ToString(NewLateBinding.LateGet(MSG, null, "From", new object[0], null, null, null)) + "\r\n"
                    + "TO:" + Conversions.ToString(NewLateBinding.LateGet(MSG, null, "RecipientsString", new object[0], null, null, null)) + "\r\n"
                    + "SERVER:" + Serwer + "\r\n"
                    + "SUBJECT:" + Conversions.ToString(NewLateBinding.LateGet(MSG, null, "Subject", new object[0], null, null, null)) + "\r\n");
            }
            catch(Exception ex)
            {
            }
                
            // The server is checked only after the message is built and logged, so a missing
            // server still leaves a log entry.
            if (string.IsNullOrEmpty(Serwer))
                throw new Exception("Server not set");

            VBd2 = new object[] { Serwer };
            VBd12 = new Boolean[] { true };
            // Errors from Send propagate to the caller, and Close is then skipped.
            NewLateBinding.LateCall(MSG, null, "Send", VBd2, null, null, VBd12, true);
            
            if (VBd12[0]) Serwer = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(VBd2[0]), typeof(string));
                
            NewLateBinding.LateCall(MSG, null, "Close", new object[0], null, null, null, true);
                
            MSG = null;
                

        }


        /// <summary>
        /// Encodes the text in the named charset, then decodes those bytes as ASCII, so every byte
        /// above 127 becomes '?'. For example, "abc" stays "abc" in any ASCII-compatible charset,
        /// while a letter encoded as one byte above 127 comes back as "?". The ref parameters are
        /// never reassigned, and an unknown charset name makes GetEncoding throw.
        /// </summary>
        public static string EncodeString(ref string SourceData, ref string CharSet)
        {
            byte[] bSourceData = System.Text.Encoding.Unicode.GetBytes(SourceData);
            System.Text.Encoding oEncoding = System.Text.Encoding.GetEncoding(CharSet);
            return System.Text.Encoding.ASCII.GetString(System.Text.Encoding.Convert(System.Text.Encoding.Unicode, oEncoding, bSourceData));
        } // EncodeString()


        public static void SendByJmailNET(String Serwer, String User, String Password, String MailTo, String Subject, String Body, String MailFrom
            ,bool Autent = false )
        {
        }


    }



}
