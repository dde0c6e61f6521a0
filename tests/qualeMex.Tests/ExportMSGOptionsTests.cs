/*
 * Tests the ExportMSGOptions dialog on a tree of .msg files holding a mail, an appointment and a
 * contact, each in a folder of its own type. Run adds the tree to the main window, opens the
 * dialog, sets DestinationFolderPath and picks a format by its visible text in cmbExportType. It
 * then calls LoadData once and hands the dialog back, so a test can inspect the written files and
 * the grdResult counts or run it again. The cancel test instead shows the dialog and calls the
 * click handlers. The last test uses CreatePST and AddFolder directly to check how new store
 * folders get their container class.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Aspose.Email.Storage.Pst;
using BrightIdeasSoftware;
using Xunit;

namespace qualeMex.Tests
{
    public class ExportMSGOptionsTests
    {
        /// <summary>msgs/Inbox with a mail and an appointment, msgs/People with a contact.</summary>
        private static string Source(TempFolder temp)
        {
            // Inbox gets a mail and an appointment, so Inbox counts 2 in the formats that count
            // every file; People gets one contact.
            Mail.WriteMsg(Path.Combine(temp.Sub("msgs", "Inbox"), "budget.msg"), "Budget");
            Mail.WriteAppointment(Path.Combine(temp.Sub("msgs", "Inbox"), "meeting.msg"));
            Mail.WriteContact(Path.Combine(temp.Sub("msgs", "People"), "bob.msg"));
            return Path.Combine(temp.Path, "msgs");
        }

        private static ExportMSGOptions Run(global::qualeMex.qualeMex form, TempFolder temp, string format)
        {
            form.AddFolder(Source(temp));
            ExportMSGOptions dialog = form.NewConversionDialog<ExportMSGOptions>();
            Ui.Set(dialog, "DestinationFolderPath", temp.Sub("out"));
            ComboBox formats = Ui.Get<ComboBox>(dialog, "cmbExportType");
            // The format is found by its text; a text missing from the list gives IndexOf -1, and
            // SelectedIndex -1 leaves no format selected.
            formats.SelectedIndex = formats.Items.IndexOf(format);
            Ui.Run(() => dialog.LoadData(null, null));
            return dialog;
        }

        [Fact]
        public void PstFormatWritesOneStoreAndASecondRunANewOne()
        {
            using (TempFolder temp = new TempFolder())
            using (var form = new global::qualeMex.qualeMex())
            {
                ExportMSGOptions dialog = Run(form, temp, ".PST Format");
                Assert.Equal(2, Ui.Rows(Ui.Get<FastObjectListView>(dialog, "grdResult"))["Inbox"].saved_message_count);
                // A second LoadData with the same destination must add a second .pst file rather
                // than overwrite the first, and each store must hold the full tree.
                Ui.Run(() => dialog.LoadData(null, null));

                string[] stores = Directory.GetFiles(Path.Combine(temp.Path, "out"), "*.pst");
                Assert.Equal(2, stores.Length);
                foreach (string path in stores)
                {
                    using (PersonalStorage store = PersonalStorage.FromFile(path))
                    {
                        Assert.Equal(2, store.RootFolder.GetSubFolders().Single(f => f.DisplayName == "Inbox").ContentCount);
                        Assert.Equal(1, store.RootFolder.GetSubFolders().Single(f => f.DisplayName == "People").ContentCount);
                    }
                }
            }
        }

        [Fact]
        public void EmlFormatWritesOneEmlFilePerMessage()
        {
            using (TempFolder temp = new TempFolder())
            using (var form = new global::qualeMex.qualeMex())
            {
                Run(form, temp, ".EML Format");
                // The output mirrors the source tree, out/<folder>/<name>.eml; the attachment name
                // comes from the message written by Mail.WriteMsg.
                MimeKit.MimeMessage budget = MimeKit.MimeMessage.Load(Path.Combine(temp.Path, "out", "Inbox", "budget.eml"));
                Assert.Equal("Budget", budget.Subject);
                Assert.Equal("bob@example.com", budget.To.Mailboxes.Single().Address);
                Assert.Equal("budget.bin", budget.Attachments.Single().ContentDisposition.FileName);
                Assert.True(File.Exists(Path.Combine(temp.Path, "out", "People", "bob.eml")));
            }
        }

        [Fact]
        public void VcfFormatWritesContactsOnlyAndCountsEveryFile()
        {
            using (TempFolder temp = new TempFolder())
            using (var form = new global::qualeMex.qualeMex())
            {
                ExportMSGOptions dialog = Run(form, temp, ".VCF Format");
                string card = File.ReadAllText(Path.Combine(temp.Path, "out", "People", "bob.vcf"));
                Assert.Contains("N:Builder;Bob;;;", card);
                Assert.Contains("EMAIL;TYPE=INTERNET:bob@example.com", card);
                Assert.Contains("TEL;TYPE=CELL,VOICE:+1 555 0100", card);
                // GetFiles would throw if out/Inbox were missing, so the Inbox output folder must
                // exist even though neither the mail nor the appointment gives a card.
                Assert.Empty(Directory.GetFiles(Path.Combine(temp.Path, "out", "Inbox")));
                // Inbox still counts 2, although no card is written for it: this format counts
                // every file, not just the contacts it converts.
                Assert.Equal(2, Ui.Rows(Ui.Get<FastObjectListView>(dialog, "grdResult"))["Inbox"].saved_message_count);
            }
        }

        [Fact]
        public void VcsFormatWritesAppointmentsOnly()
        {
            using (TempFolder temp = new TempFolder())
            using (var form = new global::qualeMex.qualeMex())
            {
                Run(form, temp, ".VCS Format");
                // Only the appointment yields a file, expected with the .ics extension; the mail
                // in the same folder is skipped.
                string[] written = Directory.GetFiles(Path.Combine(temp.Path, "out", "Inbox"));
                string calendar = File.ReadAllText(written.Single());
                Assert.Equal("meeting.ics", Path.GetFileName(written.Single()));
                Assert.Contains("SUMMARY:Team meeting", calendar);
                Assert.Contains("LOCATION:Room 4", calendar);
                Assert.Contains("DTSTART:20260310T140000Z", calendar);
            }
        }

        [Fact]
        public void BundleFormatWritesOneFilePerFolderWithEveryMessage()
        {
            using (TempFolder temp = new TempFolder())
            using (var form = new global::qualeMex.qualeMex())
            {
                Run(form, temp, ".VCF Format(One tdb for folder)");
                string bundle = File.ReadAllText(Path.Combine(temp.Path, "out", "Inbox", "Inbox.tdb"));
                // Two marker lines are expected, one for each item in Inbox, the appointment
                // included.
                Assert.Equal(2, bundle.Split('\n').Count(line => line.StartsWith("****Message Saved on")));
                Assert.Contains("Subject: Budget", bundle);
                Assert.Contains("Subject: Team meeting", bundle);
            }
        }

        [Fact]
        public void OutlookAppFormatHasNoBranchAndWritesNothing()
        {
            using (TempFolder temp = new TempFolder())
            using (var form = new global::qualeMex.qualeMex())
            {
                ExportMSGOptions dialog = Run(form, temp, ".Outlook App Format");
                // Not even a folder is created under out for this format.
                Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(temp.Path, "out")));
                // Not reported as done: the button still converts, and it is enabled again.
                Assert.Equal("Convert", Ui.Get<Button>(dialog, "btnClose").Text);
                Assert.True(Ui.Get<Button>(dialog, "btnClose").Enabled);
            }
        }

        [Fact]
        public void ConvertWithoutADestinationEnablesTheButtonAgain()
        {
            using (TempFolder temp = new TempFolder())
            using (var form = new global::qualeMex.qualeMex())
            {
                ExportMSGOptions dialog = Run(form, temp, ".EML Format");
                // The destination is cleared and the same dialog run again; only the button's
                // state afterwards is checked.
                Ui.Set(dialog, "DestinationFolderPath", null);
                Ui.Run(() => dialog.LoadData(null, null));
                Assert.True(Ui.Get<Button>(dialog, "btnClose").Enabled);
            }
        }

        [Fact]
        public void PstFormatCountsOnlyTheMessagesItAdded()
        {
            using (TempFolder temp = new TempFolder())
            using (var form = new global::qualeMex.qualeMex())
            {
                // Four files that are not messages sit beside the two real items in Inbox; the
                // count must stay 2.
                for (int i = 0; i < 4; i++)
                {
                    File.WriteAllText(Path.Combine(temp.Sub("msgs", "Inbox"), "broken" + i + ".msg"), "not a message");
                }
                ExportMSGOptions dialog = Run(form, temp, ".PST Format");
                Assert.Equal(2, Ui.Rows(Ui.Get<FastObjectListView>(dialog, "grdResult"))["Inbox"].saved_message_count);
            }
        }

        [Fact]
        public void CancelStopsTheExportBeforeTheNextFile()
        {
            using (TempFolder temp = new TempFolder())
            using (var form = new global::qualeMex.qualeMex())
            {
                form.AddFolder(Source(temp));
                ExportMSGOptions dialog = form.NewConversionDialog<ExportMSGOptions>();
                Ui.Set(dialog, "DestinationFolderPath", temp.Sub("out"));
                // The dialog is shown, not run through Run, so the export can be stopped while it
                // is still going.
                dialog.Show();
                Ui.Get<ComboBox>(dialog, "cmbExportType").SelectedItem = ".EML Format";
                // The user cancels as soon as the first folder starts loading.
                Ui.Get<Label>(dialog, "Label2").TextChanged += delegate
                {
                    // The handler can fire again after the dialog has closed, so it does nothing
                    // once the dialog is disposed.
                    if (!dialog.IsDisposed)
                    {
                        Ui.Call(dialog, "CancelExportOptions_Click", dialog, System.EventArgs.Empty);
                    }
                };
                Ui.Answering(DialogResult.Yes, delegate
                {
                    Ui.Call(dialog, "btnClose_Click", dialog, System.EventArgs.Empty);
                    // For three seconds, DoEvents handles queued window messages on this thread so
                    // the export's updates, and the cancel they trigger, can run before the
                    // assertions.
                    System.DateTime until = System.DateTime.Now.AddSeconds(3);
                    while (System.DateTime.Now < until)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(10);
                    }
                });
                Assert.True(dialog.IsDisposed);
                // The dialog must be closed and no .eml file written anywhere under out.
                Assert.Empty(Directory.GetFiles(Path.Combine(temp.Path, "out"), "*.eml", SearchOption.AllDirectories));
            }
        }

        [Fact]
        public void AddFolderTypesNewFoldersByTheFirstNewSegmentsName()
        {
            using (TempFolder temp = new TempFolder())
            using (ExportMSGOptions dialog = new ExportMSGOptions())
            {
                string sep = Path.DirectorySeparatorChar.ToString();
                dialog.CreatePST(Path.Combine(temp.Path, "a.pst"), "");
                dialog.AddFolder(sep + "Calendar" + sep + "Team", "");
                dialog.AddFolder(sep + "Contacts", "");
                dialog.AddFolder(sep + "Archive", "");
                // Unknown names such as Archive are expected to get IPF.Note, while the explicit
                // type "Diary" gives IPF.Journal, not a class named after the string.
                dialog.AddFolder(sep + "Old", "Diary");

                PersonalStorage store = Ui.Get<PersonalStorage>(dialog, "PSTStore");
                FolderInfo calendar = store.RootFolder.GetSubFolders().Single(f => f.DisplayName == "Calendar");
                Assert.Equal("IPF.Appointment", calendar.ContainerClass);
                Assert.Equal("IPF.Appointment", calendar.GetSubFolders().Single().ContainerClass);
                // Skip(1) passes over Calendar, which expects the root's subfolders to be listed
                // in the order they were added.
                Assert.Equal(new[] { "Contacts:IPF.Contact", "Archive:IPF.Note", "Old:IPF.Journal" },
                    store.RootFolder.GetSubFolders().Skip(1).Select(f => f.DisplayName + ":" + f.ContainerClass));
            }
        }
    }
}
