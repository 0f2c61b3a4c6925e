// Stand-in for the JMail COM component's "JMail.Message" object, which cannot be had here (there
// is no COM under Mono). It holds the members that eMail.SendByJmail calls and hands the message
// to System.Net.Mail, so that it reaches a real SMTP server.
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Runtime.InteropServices;
using System.Text;

namespace JMail
{
    [ComVisible(true)]
    [ProgId("JMail.Message")]
    public class Message
    {
        public string From { get; set; }
        public string FromName { get; set; }
        public string Charset { get; set; } = "utf-8";
        public string ContentTransferEncoding { get; set; }
        public string Encoding { get; set; }
        public string Subject { get; set; }
        public string MailServerUserName { get; set; }
        public string MailServerPassWord { get; set; }

        private readonly List<string> mTo = new List<string>();
        private readonly List<string> mCC = new List<string>();
        private readonly List<Attachment> mAttachments = new List<Attachment>();
        private readonly StringBuilder mBody = new StringBuilder();

        public string RecipientsString
        {
            get { return string.Join(", ", mTo); }
        }

        public void AddRecipient(string emailAddress, string recipientName)
        {
            mTo.Add(emailAddress);
        }

        public void AddRecipientCC(string emailAddress, string recipientName)
        {
            mCC.Add(emailAddress);
        }

        public void appendText(string text)
        {
            mBody.Append(text);
        }

        /// <summary>The file is read at once: the caller deletes it before Send.</summary>
        public string AddAttachment(string fileName)
        {
            mAttachments.Add(new Attachment(new MemoryStream(File.ReadAllBytes(fileName)), Path.GetFileName(fileName)));
            return fileName;
        }

        /// <summary>The server is "host" or "host:port".</summary>
        public bool Send(string mailServer)
        {
            string[] vServer = mailServer.Split(':');
            using (MailMessage vMessage = new MailMessage())
            using (SmtpClient vClient = new SmtpClient(vServer[0], vServer.Length > 1 ? int.Parse(vServer[1]) : 25))
            {
                vMessage.From = new MailAddress(From, FromName);
                mTo.ForEach(a => vMessage.To.Add(a));
                mCC.ForEach(a => vMessage.CC.Add(a));
                vMessage.Subject = Subject;
                vMessage.Body = mBody.ToString();
                vMessage.BodyEncoding = System.Text.Encoding.GetEncoding(Charset);
                mAttachments.ForEach(a => vMessage.Attachments.Add(a));
                if (!string.IsNullOrEmpty(MailServerUserName))
                    vClient.Credentials = new NetworkCredential(MailServerUserName, MailServerPassWord);
                vClient.Send(vMessage);
            }
            return true;
        }

        public void Close()
        {
            mAttachments.Clear();
        }
    }
}
