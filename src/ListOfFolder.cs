using System.Collections.Generic;

namespace qualeMex
{
    /// <summary>A folder of a Notes database: its path as the tree shows it and the name of its
    /// view.</summary>
    public class FolderList
    {
        public string folderpath { get; set; }

        public string foldername { get; set; }
    }

    /// <summary>One of the lists of Notes folders (default, system, user) that the export walks.</summary>
    public class ListOfFolder
    {
        private readonly List<FolderList> folders = new List<FolderList>();

        public int Count
        {
            get { return this.folders.Count; }
        }

        public void Add(FolderList folder)
        {
            this.folders.Add(folder);
        }

        public FolderList Retrieve(int index)
        {
            return this.folders[index];
        }
    }

    /// <summary>An attachment taken out of a Notes document: its name and the temporary file.</summary>
    public class AttachmentList
    {
        public string fileName { get; set; }

        public string filepath { get; set; }
    }
}
