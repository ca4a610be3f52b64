// Stand-in for LumiSoft.Net's Mime classes, which are not available here: the same tree of
// entities, written out as an RFC 822 message by handing it on to MimeKit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace LumiSoft.Net.Mime
{
    public enum MediaType_enum
    {
        Text_plain,
        Text_html,
        Application_octet_stream,
        Multipart_mixed
    }

    public enum ContentDisposition_enum
    {
        Inline,
        Attachment
    }

    public enum ContentTransferEncoding_enum
    {
        QuotedPrintable,
        Base64
    }

    public class MailboxAddress
    {
        public MailboxAddress(string address)
            : this(null, address)
        {
        }

        public MailboxAddress(string name, string address)
        {
            Name = name;
            Address = address;
        }

        public string Name { get; private set; }

        public string Address { get; private set; }
    }

    public class AddressList : List<MailboxAddress>
    {
    }

    public class MimeEntityCollection : List<MimeEntity>
    {
        public MimeEntity Add()
        {
            MimeEntity entity = new MimeEntity();
            base.Add(entity);
            return entity;
        }
    }

    public class MimeEntity
    {
        private byte[] data = new byte[0];

        public MimeEntity()
        {
            ChildEntities = new MimeEntityCollection();
        }

        public AddressList To { get; set; }

        public AddressList From { get; set; }

        public AddressList Cc { get; set; }

        public AddressList Bcc { get; set; }

        public DateTime Date { get; set; }

        public string Subject { get; set; }

        // Text_plain when unset, the default of RFC 2045.
        public MediaType_enum ContentType { get; set; }

        public ContentDisposition_enum ContentDisposition { get; set; }

        public ContentTransferEncoding_enum ContentTransferEncoding { get; set; }

        public string ContentDisposition_FileName { get; set; }

        public MimeEntityCollection ChildEntities { get; private set; }

        public string DataText
        {
            get { return Encoding.UTF8.GetString(data); }
            set { data = Encoding.UTF8.GetBytes(value ?? ""); }
        }

        public void DataFromFile(string path)
        {
            data = File.ReadAllBytes(path);
        }

        internal MimeKit.MimeEntity ToMimeKit()
        {
            if (ContentType == MediaType_enum.Multipart_mixed)
            {
                MimeKit.Multipart multipart = new MimeKit.Multipart("mixed");
                foreach (MimeEntity child in ChildEntities)
                {
                    multipart.Add(child.ToMimeKit());
                }
                return multipart;
            }
            MimeKit.MimePart part;
            if (ContentType == MediaType_enum.Application_octet_stream)
            {
                part = new MimeKit.MimePart("application", "octet-stream");
            }
            else
            {
                part = new MimeKit.MimePart("text", ContentType == MediaType_enum.Text_html ? "html" : "plain");
                part.ContentType.Charset = "utf-8";
            }
            part.Content = new MimeKit.MimeContent(new MemoryStream(data));
            part.ContentTransferEncoding = ContentTransferEncoding == ContentTransferEncoding_enum.Base64
                ? MimeKit.ContentEncoding.Base64
                : MimeKit.ContentEncoding.QuotedPrintable;
            part.ContentDisposition = new MimeKit.ContentDisposition(
                ContentDisposition == ContentDisposition_enum.Attachment
                    ? MimeKit.ContentDisposition.Attachment
                    : MimeKit.ContentDisposition.Inline);
            if (ContentDisposition_FileName != null)
            {
                part.FileName = ContentDisposition_FileName;
            }
            return part;
        }
    }

    public class Mime
    {
        public Mime()
        {
            MainEntity = new MimeEntity();
        }

        public MimeEntity MainEntity { get; private set; }

        public void ToFile(string path)
        {
            MimeKit.MimeMessage message = new MimeKit.MimeMessage();
            AddAddressHeader(message, "From", MainEntity.From);
            AddAddressHeader(message, "To", MainEntity.To);
            AddAddressHeader(message, "Cc", MainEntity.Cc);
            AddAddressHeader(message, "Bcc", MainEntity.Bcc);
            if (MainEntity.Date != DateTime.MinValue)
            {
                message.Date = MainEntity.Date;
            }
            if (MainEntity.Subject != null)
            {
                message.Subject = MainEntity.Subject;
            }
            message.Body = MainEntity.ToMimeKit();
            message.WriteTo(path);
        }

        // Written as text, as LumiSoft writes what it is given: MimeKit parses and encodes what
        // is a valid address list and keeps the rest as it stands, where a MimeKit.MailboxAddress
        // would throw (a name without an address, "a@b.com;" and the like).
        private static void AddAddressHeader(MimeKit.MimeMessage message, string field, AddressList addresses)
        {
            if (addresses == null || addresses.Count == 0)
            {
                return;
            }
            List<string> texts = new List<string>();
            foreach (MailboxAddress address in addresses)
            {
                if (string.IsNullOrWhiteSpace(address.Name))
                {
                    texts.Add(address.Address.Trim());
                }
                else
                {
                    texts.Add("\"" + address.Name.Trim().Replace("\"", "\\\"") + "\" <" + address.Address.Trim() + ">");
                }
            }
            message.Headers.Replace(field, string.Join(", ", texts));
        }
    }
}
