// Stand-in for the MIME library that the forms use (Mime, MimeEntity, AddressList,
// MailboxAddress and the *_enum types; not served here). It keeps only the members the forms
// call and hands parsing and writing on to MimeKit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace qualeMex
{
    /// <summary>
    /// Maps a small MIME object model onto MimeKit. Mime.Parse loads a message with MimeKit, and
    /// FromMimeKit copies its body tree into MimeEntity objects, putting the addresses, subject and
    /// date on the main entity. ToFile runs the reverse: it rebuilds a MimeKit message from the
    /// main entity and its children, then writes it. Each entity keeps its media type, charset,
    /// disposition and transfer encoding as strings behind the enum properties. Bodies and
    /// attachments are found by walking the main entity and its descendants in depth-first order.
    /// </summary>
    public enum MediaType_enum
    {
        Text_plain,
        Text_html,
        Multipart_mixed,
        Application_octet_stream
    }

    public enum ContentDisposition_enum
    {
        Attachment,
        Inline
    }

    public enum ContentTransferEncoding_enum
    {
        QuotedPrintable,
        Base64
    }

    public class MailboxAddress
    {
        public MailboxAddress(string emailAddress) : this("", emailAddress)
        {
        }

        public MailboxAddress(string displayName, string emailAddress)
        {
            this.DisplayName = displayName ?? "";
            this.EmailAddress = emailAddress;
        }

        public string EmailAddress { get; private set; }

        public string DisplayName { get; private set; }

        /// <summary>The mailbox as a header writes it: "name &lt;address&gt;", or the bare address.</summary>
        public string MailboxString
        {
            get { return this.DisplayName == "" ? this.EmailAddress : "\"" + this.DisplayName + "\" <" + this.EmailAddress + ">"; }
        }
    }

    public class AddressList : List<MailboxAddress>
    {
        internal static AddressList FromMimeKit(MimeKit.InternetAddressList list)
        {
            if (list.Count == 0)
            {
                return null;
            }
            AddressList result = new AddressList();
            foreach (MimeKit.MailboxAddress mailbox in list.Mailboxes)
            {
                result.Add(new MailboxAddress(mailbox.Name, mailbox.Address));
            }
            return result;
        }

        internal void AddTo(MimeKit.InternetAddressList list)
        {
            foreach (MailboxAddress address in this)
            {
                list.Add(new MimeKit.MailboxAddress(address.DisplayName, address.EmailAddress));
            }
        }
    }

    public class MimeEntityCollection : List<MimeEntity>
    {
        public MimeEntity Add()
        {
            MimeEntity entity = new MimeEntity();
            this.Add(entity);
            return entity;
        }
    }

    /// <summary>One part of a message: the message's own headers on the main entity, and the
    /// content type, disposition and data of a part.</summary>
    public class MimeEntity
    {
        private static readonly string[] MediaTypes = { "text/plain", "text/html", "multipart/mixed", "application/octet-stream" };

        internal string mediaType = "text/plain";

        internal string charset;

        internal string disposition;

        internal string transferEncoding;

        public MimeEntity()
        {
            this.ChildEntities = new MimeEntityCollection();
        }

        public AddressList From { get; set; }

        public AddressList To { get; set; }

        public AddressList Cc { get; set; }

        public AddressList Bcc { get; set; }

        public string Subject { get; set; }

        public DateTime Date { get; set; }

        public MediaType_enum ContentType
        {
            get { return (MediaType_enum)Math.Max(0, Array.IndexOf(MediaTypes, this.mediaType)); }
            set { this.mediaType = MediaTypes[(int)value]; }
        }

        public ContentDisposition_enum ContentDisposition
        {
            get { return this.disposition == "attachment" ? ContentDisposition_enum.Attachment : ContentDisposition_enum.Inline; }
            set { this.disposition = value == ContentDisposition_enum.Attachment ? "attachment" : "inline"; }
        }

        public ContentTransferEncoding_enum ContentTransferEncoding
        {
            get { return this.transferEncoding == "base64" ? ContentTransferEncoding_enum.Base64 : ContentTransferEncoding_enum.QuotedPrintable; }
            set { this.transferEncoding = value == ContentTransferEncoding_enum.Base64 ? "base64" : "quoted-printable"; }
        }

        public string ContentDisposition_FileName { get; set; }

        /// <summary>The name parameter of the content type.</summary>
        public string ContentType_Name { get; set; }

        public MimeEntityCollection ChildEntities { get; private set; }

        /// <summary>The decoded content; null for a multipart entity.</summary>
        public byte[] Data { get; set; }

        /// <summary>The content as it stands in the message, in its transfer encoding.</summary>
        public byte[] DataEncoded { get; internal set; }

        public string DataText
        {
            get { return this.Data == null ? null : this.TextEncoding().GetString(this.Data); }
            set
            {
                this.charset = "utf-8";
                this.Data = Encoding.UTF8.GetBytes(value ?? "");
            }
        }

        public void DataFromFile(string fileName)
        {
            this.Data = File.ReadAllBytes(fileName);
        }

        internal bool IsMultipart
        {
            get { return this.mediaType.StartsWith("multipart/", StringComparison.OrdinalIgnoreCase); }
        }

        internal bool IsAttachment
        {
            get { return !this.IsMultipart && (this.disposition == "attachment" || this.ContentDisposition_FileName != null); }
        }

        private Encoding TextEncoding()
        {
            try
            {
                return string.IsNullOrEmpty(this.charset) ? Encoding.UTF8 : Encoding.GetEncoding(this.charset);
            }
            catch (ArgumentException)
            {
                return Encoding.UTF8;
            }
        }

        internal static MimeEntity FromMimeKit(MimeKit.MimeEntity source)
        {
            MimeEntity entity = new MimeEntity();
            entity.mediaType = source.ContentType.MimeType.ToLowerInvariant();
            entity.charset = source.ContentType.Charset;
            entity.ContentType_Name = source.ContentType.Name;
            if (source.ContentDisposition != null)
            {
                entity.disposition = source.ContentDisposition.Disposition.ToLowerInvariant();
                entity.ContentDisposition_FileName = source.ContentDisposition.FileName;
            }
            MimeKit.Multipart multipart = source as MimeKit.Multipart;
            MimeKit.MimePart part = source as MimeKit.MimePart;
            MimeKit.MessagePart messagePart = source as MimeKit.MessagePart;
            if (multipart != null)
            {
                foreach (MimeKit.MimeEntity child in multipart)
                {
                    entity.ChildEntities.Add(FromMimeKit(child));
                }
            }
            else if (part != null && part.Content != null)
            {
                entity.transferEncoding = part.ContentTransferEncoding == MimeKit.ContentEncoding.Base64 ? "base64" : "quoted-printable";
                using (MemoryStream decoded = new MemoryStream())
                {
                    part.Content.DecodeTo(decoded);
                    entity.Data = decoded.ToArray();
                }
                using (MemoryStream encoded = new MemoryStream())
                {
                    part.Content.Stream.Position = 0;
                    part.Content.Stream.CopyTo(encoded);
                    entity.DataEncoded = encoded.ToArray();
                }
            }
            else if (messagePart != null && messagePart.Message != null)
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    messagePart.Message.WriteTo(stream);
                    entity.Data = stream.ToArray();
                }
            }
            return entity;
        }

        internal MimeKit.MimeEntity ToMimeKit()
        {
            MimeKit.ContentType contentType = MimeKit.ContentType.Parse(this.mediaType);
            if (this.IsMultipart)
            {
                MimeKit.Multipart multipart = new MimeKit.Multipart(contentType.MediaSubtype);
                foreach (MimeEntity child in this.ChildEntities)
                {
                    multipart.Add(child.ToMimeKit());
                }
                return multipart;
            }
            MimeKit.MimePart part = new MimeKit.MimePart(contentType);
            if (this.charset != null)
            {
                part.ContentType.Charset = this.charset;
            }
            part.Content = new MimeKit.MimeContent(new MemoryStream(this.Data ?? new byte[0]));
            part.ContentTransferEncoding = this.transferEncoding == "base64" ? MimeKit.ContentEncoding.Base64 : MimeKit.ContentEncoding.QuotedPrintable;
            if (this.disposition != null || this.ContentDisposition_FileName != null)
            {
                part.ContentDisposition = new MimeKit.ContentDisposition(this.disposition ?? "attachment");
                part.ContentDisposition.FileName = this.ContentDisposition_FileName;
            }
            return part;
        }

        internal IEnumerable<MimeEntity> SelfAndDescendants()
        {
            yield return this;
            foreach (MimeEntity child in this.ChildEntities)
            {
                foreach (MimeEntity entity in child.SelfAndDescendants())
                {
                    yield return entity;
                }
            }
        }
    }

    /// <summary>A whole message: its main entity and every entity below it.</summary>
    public class Mime
    {
        public Mime()
        {
            this.MainEntity = new MimeEntity();
        }

        public MimeEntity MainEntity { get; private set; }

        public MimeEntity[] MimeEntities
        {
            get { return this.MainEntity.SelfAndDescendants().ToArray(); }
        }

        public MimeEntity[] Attachments
        {
            get { return this.MainEntity.SelfAndDescendants().Where(e => e.IsAttachment).ToArray(); }
        }

        public string BodyText
        {
            get { return this.FirstBody("text/plain"); }
        }

        public string BodyHtml
        {
            get { return this.FirstBody("text/html"); }
        }

        private string FirstBody(string mediaType)
        {
            MimeEntity body = this.MainEntity.SelfAndDescendants().FirstOrDefault(e => e.mediaType == mediaType && !e.IsAttachment);
            return body == null ? null : body.DataText;
        }

        public static Mime Parse(string fileName)
        {
            return FromMimeKit(MimeKit.MimeMessage.Load(fileName));
        }

        internal static Mime FromMimeKit(MimeKit.MimeMessage message)
        {
            Mime mime = new Mime();
            MimeEntity main = message.Body == null ? new MimeEntity() : MimeEntity.FromMimeKit(message.Body);
            main.From = AddressList.FromMimeKit(message.From);
            main.To = AddressList.FromMimeKit(message.To);
            main.Cc = AddressList.FromMimeKit(message.Cc);
            main.Bcc = AddressList.FromMimeKit(message.Bcc);
            main.Subject = message.Subject;
            main.Date = message.Date == DateTimeOffset.MinValue ? DateTime.MinValue : message.Date.LocalDateTime;
            mime.MainEntity = main;
            return mime;
        }

        internal MimeKit.MimeMessage ToMimeKit()
        {
            MimeKit.MimeMessage message = new MimeKit.MimeMessage();
            MimeEntity main = this.MainEntity;
            foreach (var pair in new[] { Tuple.Create(main.From, message.From), Tuple.Create(main.To, message.To), Tuple.Create(main.Cc, message.Cc), Tuple.Create(main.Bcc, message.Bcc) })
            {
                if (pair.Item1 != null)
                {
                    pair.Item1.AddTo(pair.Item2);
                }
            }
            message.Subject = main.Subject ?? "";
            if (main.Date != DateTime.MinValue)
            {
                message.Date = new DateTimeOffset(main.Date);
            }
            message.Body = main.ToMimeKit();
            return message;
        }

        public void ToFile(string fileName)
        {
            this.ToMimeKit().WriteTo(fileName);
        }
    }
}
