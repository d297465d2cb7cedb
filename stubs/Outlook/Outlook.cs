// Stand-in for Outlook's interop assembly, with only what the sync folder picker uses: one default
// store ("Personal Folders") holding one folder per default-folder kind, each with the message
// class of its items.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlDefaultFolders
    {
        olFolderInbox = 6,
        olFolderCalendar = 9,
        olFolderContacts = 10,
        olFolderJournal = 11,
        olFolderNotes = 12,
        olFolderTasks = 13,
    }

    public class MAPIFolder
    {
        internal readonly OlDefaultFolders Kind;

        internal MAPIFolder(string name, string messageClass, string parentPath, OlDefaultFolders kind)
        {
            Name = name;
            DefaultMessageClass = messageClass;
            FolderPath = parentPath + "\\" + name;
            Kind = kind;
            Folders = new Folders();
        }

        public string Name { get; private set; }
        public string DefaultMessageClass { get; private set; }
        public string FolderPath { get; private set; }
        public string FullFolderPath { get { return FolderPath; } }
        public Folders Folders { get; private set; }
    }

    public class Folder : MAPIFolder
    {
        internal Folder(string name, string messageClass, string parentPath, OlDefaultFolders kind)
            : base(name, messageClass, parentPath, kind)
        {
        }
    }

    public class Folders : IEnumerable
    {
        internal readonly List<Folder> items = new List<Folder>();

        public int Count { get { return items.Count; } }

        public MAPIFolder GetFirst()
        {
            return items.Count > 0 ? items[0] : null;
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class NameSpace
    {
        private readonly Folder store = new Folder("Personal Folders", "IPM.Note", "", 0);

        internal NameSpace()
        {
            Folders = new Folders();
            Folders.items.Add(store);
            store.Folders.items.Add(new Folder("Inbox", "IPM.Note", store.FolderPath, OlDefaultFolders.olFolderInbox));
            store.Folders.items.Add(new Folder("Calendar", "IPM.Appointment", store.FolderPath, OlDefaultFolders.olFolderCalendar));
            store.Folders.items.Add(new Folder("Contacts", "IPM.Contact", store.FolderPath, OlDefaultFolders.olFolderContacts));
            store.Folders.items.Add(new Folder("Journal", "IPM.Activity", store.FolderPath, OlDefaultFolders.olFolderJournal));
            store.Folders.items.Add(new Folder("Notes", "IPM.StickyNote", store.FolderPath, OlDefaultFolders.olFolderNotes));
            store.Folders.items.Add(new Folder("Tasks", "IPM.Task", store.FolderPath, OlDefaultFolders.olFolderTasks));
        }

        public Folders Folders { get; private set; }

        public MAPIFolder GetDefaultFolder(OlDefaultFolders kind)
        {
            foreach (Folder folder in store.Folders.items)
                if (folder.Kind == kind)
                    return folder;
            return null;
        }
    }

    public class Application
    {
        /// <summary>
        /// This stub ignores the type argument and builds a new NameSpace with its own folders on
        /// every call, whereas Outlook accepts only "MAPI" here.
        /// </summary>
        public NameSpace GetNamespace(string type)
        {
            return new NameSpace();
        }
    }
}
