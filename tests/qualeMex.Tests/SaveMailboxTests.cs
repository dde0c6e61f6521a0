/*
 * Exercises the Save Mailbox dialog end to end. Each format test loads the sample database into a
 * new main window, picks an output folder and a format entry, and runs the export. It then reads
 * the result back with a matching library: Aspose for PST, MsgReader for MSG, MimeKit for EML and
 * Thunderbird files, and plain text for MBOX, vCard and iCalendar. Further tests use reflection to
 * call private helpers directly: the table-name lookup and the PST folder builder. The format
 * index passed to Run is the combo box position: 0 PST, 1 MSG, 2 EML, 3 MBOX, 4 VCF, 5 ICS, 6
 * cloudpst, 7 Thunderbird.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;
using Xunit;

namespace qualeMex.Tests
{
    public class SaveMailboxTests
    {
        /// <summary>
        /// The sample sits next to the test binaries; the demo test loads it with XElement, so it
        /// is an XML file holding Table elements with Row and Value children.
        /// </summary>
        private static readonly string Sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "exchange.edb");

        /// <summary>Opens the database in the main window, opens the dialog as the menu does, picks
        /// the output folder and the format's entry, and clicks Start.</summary>
        private static SaveMailbox Run(global::qualeMex.qualeMex form, string database, string output, int format)
        {
            // The dialog reads its data from the window, so the database must be open before
            // NewSaveMailbox is called.
            MainWindowTests.Open(form, database);
            SaveMailbox dialog = form.NewSaveMailbox();
            dialog.Show();
            Ui.Get<TextBox>(dialog, "txtOutputFolder").Text = output;
            Ui.Get<ComboBox>(dialog, "cmbFileType").SelectedIndex = format;
            BackgroundWorker worker = Ui.Get<BackgroundWorker>(dialog, "backgroundWorker1");
            // Start invokes the private click handler and pumps messages until the worker reports
            // not busy, or 60 seconds pass, answering any message box with OK.
            Ui.Start(dialog, "btnStartClick", () => !worker.IsBusy);
            return dialog;
        }

        /// <summary>
        /// Returns only after the run has finished and both the dialog and the window are disposed,
        /// so the files it points at are complete.
        /// </summary>
        private static string Export(TempFolder temp, int format)
        {
            using (var form = new global::qualeMex.qualeMex())
            using (Run(form, Sample, temp.Path, format))
            {
            }
            // Non-PST formats write one folder per mailbox under the output folder; the tests
            // check the mailbox named Alice Example.
            return Path.Combine(temp.Path, "Alice Example");
        }

        [Fact]
        public void PstFormatWritesAStorePerMailboxWithEveryKindOfItem()
        {
            using (TempFolder temp = new TempFolder())
            {
                // PST output is one file per mailbox at the output root, so the returned folder
                // path is not used here.
                Export(temp, 0);
                Assert.True(File.Exists(Path.Combine(temp.Path, "Bob Builder.pst")));
                using (PersonalStorage store = PersonalStorage.FromFile(Path.Combine(temp.Path, "Alice Example.pst")))
                {
                    // Single fails the test when a folder name is missing or appears twice at the
                    // root.
                    Func<string, FolderInfo> folder = name => store.RootFolder.GetSubFolders().Single(f => f.DisplayName == name);
                    MapiMessage budget = folder("Inbox").Items.Cast<MapiMessage>().First();
                    Assert.Equal("Budget", budget.Subject);
                    Assert.Equal("budget.xls", budget.Attachments.Single().LongFileName);
                    Assert.Equal("dave@example.com", budget.Recipients.Single(r => r.RecipientType == MapiRecipientType.MAPI_CC).EmailAddress);
                    Assert.Equal("bob@example.com", folder("Contacts").Items.Cast<MapiContact>().Single().ElectronicAddresses.Email1.EmailAddress);
                    Assert.Equal("Room 4", folder("Calendar").Items.Cast<MapiCalendar>().Single().Location);
                    Assert.Equal(new DateTime(2026, 3, 13, 17, 0, 0), folder("Tasks").Items.Cast<MapiTask>().Single().DueDate);
                    Assert.Equal("Call the bank", folder("Notes").Items.Cast<MapiNote>().Single().Subject);
                    // The Inbox must hold exactly one subfolder, and that subfolder must hold one
                    // item; the MSG and Thunderbird tests find it as Projects.
                    Assert.Equal(1, folder("Inbox").GetSubFolders().Single().ContentCount);
                }
            }
        }

        [Fact]
        public void MsgFormatWritesAnMsgFilePerItem()
        {
            using (TempFolder temp = new TempFolder())
            {
                string alice = Export(temp, 1);
                using (var contact = new MsgReader.Outlook.Storage.Message(Path.Combine(alice, "Contacts", "0.msg")))
                {
                    Assert.Equal("bob@example.com", contact.Contact.Email1EmailAddress);
                }
                using (var mail = new MsgReader.Outlook.Storage.Message(Path.Combine(alice, "Inbox", "0.msg")))
                {
                    Assert.Equal("Budget", mail.Subject);
                    Assert.Single(mail.Attachments);
                }
                Assert.True(File.Exists(Path.Combine(alice, "Inbox", "Projects", "0.msg")));
            }
        }

        [Fact]
        public void EmlFormatWritesMailOnly()
        {
            using (TempFolder temp = new TempFolder())
            {
                string alice = Export(temp, 2);
                MimeKit.MimeMessage budget = MimeKit.MimeMessage.Load(Path.Combine(alice, "Inbox", "0.eml"));
                Assert.Equal("carol@example.com", budget.From.Mailboxes.Single().Address);
                Assert.Equal("budget.xls", budget.Attachments.Single().ContentDisposition.FileName);
                Assert.Contains("<b>budget</b>", budget.HtmlBody);
                // The Contacts folder is still created for this format, but it holds no files,
                // which shows non-mail items are skipped.
                Assert.Empty(Directory.GetFiles(Path.Combine(alice, "Contacts")));
            }
        }

        [Fact]
        public void MboxFormatAppendsAFoldersMailToOneFile()
        {
            using (TempFolder temp = new TempFolder())
            {
                string alice = Export(temp, 3);
                string inbox = File.ReadAllText(Path.Combine(alice, "Inbox", "Inbox.mbox"));
                // The file is split on newlines and the EntryId header lines are counted; two of
                // them means two Inbox messages were appended to the one file.
                Assert.Equal(2, inbox.Split('\n').Count(line => line.StartsWith("EntryId: ")));
                Assert.Contains("Subject: Lunch", inbox);
            }
        }

        [Fact]
        public void VcfFormatWritesContactsOnly()
        {
            using (TempFolder temp = new TempFolder())
            {
                string alice = Export(temp, 4);
                string card = File.ReadAllText(Path.Combine(alice, "Contacts", "0.vcf"));
                Assert.Contains("N:Builder;Bob;;;", card);
                Assert.Contains("TEL;TYPE=CELL,VOICE:+1 555 0100", card);
                // The reverse of the EML check: the Inbox folder exists, but no mail is written in
                // vCard format.
                Assert.Empty(Directory.GetFiles(Path.Combine(alice, "Inbox")));
            }
        }

        [Fact]
        public void IcsFormatWritesAppointmentsOnly()
        {
            using (TempFolder temp = new TempFolder())
            {
                string alice = Export(temp, 5);
                string calendar = File.ReadAllText(Path.Combine(alice, "Calendar", "0.ics"));
                Assert.Contains("SUMMARY:Team meeting", calendar);
                Assert.Contains("LOCATION:Room 4", calendar);
                Assert.Empty(Directory.GetFiles(Path.Combine(alice, "Tasks")));
            }
        }

        [Fact]
        public void CloudPstFormatWritesMailAsMsgFiles()
        {
            using (TempFolder temp = new TempFolder())
            {
                string alice = Export(temp, 6);
                // Only the first byte of the file is compared.
                Assert.Equal(0xD0, File.ReadAllBytes(Path.Combine(alice, "Inbox", "1.cloudpst"))[0]);
            }
        }

        [Fact]
        public void ThunderbirdFormatWritesAMessageFilePerMail()
        {
            using (TempFolder temp = new TempFolder())
            {
                string alice = Export(temp, 7);
                Assert.Equal("Budget", MimeKit.MimeMessage.Load(Path.Combine(alice, "Inbox", "0.thunderbird")).Subject);
                Assert.True(File.Exists(Path.Combine(alice, "Inbox", "Projects", "0.thunderbird")));
            }
        }

        [Fact]
        public void TheDemoEditionSavesThirtyMessagesAFolderAndStopEndsTheRun()
        {
            using (TempFolder temp = new TempFolder())
            using (var form = new global::qualeMex.qualeMex())
            {
                // A larger database is built from the sample: 32 rows are appended to its Message
                // table and it is saved under a new name.
                XElement database = XElement.Load(Sample);
                XElement messages = database.Elements("Table").Single(t => (string)t.Attribute("Name") == "Message");
                for (int i = 0; i < 32; i++)
                {
                    // Each row lists its column values in order, and each value becomes a Value
                    // element. The assertion below expects these rows in Bob Builder's Sent Items.
                    messages.Add(new XElement("Row", new[] { "B2", "S" + i, "Mail", "Note " + i, "2026-04-01", "a@example.com", "b@example.com", "", "0" }.Select(v => new XElement("Value", v))));
                }
                string path = Path.Combine(temp.Path, "big.edb");
                database.Save(path);
                string output = temp.Sub("out");
                using (SaveMailbox dialog = Run(form, path, output, 2))
                {
                    // The 32 added rows go over the cap, so exactly 30 EML files in that folder
                    // shows the demo limit at work, not the number of rows.
                    Assert.Equal(30, Directory.GetFiles(Path.Combine(output, "Bob Builder", "Sent Items")).Length);

                    Ui.Call(dialog, "btnStopClick", dialog, EventArgs.Empty);
                    // The worker's entry method is called directly with a null argument after
                    // Stop, inside Run so that its message boxes are answered. The run ends with
                    // the dialog disposed.
                    Ui.Run(() => Ui.Call(dialog, "saveMailBoxBackgroundProcess", dialog, null));
                    Assert.True(dialog.IsDisposed);
                }
            }
        }

        [Fact]
        public void GetReplaceTableNameJoinsFor2013AndDecodesThe2010Id()
        {
            using (SaveMailbox dialog = new SaveMailbox())
            {
                // Keys are the lowercase table names and values keep the original casing; the
                // assertions expect the value to be returned.
                dialog.HashListOfTables = new Hashtable { { "attachment2_26.52723", "Attachment2_26.52723" }, { "p_0005.5272ab", "P_0005.5272ab" } };
                Func<string, int, string, string> name = (id, version, prefix) => (string)Ui.Call(dialog, "GetReplaceTableName", id, version, prefix);
                // For 2013 the result is simply the prefix followed by the id, with no table
                // lookup.
                Assert.Equal("Attachment_mbx-a", name("mbx-a", 2013, "Attachment_"));
                // 2010: the first 8 characters are read as hexadecimal, the next 8 lose their leading zeros.
                Assert.Equal("Attachment2_26.52723", name("0000001A00000003", 2010, "Attachment2_"));
                // Three extra leading characters before the id still resolve to the same table.
                Assert.Equal("Attachment2_26.52723", name("XYZ0000001A00000003", 2010, "Attachment2_"));
                // Without a table of that name the tables are searched by the id's prefix codes;
                // the table's tail has to be part of the id.
                Assert.Equal("P_0005.5272ab", name("000500005272ab", 2003, "P_"));
                // When nothing matches, the result is an empty string, not null or an exception.
                Assert.Equal("", name("1234", 2010, "P_"));
            }
        }

        [Fact]
        public void TheTableSearchGoesOnPastAShorterOrUnmatchedTable()
        {
            using (SaveMailbox dialog = new SaveMailbox())
            {
                // A shorter table and one matching no prefix variant; these keys are enumerated
                // before the matching table's key.
                foreach (string other in new[] { "P_05272ab", "P_0101.5272ab" })
                {
                    dialog.HashListOfTables = new Hashtable { { other.ToLower(), other }, { "p_0005.5272ab", "P_0005.5272ab" } };
                    // Both iterations must still find the matching table, so the search cannot
                    // stop at the first table it rejects.
                    Assert.Equal("P_0005.5272ab", (string)Ui.Call(dialog, "GetReplaceTableName", "000500005272ab", 2003, "P_"));
                }
            }
        }

        [Fact]
        public void AddStrucuterPSTTypesNewFoldersByTheirNameOrTheGivenType()
        {
            using (TempFolder temp = new TempFolder())
            using (SaveMailbox dialog = new SaveMailbox())
            {
                // CreatePSTFile sets the pstStore field that AddStrucuterPST writes into, so it
                // must be called first.
                Ui.Call(dialog, "CreatePSTFile", Path.Combine(temp.Path, "a.pst"), "");
                Ui.Call(dialog, "AddStrucuterPST", "Contacts", "IPF.Contact");
                Ui.Call(dialog, "AddStrucuterPST", ".802", "");
                // A name containing the directory separator creates a parent folder with a
                // subfolder beneath it; the two get different container classes.
                Ui.Call(dialog, "AddStrucuterPST", "Archive" + Path.DirectorySeparatorChar + ".250836", ".1010");
                PersonalStorage store = Ui.Get<PersonalStorage>(dialog, "pstStore");
                Func<string, FolderInfo> folder = name => store.RootFolder.GetSubFolders().Single(f => f.DisplayName == name);
                // The expected container classes are compared as plain strings; only the first
                // call keeps the given type unchanged.
                Assert.Equal("IPF.Contact", folder("Contacts").ContainerClass);
                Assert.Equal(".976", folder(".802").ContainerClass);
                Assert.Equal(".1048", folder("Archive").ContainerClass);
                Assert.Equal(".1240", folder("Archive").GetSubFolders().Single().ContainerClass);
            }
        }
    }
}
