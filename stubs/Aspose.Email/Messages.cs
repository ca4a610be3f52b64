// Stand-in for Aspose.Email, a paid library that cannot be used here.
// A message is a <message> element of the XML file that stands in for a personal store;
// saving as EML is handed on to MimeKit.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using MimeKit;

namespace Aspose.Email.Mail
{
    public class SaveOptions
    {
        private SaveOptions()
        {
        }

        /// <summary>
        /// Only DefaultEml exists in this stub; Aspose.Email's SaveOptions also has other defaults,
        /// such as DefaultMsg, DefaultMsgUnicode and DefaultMhtml.
        /// </summary>
        public static SaveOptions DefaultEml { get; } = new SaveOptions();
    }
}

namespace Aspose.Email.Outlook
{
    public enum BodyContentType
    {
        PlainText,
        Html,
        Rtf
    }

    public enum MapiRecipientType
    {
        MAPI_TO,
        MAPI_CC,
        MAPI_BCC
    }

    public class MapiRecipient
    {
        internal MapiRecipient(XElement element)
        {
            RecipientType = (MapiRecipientType)Enum.Parse(typeof(MapiRecipientType), (string)element.Attribute("type") ?? "MAPI_TO");
            DisplayName = (string)element.Attribute("name");
            EmailAddress = (string)element.Attribute("email");
        }

        public MapiRecipientType RecipientType { get; }

        public string DisplayName { get; }

        public string EmailAddress { get; }
    }

    public class MapiAttachment
    {
        internal MapiAttachment(XElement element)
        {
            FileName = (string)element.Attribute("name");
            BinaryData = Convert.FromBase64String(element.Value);
        }

        public string FileName { get; }

        public byte[] BinaryData { get; }
    }

    public class MapiMessage
    {
        internal readonly XElement Element;

        /// <summary>
        /// In this stub a message is built only from an XML element; in Aspose.Email it is loaded
        /// from an MSG file or stream, for example with MapiMessage.Load.
        /// </summary>
        internal MapiMessage(XElement element)
        {
            Element = element;
        }

        public string MessageClass
        {
            get { return (string)Element.Attribute("class"); }
        }

        public string Subject
        {
            get { return (string)Element.Attribute("subject"); }
        }

        public string SenderName
        {
            get { return (string)Element.Attribute("senderName"); }
        }

        public string SenderEmailAddress
        {
            get { return (string)Element.Attribute("senderEmail"); }
        }

        public DateTime DeliveryTime
        {
            get { return (DateTime?)Element.Attribute("deliveryTime") ?? default(DateTime); }
        }

        public BodyContentType BodyType
        {
            get { return (BodyContentType)Enum.Parse(typeof(BodyContentType), (string)Element.Attribute("bodyType") ?? "PlainText"); }
        }

        public string Body
        {
            get { return (string)Element.Element("body"); }
        }

        public string BodyHtml
        {
            get { return (string)Element.Element("bodyHtml"); }
        }

        public string BodyRtf
        {
            get { return (string)Element.Element("bodyRtf"); }
        }

        public string Headers
        {
            get { return (string)Element.Element("headers") ?? ""; }
        }

        public IReadOnlyList<MapiRecipient> Recipients
        {
            get { return Element.Elements("recipient").Select(e => new MapiRecipient(e)).ToList(); }
        }

        public IReadOnlyList<MapiAttachment> Attachments
        {
            get { return Element.Elements("attachment").Select(e => new MapiAttachment(e)).ToList(); }
        }

        // A contact, appointment or task by message class, filled from the <property name="dotted.path"> elements.
        public MapiMessageItemBase ToMapiMessageItem()
        {
            string messageClass = (MessageClass ?? "").ToLowerInvariant();
            MapiMessageItemBase item;
            if (messageClass.StartsWith("ipm.contact"))
            {
                item = new MapiContact();
            }
            else if (messageClass.StartsWith("ipm.appointment"))
            {
                item = new MapiCalendar();
            }
            else if (messageClass.StartsWith("ipm.task"))
            {
                item = new MapiTask();
            }
            else
            {
                return null;
            }
            item.Subject = Subject;
            item.Body = Body;
            foreach (XElement property in Element.Elements("property"))
            {
                object target = item;
                string[] names = ((string)property.Attribute("name")).Split('.');
                for (int i = 0; i < names.Length - 1; i++)
                {
                    target = target.GetType().GetProperty(names[i]).GetValue(target);
                }
                PropertyInfo info = target.GetType().GetProperty(names[names.Length - 1]);
                info.SetValue(target, Convert.ChangeType(property.Value, info.PropertyType, CultureInfo.InvariantCulture));
            }
            return item;
        }

        /// <summary>
        /// The options argument is ignored, and EML is always written through MimeKit with CRLF
        /// line ends. In Aspose.Email, the options pick the output format, so DefaultMsgUnicode
        /// would write an MSG file.
        /// </summary>
        public void Save(string path, Mail.SaveOptions options)
        {
            MimeMessage message = new MimeMessage();
            message.From.Add(new MailboxAddress(SenderName ?? "", SenderEmailAddress ?? ""));
            foreach (MapiRecipient recipient in Recipients)
            {
                MailboxAddress address = new MailboxAddress(recipient.DisplayName ?? "", recipient.EmailAddress ?? "");
                if (recipient.RecipientType == MapiRecipientType.MAPI_TO)
                {
                    message.To.Add(address);
                }
                else if (recipient.RecipientType == MapiRecipientType.MAPI_CC)
                {
                    message.Cc.Add(address);
                }
                else
                {
                    message.Bcc.Add(address);
                }
            }
            message.Subject = Subject ?? "";
            if (DeliveryTime != default(DateTime))
            {
                message.Date = DeliveryTime;
            }
            BodyBuilder builder = new BodyBuilder();
            if (BodyType == BodyContentType.Html)
            {
                builder.HtmlBody = BodyHtml;
            }
            else if (BodyType == BodyContentType.PlainText)
            {
                builder.TextBody = Body;
            }
            else
            {
                builder.HtmlBody = RtfPipe.Rtf.ToHtml(BodyRtf);
            }
            foreach (MapiAttachment attachment in Attachments)
            {
                builder.Attachments.Add(attachment.FileName, attachment.BinaryData);
            }
            message.Body = builder.ToMessageBody();
            FormatOptions format = FormatOptions.Default.Clone();
            format.NewLineFormat = NewLineFormat.Dos;
            message.WriteTo(format, path);
        }
    }
}
