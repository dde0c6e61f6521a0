/*
 * Tests the ExportEMLData conversion dialog the way the main window drives it. Most tests build a
 * tree of message files in a temporary folder and add it to the main window. They then open the
 * dialog through NewConversionDialog, set its destination and the index of the format combo box,
 * call LoadData directly and check the written output and the result list. Index 0 gives one store
 * file, read back with PersonalStorage; 1 gives one combined file per folder; 2 gives one file per
 * message. The last two tests call GetMessageHeader, CreatePST, AddFolder and initFolder on a
 * dialog created without the main window.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;
using BrightIdeasSoftware;
using Xunit;

namespace qualeMex.Tests
{
    public class ExportEMLDataTests
    {
        /// <summary>
        /// The paths given to AddFolder and initFolder are built with the platform's separator,
        /// while initFolder's results are compared with backslash-joined paths on any platform.
        /// </summary>
        private static readonly string Sep = Path.DirectorySeparatorChar.ToString();

        /// <summary>mail/Inbox with two messages (one with an attachment), mail/Sent with one
        /// message and a file that is not a message.</summary>
        private static string Source(TempFolder temp)
        {
            // The returned root is the mail folder, so the added tree is mail with the children
            // Inbox and Sent; notes.txt is the one file in the tree that is not a message.
            string inbox = temp.Sub("mail", "Inbox");
            string sent = temp.Sub("mail", "Sent");
            Mail.Write(Path.Combine(inbox, "first.408"), "Alice <alice@example.com>", "Bob <bob@example.com>", "Report", "See attached.", "report.txt");
            Mail.Write(Path.Combine(inbox, "second.408"), "dave@example.com", "bob@example.com", "Lunch", "At noon?");
            Mail.Write(Path.Combine(sent, "third.408"), "Bob <bob@example.com>", "Alice <alice@example.com>", "Re: Report", "Thanks.");
            File.WriteAllText(Path.Combine(sent, "notes.txt"), "not a message file");
            return Path.Combine(temp.Path, "mail");
        }

        /// <summary>Adds the folder to the main window, opens the dialog as the menu does, picks
        /// the destination and the format's entry in the list.</summary>
        private static ExportEMLData Open(global::qualeMex.qualeMex form, string source, string destination, int format)
        {
            // The folder is added before the dialog is created, and the destination directory is
            // created first, so each test starts with both in place.
            form.AddFolder(source);
            Directory.CreateDirectory(destination);
            ExportEMLData dialog = form.NewConversionDialog<ExportEMLData>();
            Ui.Set(dialog, "selectedPath", destination);
            Ui.Get<ComboBox>(dialog, "cmbOption").SelectedIndex = format;
            return dialog;
        }

        [Fact]
        public void PstFormatWritesOneStoreHoldingTheTickedFolders()
        {
            using (TempFolder temp = new TempFolder())
            using (var form = new global::qualeMex.qualeMex())
            {
                string destination = Path.Combine(temp.Path, "out");
                // Index 0 selects the format that writes a single store file.
                ExportEMLData dialog = Open(form, Source(temp), destination, 0);
                Ui.Run(() => dialog.LoadData(null, null));

                // The store is expected beside the destination directory, at the destination path
                // plus a suffix built from the source folder's name, not inside it.
                using (PersonalStorage store = PersonalStorage.FromFile(destination + ".402mail.2570"))
                {
                    // Inbox and Sent are expected directly under the store's root; Sent holds 1
                    // because notes.txt is not converted.
                    FolderInfo inbox = store.RootFolder.GetSubFolders().Single(f => f.DisplayName == "Inbox");
                    FolderInfo sent = store.RootFolder.GetSubFolders().Single(f => f.DisplayName == "Sent");
                    Assert.Equal(2, inbox.ContentCount);
                    Assert.Equal(1, sent.ContentCount);
                    MapiMessage report = inbox.Items.Cast<MapiMessage>().Single(m => m.Subject == "Report");
                    Assert.Equal("report.txt", report.Attachments.Single().LongFileName);
                    // Trim lets the body match even with whitespace added around it.
                    Assert.Equal("See attached.", report.Body.Trim());
                }
                var rows = Ui.Rows(Ui.Get<FastObjectListView>(dialog, "ovLoadList"));
                // Three rows are expected for the tree's three folders, mail, Inbox and Sent; the
                // Inbox row counts its two saved messages.
                Assert.Equal(3, rows.Count);
                Assert.Equal(2, rows["Inbox"].saved_message_count);
            }
        }

        [Fact]
        public void MessageFormatWritesOneMsgFilePerMessageOfTheTickedFolders()
        {
            using (TempFolder temp = new TempFolder())
            using (var form = new global::qualeMex.qualeMex())
            {
                string destination = Path.Combine(temp.Path, "out");
                ExportEMLData dialog = Open(form, Source(temp), destination, 2);
                // Unticking the second child of the first root node, which is Sent in this tree,
                // leaves only Inbox to export.
                Ui.Get<TreeView>(form, "treeViewFolders").Nodes[0].Nodes[1].Checked = false;
                Ui.Run(() => dialog.LoadData(null, null));

                byte[] compoundFile = { 0xD0, 0xCF, 0x11, 0xE0 };
                // Each output name is expected to join the folder's name and the source file's
                // name, so first and second in Inbox give two files and the unticked Sent gives
                // none.
                Assert.Equal(compoundFile, File.ReadAllBytes(Path.Combine(destination, "Inbox.402first.362")).Take(4));
                Assert.True(File.Exists(Path.Combine(destination, "Inbox.402second.362")));
                Assert.False(File.Exists(Path.Combine(destination, "Sent.402third.362")));
            }
        }

        [Fact]
        public void CombinedFormatWritesOneFilePerFolderWithEveryMessage()
        {
            using (TempFolder temp = new TempFolder())
            using (var form = new global::qualeMex.qualeMex())
            {
                string destination = Path.Combine(temp.Path, "out");
                ExportEMLData dialog = Open(form, Source(temp), destination, 1);
                Ui.Run(() => dialog.LoadData(null, null));

                string inbox = File.ReadAllText(Path.Combine(destination, "Inbox.402Inbox.524"));
                // Marker lines are counted after splitting on '\n', which works whether lines end
                // in "\n" or "\r\n" because only the start of each line is tested: two Inbox
                // messages give 2.
                Assert.Equal(2, inbox.Split('\n').Count(line => line.StartsWith(".538")));
                Assert.Contains("Subject: Report", inbox);
                Assert.Contains("Subject: Lunch", inbox);
            }
        }

        [Fact]
        public void UnreadableFilesAndFailedRunsAreNotCountedAsDone()
        {
            using (TempFolder temp = new TempFolder())
            using (var form = new global::qualeMex.qualeMex())
            {
                string source = Source(temp);
                // Four empty files sit in Inbox beside its two real messages; the Inbox count must
                // still be 2, so files that cannot be read are not counted as saved.
                for (int i = 0; i < 4; i++)
                {
                    File.WriteAllText(Path.Combine(source, "Inbox", "empty" + i + ".408"), "");
                }
                ExportEMLData dialog = Open(form, source, Path.Combine(temp.Path, "out"), 0);
                Ui.Run(() => dialog.LoadData(null, null));
                Assert.Equal(2, Ui.Rows(Ui.Get<FastObjectListView>(dialog, "ovLoadList"))["Inbox"].saved_message_count);

                // Without a destination the run fails; the button is enabled again.
                Ui.Set(dialog, "selectedPath", null);
                Ui.Get<ComboBox>(dialog, "cmbOption").SelectedIndex = 2;
                // A second run on the same dialog, now with format 2 and no destination, only has
                // to leave the start button enabled.
                Ui.Run(() => dialog.LoadData(null, null));
                Assert.True(Ui.Get<Button>(dialog, "buttonStartSaving").Enabled);
            }
        }

        [Fact]
        public void TheDemoEditionTakesThirtyFilesAFolder()
        {
            using (TempFolder temp = new TempFolder())
            using (var form = new global::qualeMex.qualeMex())
            {
                string inbox = temp.Sub("mail", "Inbox");
                // 32 messages are written to one folder, but only 30 marker lines are expected in
                // the combined file: the demo edition stops at 30 per folder.
                for (int i = 0; i < 32; i++)
                {
                    Mail.Write(Path.Combine(inbox, "m" + i + ".408"), "a@example.com", "b@example.com", "Message " + i, "Body");
                }
                string destination = Path.Combine(temp.Path, "out");
                ExportEMLData dialog = Open(form, Path.Combine(temp.Path, "mail"), destination, 1);
                Ui.Run(() => dialog.LoadData(null, null));

                string written = File.ReadAllText(Path.Combine(destination, "Inbox.402Inbox.524"));
                Assert.Equal(30, written.Split('\n').Count(line => line.StartsWith(".538")));
            }
        }

        [Fact]
        public void GetMessageHeaderCopiesSenderRecipientsSubjectAndDate()
        {
            using (TempFolder temp = new TempFolder())
            using (ExportEMLData dialog = new ExportEMLData())
            {
                string path = Path.Combine(temp.Path, "m.408");
                MimeKit.MimeMessage message = new MimeKit.MimeMessage();
                message.From.Add(MimeKit.MailboxAddress.Parse("dave@example.com"));
                message.To.Add(MimeKit.MailboxAddress.Parse("Bob <bob@example.com>"));
                message.Cc.Add(MimeKit.MailboxAddress.Parse("carol@example.com"));
                message.Bcc.Add(MimeKit.MailboxAddress.Parse("Eve <eve@example.com>"));
                message.Subject = "Hello";
                // The date is given at offset zero; the assertions compare its local time, so the
                // test holds in any time zone.
                message.Date = new System.DateTimeOffset(2026, 3, 1, 9, 30, 0, System.TimeSpan.Zero);
                message.Body = new MimeKit.TextPart("plain") { Text = "Hi" };
                message.WriteTo(path);

                MapiMessage result = new MapiMessage();
                // GetMessageHeader fills the MapiMessage that is passed in rather than returning a
                // new one.
                dialog.GetMessageHeader(Mime.Parse(path), result);

                // An empty display name falls back to the address.
                Assert.Equal("dave@example.com", result.SenderName);
                Assert.Equal("dave@example.com", result.SenderEmailAddress);
                // The recipients are expected in the order Cc, Bcc, To, with display names dropped
                // from the addresses.
                Assert.Equal(new[] { "carol@example.com:MAPI_CC", "eve@example.com:MAPI_BCC", "bob@example.com:MAPI_TO" },
                    result.Recipients.Select(r => r.EmailAddress + ":" + r.RecipientType));
                Assert.Equal("Hello", result.Subject);
                // Both MAPI times are expected to equal the message date converted to local time.
                Assert.Equal(message.Date.LocalDateTime, result.DeliveryTime);
                Assert.Equal(result.DeliveryTime, result.ClientSubmitTime);
            }
        }

        [Fact]
        public void AddFolderCreatesMissingFoldersAlongThePathAndInitFolderFindsThem()
        {
            using (TempFolder temp = new TempFolder())
            using (ExportEMLData dialog = new ExportEMLData())
            {
                // CreatePST comes first because AddFolder and initFolder work inside the store it
                // opens.
                dialog.CreatePST(Path.Combine(temp.Path, "store.2570"), "");
                // A is created by the first call and reused by the second, so it ends up with the
                // children B and C.
                dialog.AddFolder(Sep + "A" + Sep + "B", ".324");
                dialog.AddFolder(Sep + "A" + Sep + "C", ".1010");
                // With no type given, the first new segment's name gives the type of it and of
                // every segment after it.
                dialog.AddFolder(".802" + Sep + "D", "");

                PersonalStorage store = Ui.Get<PersonalStorage>(dialog, "pstStore");
                FolderInfo a = store.RootFolder.GetSubFolders().Single(f => f.DisplayName == "A");
                Assert.Equal(new[] { "B:.324", "C:.1048" }, a.GetSubFolders().Select(f => f.DisplayName + ":" + f.ContainerClass));
                // Both the new folder and its child D are expected to take the container class
                // given by the first new segment's name.
                FolderInfo deleted = store.RootFolder.GetSubFolders().Single(f => f.DisplayName == ".802");
                Assert.Equal(".976", deleted.ContainerClass);
                Assert.Equal(".976", deleted.GetSubFolders().Single().ContainerClass);

                // initFolder returns the backslash-joined path both for the existing A/C and for
                // the new A/E; A/E is created, which raises A's subfolder count to 3.
                Assert.Equal("\\A\\C", dialog.initFolder(Sep + "A" + Sep + "C"));
                Assert.Equal("\\A\\E", dialog.initFolder(Sep + "A" + Sep + "E"));
                Assert.Equal(3, a.GetSubFolders().Count);
                // The store is released explicitly before the using blocks end and dispose the
                // dialog and the temporary folder.
                dialog.ReleaseStore();
            }
        }
    }
}
