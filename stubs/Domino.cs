// Stand-in for Domino, the Lotus Notes client's COM library (it neither runs here nor is
// served). It keeps only the members the program calls: a session that opens a database, and
// the database's views, entries, documents, items, attachments and MIME entities. A database is a
// plain XML file of the stand-in's own format (not the real NSF format):
//   <NotesDatabase>
//     <View Name="..." Folder="true|false">
//       <Document>
//         <Item Name="Subject"><Value>...</Value></Item>          one Value per item value
//         <Item Name="Body" Type="MIME">raw MIME text</Item>      a MIME body, read through MimeKit
//         <Attachment Name="a.txt">base64 data</Attachment>       the file a $FILE item names
//       </Document>
//     </View>
//   </NotesDatabase>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Domino
{
    public interface IViewEntryCollection
    {
        int Count { get; }

        NotesViewEntry GetNthEntry(int n);
    }

    public interface IViewEntry
    {
        NotesDocument Document { get; }
    }

    public interface IDocument
    {
        bool HasEmbedded { get; }

        object Items { get; }

        object GetItemValue(string name);

        NotesItem GetFirstItem(string name);

        NotesEmbeddedObject GetAttachment(string name);
    }

    public interface IItem2
    {
        string Name { get; }

        object Values { get; }

        string Text { get; }

        NotesMIMEEntity GetMIMEEntity();
    }

    public interface IMIMEEntity
    {
        string Headers { get; }

        string ContentType { get; }

        string ContentSubType { get; }

        string Encoding { get; }

        string ContentAsText { get; }

        NotesMIMEEntity GetFirstChildEntity();

        NotesMIMEEntity GetNextSibling();

        NotesMIMEEntity GetParentEntity();
    }

    public class NotesSession
    {
        /// <summary>Opens a database file; the server name is not used by the stand-in.</summary>
        public NotesDatabase GetDatabase(string server, string path)
        {
            return new NotesDatabase(XDocument.Load(path).Root);
        }
    }

    public class NotesDatabase
    {
        internal NotesDatabase(XElement root)
        {
            if (root == null || root.Name != "NotesDatabase")
            {
                throw new InvalidDataException("The file is not a Notes database.");
            }
            this.Views = root.Elements("View").Select(v => new NotesView(v)).ToArray();
        }

        public NotesView[] Views { get; private set; }

        /// <summary>The view of that name, or null.</summary>
        public NotesView GetView(string name)
        {
            return this.Views.FirstOrDefault(v => v.Name == name);
        }
    }

    public class NotesView
    {
        private readonly NotesViewEntryCollection entries;

        internal NotesView(XElement view)
        {
            this.Name = (string)view.Attribute("Name");
            this.IsFolder = (bool?)view.Attribute("Folder") ?? false;
            this.entries = new NotesViewEntryCollection(view.Elements("Document").Select(d => new NotesViewEntry(new NotesDocument(d))).ToList());
        }

        public string Name { get; private set; }

        public bool IsFolder { get; private set; }

        public int EntryCount
        {
            get { return this.entries.Count; }
        }

        public NotesViewEntryCollection AllEntries
        {
            get { return this.entries; }
        }
    }

    public class NotesViewEntryCollection : IViewEntryCollection
    {
        private readonly List<NotesViewEntry> entries;

        internal NotesViewEntryCollection(List<NotesViewEntry> entries)
        {
            this.entries = entries;
        }

        public int Count
        {
            get { return this.entries.Count; }
        }

        /// <summary>The entry at a 1-based position, or null past the end.</summary>
        public NotesViewEntry GetNthEntry(int n)
        {
            return n >= 1 && n <= this.entries.Count ? this.entries[n - 1] : null;
        }
    }

    public class NotesViewEntry : IViewEntry
    {
        internal NotesViewEntry(NotesDocument document)
        {
            this.Document = document;
        }

        public NotesDocument Document { get; private set; }
    }

    public class NotesDocument : IDocument
    {
        private readonly NotesItem[] items;

        private readonly Dictionary<string, byte[]> attachments = new Dictionary<string, byte[]>();

        internal NotesDocument(XElement document)
        {
            this.items = document.Elements("Item").Select(i => new NotesItem(i)).ToArray();
            foreach (XElement attachment in document.Elements("Attachment"))
            {
                this.attachments[(string)attachment.Attribute("Name")] = Convert.FromBase64String(attachment.Value.Trim());
            }
        }

        public bool HasEmbedded
        {
            get { return this.attachments.Count > 0; }
        }

        /// <summary>The document's items, as an object array of NotesItem.</summary>
        public object Items
        {
            get { return this.items.Cast<object>().ToArray(); }
        }

        /// <summary>The item's values as an object array; one empty string for a missing item.</summary>
        public object GetItemValue(string name)
        {
            NotesItem item = this.GetFirstItem(name);
            return item == null ? new object[] { "" } : item.Values;
        }

        public NotesItem GetFirstItem(string name)
        {
            return this.items.FirstOrDefault(i => string.Equals(i.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public NotesEmbeddedObject GetAttachment(string name)
        {
            byte[] data;
            return this.attachments.TryGetValue(name, out data) ? new NotesEmbeddedObject(data) : null;
        }
    }

    public class NotesItem : IItem2
    {
        private readonly string[] values;

        private readonly string mime;

        internal NotesItem(XElement item)
        {
            this.Name = (string)item.Attribute("Name");
            if ((string)item.Attribute("Type") == "MIME")
            {
                this.mime = item.Value.TrimStart();
                this.values = new[] { this.mime };
            }
            else
            {
                this.values = item.Elements("Value").Select(v => v.Value).ToArray();
            }
        }

        public string Name { get; private set; }

        public object Values
        {
            get { return this.values.Cast<object>().ToArray(); }
        }

        public string Text
        {
            get { return string.Join("; ", this.values); }
        }

        /// <summary>The root MIME entity of a MIME item, else null.</summary>
        public NotesMIMEEntity GetMIMEEntity()
        {
            if (this.mime == null)
            {
                return null;
            }
            using (MemoryStream stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(this.mime)))
            {
                return new NotesMIMEEntity(MimeKit.MimeEntity.Load(stream), null, 0);
            }
        }
    }

    public class NotesEmbeddedObject
    {
        private readonly byte[] data;

        internal NotesEmbeddedObject(byte[] data)
        {
            this.data = data;
        }

        public void ExtractFile(string path)
        {
            File.WriteAllBytes(path, this.data);
        }
    }

    public class NotesMIMEEntity : IMIMEEntity
    {
        private readonly MimeKit.MimeEntity entity;

        private readonly NotesMIMEEntity parent;

        private readonly int index;

        internal NotesMIMEEntity(MimeKit.MimeEntity entity, NotesMIMEEntity parent, int index)
        {
            this.entity = entity;
            this.parent = parent;
            this.index = index;
        }

        public string Headers
        {
            get { return this.entity.Headers.ToString(); }
        }

        public string ContentType
        {
            get { return this.entity.ContentType.MediaType.ToLowerInvariant(); }
        }

        public string ContentSubType
        {
            get { return this.entity.ContentType.MediaSubtype.ToLowerInvariant(); }
        }

        /// <summary>The content transfer encoding as the header names it, "7bit" by default.</summary>
        public string Encoding
        {
            get { return (this.entity.Headers[MimeKit.HeaderId.ContentTransferEncoding] ?? "7bit").Trim().ToLowerInvariant(); }
        }

        /// <summary>The content as it stands in the message, still in its transfer encoding.</summary>
        public string ContentAsText
        {
            get
            {
                MimeKit.MimePart part = this.entity as MimeKit.MimePart;
                if (part == null || part.Content == null)
                {
                    return "";
                }
                part.Content.Stream.Position = 0;
                using (StreamReader reader = new StreamReader(part.Content.Stream, System.Text.Encoding.UTF8, false, 4096, true))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        public NotesMIMEEntity GetFirstChildEntity()
        {
            MimeKit.Multipart multipart = this.entity as MimeKit.Multipart;
            return multipart != null && multipart.Count > 0 ? new NotesMIMEEntity(multipart[0], this, 0) : null;
        }

        public NotesMIMEEntity GetNextSibling()
        {
            MimeKit.Multipart siblings = this.parent == null ? null : this.parent.entity as MimeKit.Multipart;
            return siblings != null && this.index + 1 < siblings.Count ? new NotesMIMEEntity(siblings[this.index + 1], this.parent, this.index + 1) : null;
        }

        public NotesMIMEEntity GetParentEntity()
        {
            return this.parent;
        }
    }
}
