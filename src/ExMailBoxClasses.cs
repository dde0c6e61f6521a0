using System.Collections.Generic;
using System.Windows.Forms;

namespace qualeMex
{
    /// <summary>A mailbox of an opened Exchange database and its node in the main window's tree.</summary>
    public class ExMailBoxDetailsClass
    {
        public string MailBoxID { get; set; }

        public string MailBoxName { get; set; }

        public string MailBoxShortName { get; set; }

        public TreeNode MailBoxTreeNode { get; set; }
    }

    /// <summary>A folder of a mailbox: its ids, name, container class, tree node and, once read,
    /// its message headers.</summary>
    public class ExMailBoxFolderTreeClass
    {
        public string ID { get; set; }

        public string MailBoxID { get; set; }

        public string PARENT_ID { get; set; }

        public string FOLDER_NAME { get; set; }

        public string CLSTYPE { get; set; }

        public string PATH { get; set; }

        public TreeNode FolderTreeNode { get; set; }

        public List<ExMailHeaderClass> MessageHeaderList { get; set; }
    }
}

namespace qualeMex
{
    /// <summary>A message's body and attachments, read from the database when it is first saved.</summary>
    public class ExMessageBodyClass
    {
        public string MessageBody { get; set; }

        public List<KeyValuePair<string, byte[]>> Attachments { get; set; }
    }

    /// <summary>The header of one message of a mailbox folder; the body and the contact,
    /// appointment and task properties (keyed by property tag) are filled later.</summary>
    public class ExMailHeaderClass
    {
        public int szNo { get; set; }

        public string szSEEKKEY { get; set; }

        public string szATTSTAT { get; set; }

        public string szTYPE { get; set; }

        public string szSubject { get; set; }

        public string szDate { get; set; }

        public string szFrom { get; set; }

        public string szTo { get; set; }

        public string szCC { get; set; }

        public string AttachmentTableName { get; set; }

        public ExMessageBodyClass MessageBody { get; set; }

        public System.Collections.Hashtable ContactItems { get; set; }

        public System.Collections.Hashtable CalendarItems { get; set; }

        public System.Collections.Hashtable TasksItems { get; set; }
    }
}

namespace qualeMex
{
    /// <summary>A table of an opened Exchange database, as the SaveMailbox dialog may be handed them.</summary>
    public class ExMailBoxTableList
    {
    }
}
