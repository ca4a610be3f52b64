// Stand-in for Aspose.Email, a paid library that cannot be used here.
// No OST/PST reader exists, so a personal store is kept as one XML file of its own:
// <store name=".."> holds nested <folder name=".." class=".."> elements with <message> elements.

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Aspose.Email
{
    public class License
    {
        public void SetLicense(Stream stream)
        {
            throw new InvalidOperationException("No Aspose.Email licence is accepted by this stand-in.");
        }
    }
}

namespace Aspose.Email.Mapi
{
    internal class MapiNamespaceMarker
    {
    }
}

namespace Aspose.Email.Outlook.Pst
{
    public enum FileFormatVersion
    {
        Unicode
    }

    public enum StandardIpmFolder
    {
        Appointment,
        Contacts,
        Drafts,
        Inbox,
        Journal,
        Notes,
        Tasks
    }

    public class PersonalStorage : IDisposable
    {
        private readonly XDocument document;
        private readonly string path;
        private readonly bool writable;

        private PersonalStorage(XDocument document, string path, bool writable)
        {
            this.document = document;
            this.path = path;
            this.writable = writable;
        }

        public FolderInfo RootFolder
        {
            get { return new FolderInfo(document.Root); }
        }

        public FolderInfo Store
        {
            get { return RootFolder; }
        }

        public static PersonalStorage FromFile(string path)
        {
            return FromFile(path, false);
        }

        // Throws XmlException for a file that is not XML, InvalidDataException for other XML.
        public static PersonalStorage FromFile(string path, bool writable)
        {
            XDocument document = XDocument.Load(path);
            if (document.Root.Name != "store")
            {
                throw new InvalidDataException(path + " is not a personal store.");
            }
            return new PersonalStorage(document, path, writable);
        }

        /// <summary>
        /// The version argument is ignored here and the store is always this XML file; Aspose.Email
        /// uses it to choose the PST file format.
        /// </summary>
        public static PersonalStorage Create(string path, FileFormatVersion version)
        {
            XDocument document = new XDocument(new XElement("store", new XAttribute("name", Path.GetFileNameWithoutExtension(path))));
            document.Save(path);
            return new PersonalStorage(document, path, true);
        }

        public FolderInfo CreatePredefinedFolder(string name, StandardIpmFolder folder)
        {
            FolderInfo existing = RootFolder.EnumerateFolders().FirstOrDefault(f => f.DisplayName == name);
            if (existing != null)
            {
                return existing;
            }
            string[] classes = { "IPF.Appointment", "IPF.Contact", "IPF.Note", "IPF.Note", "IPF.Journal", "IPF.StickyNote", "IPF.Task" };
            return RootFolder.AddSubFolder(name, classes[(int)folder]);
        }

        public FolderInfo GetFolderById(string entryId)
        {
            XElement element = document.Root;
            if (entryId != "")
            {
                foreach (string index in entryId.Split('/'))
                {
                    element = element?.Elements("folder").ElementAtOrDefault(int.Parse(index));
                }
            }
            return element == null ? null : new FolderInfo(element);
        }

        public MapiMessage ExtractMessage(MessageInfo messageInfo)
        {
            return new MapiMessage(messageInfo.Element);
        }

        public void Dispose()
        {
            if (writable)
            {
                document.Save(path);
            }
        }
    }

    public class FolderInfo
    {
        private readonly XElement element;

        internal FolderInfo(XElement element)
        {
            this.element = element;
        }

        public string DisplayName
        {
            get { return (string)element.Attribute("name"); }
        }

        public string ContainerClass
        {
            get { return (string)element.Attribute("class") ?? ""; }
        }

        public int ContentCount
        {
            get { return element.Elements("message").Count(); }
        }

        // The index of each folder among its parent's folders, from the root down: "0/2"; "" is the root.
        public string EntryId
        {
            get { return string.Join("/", element.AncestorsAndSelf("folder").Reverse().Select(e => e.ElementsBeforeSelf("folder").Count())); }
        }

        public void ChangeDisplayName(string name)
        {
            element.SetAttributeValue("name", name);
        }

        public FolderInfoCollection GetSubFolders()
        {
            return new FolderInfoCollection(EnumerateFolders().ToList());
        }

        public IEnumerable<FolderInfo> EnumerateFolders()
        {
            return element.Elements("folder").Select(e => new FolderInfo(e));
        }

        public MessageInfoCollection GetContents()
        {
            return new MessageInfoCollection(element.Elements("message").Select(e => new MessageInfo(e)).ToList());
        }

        public string RetrieveFullPath()
        {
            return string.Join(Path.DirectorySeparatorChar.ToString(), element.AncestorsAndSelf("folder").Reverse().Select(e => (string)e.Attribute("name")));
        }

        public FolderInfo AddSubFolder(string name)
        {
            return AddSubFolder(name, "");
        }

        public FolderInfo AddSubFolder(string name, string containerClass)
        {
            XElement folder = new XElement("folder", new XAttribute("name", name), new XAttribute("class", containerClass));
            element.Add(folder);
            return new FolderInfo(folder);
        }

        public void AddMessage(MapiMessage message)
        {
            element.Add(new XElement(message.Element));
        }
    }

    public class FolderInfoCollection : ReadOnlyCollection<FolderInfo>
    {
        internal FolderInfoCollection(IList<FolderInfo> folders) : base(folders)
        {
        }
    }

    public class MessageInfo
    {
        internal readonly XElement Element;

        internal MessageInfo(XElement element)
        {
            Element = element;
        }
    }

    public class MessageInfoCollection : ReadOnlyCollection<MessageInfo>
    {
        internal MessageInfoCollection(IList<MessageInfo> messages) : base(messages)
        {
        }
    }
}
