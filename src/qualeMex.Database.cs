using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Aspose.Email.Storage.Pst;
using Microsoft.Isam.Esent.Interop;
using N8th7T5Eqvh9nMkNN8;

namespace qualeMex
{
    /// <summary>The main window's reading of an Exchange database: the engine, the table names,
    /// the mailbox and folder tables and the tree they make.</summary>
    public partial class qualeMex : Form
    {
        // The columns of the folder table, by name.
        private static readonly string[] FolderColumns = { "ID", "MailBoxID", "PARENT_ID", "FOLDER_NAME", "CLSTYPE" };

        private PersonalStorage personalStorage;

        private string edbFilePath = "";

        private int databasePageSize;

        private int exchangeVersion;

        private string HfWE0XdHIg;

        private List<string> propTagList = new List<string>();

        private bool databaseLoaded;

        private bool LTCEBvGa4n;

        private Hashtable tableNames = new Hashtable();

        private bool isExchange2013;

        private bool isExchange2010;

        private bool mailboxTableEmpty;

        private List<string[]> tableRows = new List<string[]>();

        private string folderTableName = "";

        private string[] mailboxColumns;

        private string[] mailboxColumns2013;

        private JET_INSTANCE instance;

        private JET_SESID sessionId;

        private JET_DBID databaseId;

        internal List<ExMailBoxDetailsClass> AllMailBoxDetails = new List<ExMailBoxDetailsClass>();

        internal List<ExMailBoxFolderTreeClass> AllMailboxFolderTreeList = new List<ExMailBoxFolderTreeClass>();

        /// <summary>The page size of a database file, or 0 for a file that is not one.</summary>
        private int GetDatabasePageSize(string path)
        {
            try
            {
                int pageSize;
                Api.JetGetDatabaseFileInfo(path, out pageSize, JET_DbInfo.PageSize);
                return pageSize;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>Starts the engine, opens the database and reads its table names, keyed in lower
        /// case. The mailbox table's column sets and the folder table come with it.</summary>
        private void OpenDatabaseEngine()
        {
            this.tableNames = new Hashtable();
            this.tableRows = new List<string[]>();
            this.sessionId = default(JET_SESID);
            this.databaseId = default(JET_DBID);
            this.mailboxColumns = this.GetVersionFieldNames(2007, StringTable.Get(229088), "");
            this.mailboxColumns2013 = this.GetVersionFieldNames(2013, StringTable.Get(229088), "");
            this.folderTableName = mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227644);
            try
            {
                Api.JetCreateInstance(out this.instance, "qualeMex");
                Api.JetInit(ref this.instance);
                Api.JetBeginSession(this.instance, out this.sessionId, "", "");
                Api.JetAttachDatabase(this.sessionId, this.edbFilePath, AttachDatabaseGrbit.ReadOnly);
                Api.JetOpenDatabase(this.sessionId, this.edbFilePath, "", out this.databaseId, OpenDatabaseGrbit.ReadOnly);
                foreach (string table in Api.GetTableNames(this.sessionId, this.databaseId))
                {
                    this.tableNames[table.ToLower()] = table;
                }
            }
            catch
            {
            }
        }

        /// <summary>Builds a reader per requested column, each giving the column's value in the
        /// current row as text (text as is, a Long through BytesToInt64String, binary through
        /// BytesToHex; a column the table lacks reads as ""), and maps the table's column names to
        /// their ids. The table is opened for this and left open only when keepOpen is set.</summary>
        private void BuildColumnReaders(JET_SESID sesid, JET_DBID dbid, string tableName, string[] columns, ref List<Func<JET_SESID, JET_TABLEID, string>> readers, ref object tableData, ref Hashtable columnMap, bool keepOpen)
        {
            JET_TABLEID tableid;
            Api.JetOpenTable(sesid, dbid, tableName, null, 0, OpenTableGrbit.ReadOnly, out tableid);
            Dictionary<string, ColumnInfo> infos = new Dictionary<string, ColumnInfo>(StringComparer.OrdinalIgnoreCase);
            foreach (ColumnInfo info in Api.GetTableColumns(sesid, tableid))
            {
                infos[info.Name] = info;
                columnMap[info.Name] = info.Columnid;
            }
            foreach (string column in columns)
            {
                ColumnInfo info;
                if (!infos.TryGetValue(column, out info))
                {
                    readers.Add((s, t) => "");
                    continue;
                }
                readers.Add((s, t) =>
                {
                    byte[] bytes = Api.RetrieveColumn(s, t, info.Columnid);
                    string value = info.Coltyp == JET_coltyp.Long ? BytesToInt64String(bytes) : info.Coltyp == JET_coltyp.Binary ? BytesToHex(bytes) : BytesToUnicodeString(bytes);
                    return value ?? "";
                });
            }
            if (keepOpen)
            {
                tableData = tableid;
            }
            else
            {
                Api.JetCloseTable(sesid, tableid);
            }
        }

        /// <summary>Gathers every row of the table, as read by the readers, into tableRows.</summary>
        private void ReadTableRows(JET_SESID sesid, JET_DBID dbid, string tableName, List<Func<JET_SESID, JET_TABLEID, string>> readers)
        {
            this.tableRows = RowsOf(sesid, dbid, tableName, readers);
        }

        private static List<string[]> RowsOf(JET_SESID sesid, JET_DBID dbid, string tableName, List<Func<JET_SESID, JET_TABLEID, string>> readers)
        {
            List<string[]> rows = new List<string[]>();
            JET_TABLEID tableid;
            Api.JetOpenTable(sesid, dbid, tableName, null, 0, OpenTableGrbit.ReadOnly, out tableid);
            for (bool more = Api.TryMoveFirst(sesid, tableid); more; more = Api.TryMoveNext(sesid, tableid))
            {
                rows.Add(readers.Select(reader => reader(sesid, tableid)).ToArray());
            }
            Api.JetCloseTable(sesid, tableid);
            return rows;
        }

        /// <summary>Every row of a table, with the given columns as text; none when the table
        /// cannot be read.</summary>
        internal List<string[]> ReadRows(JET_SESID sesid, JET_DBID dbid, string tableName, string[] columns)
        {
            try
            {
                List<Func<JET_SESID, JET_TABLEID, string>> readers = new List<Func<JET_SESID, JET_TABLEID, string>>();
                object tableData = null;
                Hashtable columnMap = new Hashtable();
                this.BuildColumnReaders(sesid, dbid, tableName, columns, ref readers, ref tableData, ref columnMap, false);
                return RowsOf(sesid, dbid, tableName, readers);
            }
            catch
            {
                return new List<string[]>();
            }
        }

        /// <summary>Loads the mailboxes and their folders. The mailboxes are the rows of the mailbox
        /// table (id, name, short name first); without rows they come from the folders' mailbox ids,
        /// or are the one mailbox given. Only that mailbox's folders are kept when an id is given.</summary>
        private void LoadMailboxes(string folderTable, string mailboxId, string mailboxName)
        {
            this.AllMailBoxDetails = this.tableRows.Select(row => new ExMailBoxDetailsClass { MailBoxID = row[0], MailBoxName = row[1], MailBoxShortName = row.Length > 2 ? row[2] : "" }).ToList();
            this.AllMailboxFolderTreeList = this.ReadRows(this.sessionId, this.databaseId, folderTable, FolderColumns)
                .Where(row => mailboxId == "" || row[1] == mailboxId)
                .Select(row => new ExMailBoxFolderTreeClass { ID = row[0], MailBoxID = row[1], PARENT_ID = row[2], FOLDER_NAME = row[3], CLSTYPE = row[4] }).ToList();
            if (this.AllMailBoxDetails.Count == 0)
            {
                foreach (string id in this.AllMailboxFolderTreeList.Select(f => f.MailBoxID).Distinct())
                {
                    this.AllMailBoxDetails.Add(new ExMailBoxDetailsClass { MailBoxID = id, MailBoxName = mailboxName != "" ? mailboxName : id, MailBoxShortName = "" });
                }
            }
        }

        /// <summary>Loads a 2010 database: the mailbox table's rows and the folder table.</summary>
        private void LoadMailboxes2010(string folderTable)
        {
            this.LoadMailboxes(folderTable, "", "");
        }

        /// <summary>Loads a 2013 database: the mailbox table's rows and the folder table.</summary>
        private void LoadMailboxes2013(string folderTable)
        {
            this.LoadMailboxes(folderTable, "", "");
        }

        /// <summary>Shows the database as a ticked tree: the file, its mailboxes, and each
        /// mailbox's folders under their parents.</summary>
        private void ShowDatabaseTree(TreeView tree, string path)
        {
            TreeNode root = tree.Nodes.Add(path);
            root.Checked = true;
            foreach (ExMailBoxDetailsClass mailbox in this.AllMailBoxDetails)
            {
                mailbox.MailBoxTreeNode = root.Nodes.Add(mailbox.MailBoxName);
                mailbox.MailBoxTreeNode.Checked = true;
                this.AddFolderNodes(mailbox, "", mailbox.MailBoxTreeNode.Nodes);
            }
            tree.ExpandAll();
        }

        private void AddFolderNodes(ExMailBoxDetailsClass mailbox, string parentId, TreeNodeCollection nodes)
        {
            foreach (ExMailBoxFolderTreeClass folder in this.AllMailboxFolderTreeList.Where(f => f.MailBoxID == mailbox.MailBoxID && f.PARENT_ID == parentId))
            {
                int image = this.GetFolderImageIndex(folder.FOLDER_NAME, folder.CLSTYPE);
                folder.FolderTreeNode = nodes.Add(folder.ID, folder.FOLDER_NAME, image, image);
                folder.FolderTreeNode.Checked = true;
                folder.PATH = folder.FolderTreeNode.FullPath;
                this.AddFolderNodes(mailbox, folder.ID, folder.FolderTreeNode.Nodes);
            }
        }
    
        /// <summary>The folder for the files a mailbox export writes on its way.</summary>
        internal string EDBTempPath
        {
            get { return TempFolder(); }
        }

        /// <summary>Reads a message's body and properties from the mailbox's property table (the
        /// row with the message's seek key: BODY, and a column per property tag) and, when its
        /// attachment state says it has attachments, its files from the attachment table
        /// (FILENAME, DATA). The properties become the contact, appointment or task items by the
        /// message's type.</summary>
        internal void ExtractMessageData(string seekKey, string propsTable, string attachmentTable, string attachmentState, string mailboxId, ExMailHeaderClass email)
        {
            email.MessageBody = new ExMessageBodyClass { MessageBody = "", Attachments = new List<KeyValuePair<string, byte[]>>() };
            try
            {
                List<Func<JET_SESID, JET_TABLEID, string>> readers = new List<Func<JET_SESID, JET_TABLEID, string>>();
                object tableData = null;
                Hashtable columnMap = new Hashtable();
                this.BuildColumnReaders(this.sessionId, this.databaseId, propsTable, new string[0], ref readers, ref tableData, ref columnMap, false);
                string[] columns = columnMap.Keys.Cast<string>().ToArray();
                string[] row = this.ReadRows(this.sessionId, this.databaseId, propsTable, columns).FirstOrDefault(r => r[Array.IndexOf(columns, "SEEKKEY")] == seekKey);
                if (row != null)
                {
                    Hashtable properties = new Hashtable();
                    for (int i = 0; i < columns.Length; i++)
                    {
                        if (columns[i] == "BODY")
                        {
                            email.MessageBody.MessageBody = row[i];
                        }
                        else if (columns[i].All(char.IsDigit) && row[i] != "")
                        {
                            properties[columns[i]] = row[i];
                        }
                    }
                    string type = email.szTYPE.ToLower();
                    if (type.Contains("contact"))
                    {
                        email.ContactItems = properties;
                    }
                    else if (type.Contains("appointment"))
                    {
                        email.CalendarItems = properties;
                    }
                    else if (type.Contains("task"))
                    {
                        email.TasksItems = properties;
                    }
                }
                if (attachmentState != "" && attachmentState != "0")
                {
                    JET_TABLEID tableid;
                    Api.JetOpenTable(this.sessionId, this.databaseId, attachmentTable, null, 0, OpenTableGrbit.ReadOnly, out tableid);
                    Dictionary<string, JET_COLUMNID> ids = Api.GetTableColumns(this.sessionId, tableid).ToDictionary(c => c.Name, c => c.Columnid);
                    for (bool more = Api.TryMoveFirst(this.sessionId, tableid); more; more = Api.TryMoveNext(this.sessionId, tableid))
                    {
                        if (BytesToUnicodeString(Api.RetrieveColumn(this.sessionId, tableid, ids["SEEKKEY"])) == seekKey)
                        {
                            email.MessageBody.Attachments.Add(new KeyValuePair<string, byte[]>(BytesToUnicodeString(Api.RetrieveColumn(this.sessionId, tableid, ids["FILENAME"])), Api.RetrieveColumn(this.sessionId, tableid, ids["DATA"])));
                        }
                    }
                    Api.JetCloseTable(this.sessionId, tableid);
                }
            }
            catch
            {
            }
        }
    }
}
