/*
 * Tests how the main window loads Exchange and PST databases into its folder tree, along with
 * several of its helpers. Database writes a small XML database with a mailbox table, a folder
 * table and optional extra tables. Open opens it as the menu does and pumps window messages until
 * the reading thread ends. Tree then flattens the tree into text such as
 * "Alice(Inbox(Old)),Bob(Contacts)" so a whole tree can be compared at once. Private members are
 * reached through reflection or the Ui helper, and the byte helpers are static and are called
 * directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;
using Xunit;

namespace qualeMex.Tests
{
    public class MainWindowTests
    {
        private static string[] FieldNames(global::qualeMex.qualeMex form, int version, string category)
        {
            // The method is private, so it is fetched by name with NonPublic and Instance binding
            // flags. Its third argument is always passed as an empty string.
            MethodInfo method = typeof(global::qualeMex.qualeMex).GetMethod("GetVersionFieldNames", BindingFlags.Instance | BindingFlags.NonPublic);
            return (string[])method.Invoke(form, new object[] { version, category, "" });
        }

        [Fact]
        public void GetVersionFieldNamesFollowsTheVersionRules()
        {
            using (var form = new global::qualeMex.qualeMex())
            {
                // The fallback is one empty string, not an empty array.
                string[] fallback = { "" };
                // 2003 and 2007 share their lists; the category is matched without regard to case.
                Assert.Equal(7, FieldNames(form, 2003, StringTable.Get(229088)).Length);
                // The 2003 list for one category must equal the 2007 list for the same category
                // written in capitals.
                Assert.Equal(FieldNames(form, 2003, StringTable.Get(802)), FieldNames(form, 2007, StringTable.Get(802).ToUpper()));
                Assert.Equal(new[] { StringTable.Get(228174) }, FieldNames(form, 2007, StringTable.Get(234388)));
                // 2013 knows three categories only.
                Assert.Equal(new[] { StringTable.Get(25296), StringTable.Get(25254) }, FieldNames(form, 2013, StringTable.Get(822)));
                // For the same category that gives seven names in 2003 and 2007, 2013 gives only
                // one.
                Assert.Equal(new[] { StringTable.Get(25296) }, FieldNames(form, 2013, StringTable.Get(802)));
                Assert.Equal(fallback, FieldNames(form, 2013, StringTable.Get(234388)));
                Assert.Equal(fallback, FieldNames(form, 2013, StringTable.Get(233124)));
                // An unknown version and a null category give the one-empty-entry fallback.
                Assert.Equal(fallback, FieldNames(form, 2016, StringTable.Get(802)));
                // A null category gives the fallback rather than throwing.
                Assert.Equal(fallback, FieldNames(form, 2003, null));
            }
        }
    
        /// <summary>Writes a database in the ESENT stand-in's format: the mailbox table with the
        /// given columns and rows, the folder table, and any further tables named.</summary>
        internal static string Database(TempFolder temp, int pageSize, string[] mailboxColumns, string[][] mailboxes, params string[] moreTables)
        {
            // Every column is declared as text, and each row's values appear in column order.
            Func<string, string[], IEnumerable<string[]>, XElement> table = (name, columns, rows) => new XElement("Table", new XAttribute("Name", name),
                columns.Select(c => new XElement("Column", new XAttribute("Name", c), new XAttribute("Type", "Text"))),
                rows.Select(r => new XElement("Row", r.Select(v => new XElement("Value", v)))));
            // F1 Inbox and F3 Contacts have no parent, so they become the top folders of M1 and
            // M2. F2 Old has parent F1, which yields Alice(Inbox(Old)),Bob(Contacts).
            string[][] folders = { new[] { "F1", "M1", "", "Inbox", "IPF.Note" }, new[] { "F2", "M1", "F1", "Old", "IPF.Note" }, new[] { "F3", "M2", "", "Contacts", "IPF.Contact" } };
            // The tests vary the page size. Per their assertions, 4096 reads as 2003, and 32768
            // reads as 2010 unless the extra table used by the 2013 test is present.
            XElement root = new XElement("EsentDatabase", new XAttribute("PageSize", pageSize),
                table(".227626", mailboxColumns, mailboxes),
                table(".227644", new[] { "ID", "MailBoxID", "PARENT_ID", "FOLDER_NAME", "CLSTYPE" }, folders),
                moreTables.Select(name => table(name, new[] { "X" }, new string[0][])));
            string path = Path.Combine(temp.Path, "db.edb");
            root.Save(path);
            return path;
        }

        /// <summary>
        /// There are seven column names, matching the seven values in each TwoMailboxes row.
        /// </summary>
        private static readonly string[] Columns2007 = { ".227966", ".245652", ".245666", ".227952", ".227938", ".227980", ".222740" };

        /// <summary>
        /// Each row's first value is the mailbox ID that the folder rows refer to, and the second
        /// is the name shown in the tree.
        /// </summary>
        private static readonly string[][] TwoMailboxes = { new[] { "M1", "Alice", "alice", "", "", "", "" }, new[] { "M2", "Bob", "bob", "", "", "", "" } };

        /// <summary>Opens the database as the menu does and waits, pumping the window's messages,
        /// until the reading thread is done.</summary>
        internal static void Open(global::qualeMex.qualeMex form, string path)
        {
            form.Show();
            // The caller gets the reading thread back and is left to wait for it.
            Thread reader = form.OpenExchangeDatabase(path);
            while (reader.IsAlive)
            {
                // Window messages are pumped while the reader runs, so anything it posts to the
                // window is handled. The final DoEvents handles what was queued as the thread
                // ended.
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Application.DoEvents();
        }

        /// <summary>The mailboxes and folders under the database's node, e.g. "A(Inbox(Old)),B".</summary>
        private static string Tree(global::qualeMex.qualeMex form)
        {
            Func<TreeNode, string> show = null;
            // show is assigned null first so the lambda can refer to itself when it recurses.
            show = node => node.Text + (node.Nodes.Count == 0 ? "" : "(" + string.Join(",", node.Nodes.Cast<TreeNode>().Select(show)) + ")");
            // The walk starts at the children of the first top-level node, so the database node
            // itself is left out of the string.
            return string.Join(",", Ui.Get<TreeView>(form, "treeViewFolders").Nodes[0].Nodes.Cast<TreeNode>().Select(show));
        }

        [Fact]
        public void A2003Or2007DatabaseShowsTheMailboxTablesMailboxesWithTheirFolders()
        {
            using (TempFolder temp = new TempFolder())
            using (var form = new global::qualeMex.qualeMex())
            {
                Open(form, Database(temp, 4096, Columns2007, TwoMailboxes));
                // A 4096-byte page reads as 2003, even though the 2007 columns are used.
                Assert.Equal(2003, Ui.Get<int>(form, "exchangeVersion"));
                Assert.Equal("Alice(Inbox(Old)),Bob(Contacts)", Tree(form));
                // There is one entry per folder row, in table order, with each entry keeping the
                // mailbox ID of its row.
                Assert.Equal(new[] { "M1", "M1", "M2" }, form.AllMailboxFolderTreeList.Select(f => f.MailBoxID));
                // Bob's Contacts folder node must hang directly under Bob's own mailbox node.
                Assert.Same(form.AllMailBoxDetails[1].MailBoxTreeNode, form.AllMailboxFolderTreeList[2].FolderTreeNode.Parent);
            }
        }

        [Fact]
        public void A2010DatabaseHasALargePageAndNo2013Table()
        {
            using (TempFolder temp = new TempFolder())
            using (var form = new global::qualeMex.qualeMex())
            {
                Open(form, Database(temp, 32768, Columns2007, TwoMailboxes));
                Assert.Equal(2010, Ui.Get<int>(form, "exchangeVersion"));
                Assert.Equal("Alice(Inbox(Old)),Bob(Contacts)", Tree(form));
            }
        }

        [Fact]
        public void A2013DatabaseIsKnownByItsTableAndReadsItsOwnMailboxColumns()
        {
            using (TempFolder temp = new TempFolder())
            using (var form = new global::qualeMex.qualeMex())
            {
                string[] columns2013 = { ".234226", ".227914", ".234206" };
                // The presence of the extra table selects 2013. Its mailbox rows have only three
                // values, matching the three columns.
                Open(form, Database(temp, 32768, columns2013, new[] { new[] { "M1", "Alice", "a" }, new[] { "M2", "Bob", "b" } }, ".225802"));
                Assert.Equal(2013, Ui.Get<int>(form, "exchangeVersion"));
                Assert.Equal("Alice(Inbox(Old)),Bob(Contacts)", Tree(form));
            }
        }

        [Fact]
        public void AnEmptyMailboxTableTakesTheMailboxesFromTheFolders()
        {
            using (TempFolder temp = new TempFolder())
            using (var form = new global::qualeMex.qualeMex())
            {
                // With no mailbox rows, the mailboxes are taken from the folders, and their nodes
                // are named by their IDs.
                Open(form, Database(temp, 32768, Columns2007, new string[0][]));
                Assert.True(Ui.Get<bool>(form, "mailboxTableEmpty"));
                Assert.Equal("M1(Inbox(Old)),M2(Contacts)", Tree(form));
            }
        }

        [Fact]
        public void AMailboxTableThatCannotBeReadIsReported()
        {
            using (TempFolder temp = new TempFolder())
            using (var form = new global::qualeMex.qualeMex())
            {
                string path = Database(temp, 32768, Columns2007, TwoMailboxes);
                XElement database = XElement.Load(path);
                // This removes the first table, the mailbox table, while the folder table stays
                // readable.
                database.Elements("Table").First().Remove();
                database.Save(path);
                // The collection returned by Ui.Run must contain the string qualeMex, and the
                // folders still load, named by ID.
                Assert.Contains("qualeMex", Ui.Run(() => Open(form, path)));
                Assert.Equal("M1(Inbox(Old)),M2(Contacts)", Tree(form));
            }
        }

        [Fact]
        public void LoadPstFileListsTheFoldersTickedWithIconsAndCounts()
        {
            using (TempFolder temp = new TempFolder())
            using (var form = new global::qualeMex.qualeMex())
            {
                string path = Path.Combine(temp.Path, "a.2570");
                using (PersonalStorage store = PersonalStorage.Create(path, FileFormatVersion.Unicode))
                {
                    // The contact-class folder gets two messages, and Old under Inbox gets one.
                    // Inbox itself gets none.
                    FolderInfo contacts = store.RootFolder.AddSubFolder("People", "IPF.Contact");
                    store.RootFolder.AddSubFolder("Inbox").AddSubFolder("Old").AddMessage(new MapiMessage { Subject = "x" });
                    contacts.AddMessage(new MapiMessage());
                    contacts.AddMessage(new MapiMessage());
                }
                form.Show();
                Thread reader = form.OpenPst(path);
                // Unlike Open, this wait does not sleep, so it spins while pumping messages until
                // the thread ends.
                while (reader.IsAlive)
                {
                    Application.DoEvents();
                }
                Application.DoEvents();

                TreeNode file = Ui.Get<TreeView>(form, "treeViewFolders").Nodes[0];
                // Each node text starts with the folder name. People and Old carry suffixes that
                // differ only in the digit matching their message counts, two and one, while the
                // empty Inbox shows only its name.
                Assert.Equal(new[] { "People.48422.4848", "Inbox" }, file.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal("Old.48421.4848", file.Nodes[1].Nodes[0].Text);
                // A nested folder is also ticked after loading.
                Assert.True(file.Nodes[1].Nodes[0].Checked);
                Assert.Equal(0, file.Nodes[0].ImageIndex);
                // There is one list entry per folder: People, Inbox and Old.
                Assert.Equal(3, Ui.Get<List<clsFolderList>>(form, "folderList").Count);
                Assert.Equal("", Ui.Get<Label>(form, "labelStatus").Text);
            }
        }

        [Fact]
        public void GetFolderImageIndexTakesTheFirstMatchOfNameThenClass()
        {
            using (var form = new global::qualeMex.qualeMex())
            {
                // The private method is called by name through Ui.Call, and its boxed result is
                // cast back to int.
                Func<string, string, int> index = (name, type) => (int)Ui.Call(form, "GetFolderImageIndex", name, type);
                Assert.Equal(5, index(".226904", ""));
                // When a name matches, it decides the index before the class is looked at. When no
                // name matches, the class decides, and anything else falls back to 0.
                Assert.Equal(2, index(".860", ".1214"));
                Assert.Equal(4, index("Mail", "IPF.Note.1214"));
                Assert.Equal(3, index("Bin", ".976"));
                Assert.Equal(13, index("Diary", ".222344"));
                Assert.Equal(0, index("Other", "IPF.Note"));
            }
        }

        [Fact]
        public void TheBytesHelpersKeepNullApartFromShortInput()
        {
            // A null input gives null, which keeps it apart from an empty array, which gives "".
            Assert.Null(global::qualeMex.qualeMex.BytesToHex(null));
            Assert.Equal("", global::qualeMex.qualeMex.BytesToHex(new byte[0]));
            Assert.Null(global::qualeMex.qualeMex.BytesToInt64String(null));
            // Fewer than eight bytes cannot make an Int64, so the result is "" rather than null.
            Assert.Equal("", global::qualeMex.qualeMex.BytesToInt64String(new byte[] { 1, 2 }));
            // 258 is written as eight little-endian bytes, and the result is a fixed prefix
            // followed by the decimal 258.
            Assert.Equal(".227678" + 258, global::qualeMex.qualeMex.BytesToInt64String(BitConverter.GetBytes(258L)));
            Assert.Null(global::qualeMex.qualeMex.BytesToUnicodeString(null));
            Assert.Equal("Hi", global::qualeMex.qualeMex.BytesToUnicodeString(new byte[] { 72, 0, 105, 0 }));
            // The odd trailing byte cannot complete a UTF-16 character, so it decodes to the
            // replacement character U+FFFD.
            Assert.Equal("H\uFFFD", global::qualeMex.qualeMex.BytesToUnicodeString(new byte[] { 72, 0, 105 }));
        }
    }
}
