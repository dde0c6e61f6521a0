using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Aspose.Email.Storage.Pst;
using Welbelix;
using Xunit;

namespace qualeMex.Tests
{
    public class ExportNSFOptionsTests
    {
        private static readonly string Sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mail.nsf");

        /// <summary>Opens the sample database in the main window, unticks the Projects folder,
        /// opens the dialog as the menu does, picks the output folder and clicks start.</summary>
        private static ExportNSFOptions Run(global::qualeMex.qualeMex form, string output)
        {
            form.OpenNotesDatabase(Sample);
            Ui.Get<TreeView>(form, "A6ZZXEf4Gm").Nodes.Cast<TreeNode>().Single(n => n.Text == "Projects").Checked = false;
            ExportNSFOptions dialog = form.NewExportNSFOptions();
            dialog.tempPath = Path.Combine(output, "temp") + Path.DirectorySeparatorChar;
            dialog.Show();
            Ui.Set(dialog, "outputPath", output);
            Ui.Start(dialog, "b6awi2MmwB", delegate
            {
                Thread worker = Ui.Get<Thread>(dialog, "exportThread");
                return worker != null && !worker.IsAlive;
            });
            return dialog;
        }

        [Fact]
        public void TheWorkerMakesAFolderPerTickedViewAndLogsEach()
        {
            using (TempFolder temp = new TempFolder())
            using (var form = new global::qualeMex.qualeMex())
            using (ExportNSFOptions dialog = Run(form, temp.Path))
            {
                string[] folders = Directory.GetDirectories(temp.Path).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
                Assert.Equal(new[] { "($Inbox)", ".QKOpeU84m", ".Uc0nA4Yxn", ".c2xpuXfZr", "temp" }, folders);
                var rows = Ui.Get<FastObjectListView>(dialog, "listview").Items.Cast<ListViewItem>().Select(i => (savingLogProgress)i.Tag).ToList();
                Assert.Equal(new[] { ".QKOpeU84m", ".c2xpuXfZr", ".Uc0nA4Yxn", "($Inbox)" }, rows.Select(r => r.folder_path));
                Assert.Equal(2, rows.Last().saved_message_count);
                Assert.Equal(".626", Ui.Get<Button>(dialog, "buploadbutton").Text);
            }
        }

        [Fact]
        public void TheWorkerTakesOutEachMailsAttachmentsIntoItsRowsTempFolder()
        {
            using (TempFolder temp = new TempFolder())
            using (var form = new global::qualeMex.qualeMex())
            using (Run(form, temp.Path))
            {
                Assert.Equal("Q1;100\nQ2;120\n", File.ReadAllText(Path.Combine(temp.Path, "temp", "1", "budget.xls")));
                Assert.False(Directory.Exists(Path.Combine(temp.Path, "temp", "2")));
            }
        }
    
        [Fact]
        public void CancelEndsTheRunBeforeTheNextFolderAndClosesTheDialog()
        {
            using (TempFolder temp = new TempFolder())
            using (var form = new global::qualeMex.qualeMex())
            {
                form.OpenNotesDatabase(Sample);
                ExportNSFOptions dialog = form.NewExportNSFOptions();
                dialog.Show();
                Ui.Set(dialog, "outputPath", temp.Path);
                // Cancel asks first; "No" keeps the dialog.
                Ui.Answering(DialogResult.No, () => Ui.Call(dialog, "btnNo_Click", dialog, EventArgs.Empty));
                Assert.False(dialog.IsDisposed);
                Ui.Set(dialog, "tILnf6rT7b", 1);
                Ui.Run(() => dialog.CallToChildThread());
                Assert.Empty(Directory.GetDirectories(temp.Path));
                Assert.True(dialog.IsDisposed);
            }
        }

        [Fact]
        public void WriteMimeFileWritesHeadersAttachmentsAndATextBody()
        {
            using (TempFolder temp = new TempFolder())
            using (ExportNSFOptions dialog = new ExportNSFOptions())
            {
                string attachment = Path.Combine(temp.Path, "notes.txt");
                File.WriteAllText(attachment, "minutes");
                string path = Path.Combine(temp.Path, "m.eml");
                Ui.Call(dialog, "WriteMimeFile", path, "", "Hello Bob", ".1298", attachment, "alice@example.com", "bob@example.com", "2026-03-01 09:30", "Minutes");

                MimeKit.MimeMessage message = MimeKit.MimeMessage.Load(path);
                Assert.Equal("alice@example.com", message.From.Mailboxes.Single().Address);
                Assert.Equal("bob@example.com", message.To.Mailboxes.Single().Address);
                Assert.Equal("Minutes", message.Subject);
                Assert.Equal(new DateTime(2026, 3, 1, 9, 30, 0), message.Date.DateTime);
                Assert.Equal("notes.txt", message.Attachments.Single().ContentDisposition.FileName);
                Assert.Equal("Hello Bob", message.TextBody);

                // A missing recipient list leaves nothing written.
                string none = Path.Combine(temp.Path, "none.eml");
                Ui.Call(dialog, "WriteMimeFile", none, "", "x", ".1298", "", "alice@example.com", null, "", "x");
                Assert.False(File.Exists(none));
            }
        }

        [Fact]
        public void GetNodeFromPathFindsANodeByItsFullPathAtAnyDepth()
        {
            using (ExportNSFOptions dialog = new ExportNSFOptions())
            using (TreeView tree = new TreeView { PathSeparator = "/" })
            {
                TreeNode b = tree.Nodes.Add("A").Nodes.Add("B");
                TreeNode c = tree.Nodes.Add("C");
                Assert.Same(b, dialog.GetNodeFromPath(tree.Nodes, "A/B"));
                Assert.Same(c, dialog.GetNodeFromPath(tree.Nodes, "C"));
                Assert.Null(dialog.GetNodeFromPath(tree.Nodes, "B"));
            }
        }

        [Fact]
        public void CreatePSTStartsANumberedStoreForEachSplitPartAndTheSizeIsInMegabytes()
        {
            using (TempFolder temp = new TempFolder())
            using (ExportNSFOptions dialog = new ExportNSFOptions())
            {
                Ui.Set(dialog, "rPHnQUVy6V", "UCS");
                Ui.Set(dialog, "outputPath", temp.Path);
                Ui.Get<CheckBox>(dialog, "cbproxy").Checked = true;
                dialog.CreatePST();
                string first = Ui.Get<string>(dialog, "pstPath");
                dialog.CreatePST();
                string second = Ui.Get<string>(dialog, "pstPath");

                Assert.Contains(".TU2pBt9tO0.f0pp3outy", first);
                Assert.Contains(".TU2pBt9tO1.f0pp3outy", second);
                using (PersonalStorage store = PersonalStorage.FromFile(first))
                {
                    Assert.Equal(7, store.RootFolder.GetSubFolders().Count);
                }
                Assert.True(File.Exists(second));

                Ui.Get<TextBox>(dialog, "tbpopport").Text = "3000";
                Ui.Call(dialog, "EDBExportOption_SplitSize");
                Assert.Equal(3000L * 1024 * 1024, Ui.Get<long>(dialog, "YwpnvBpuOs"));
            }
        }
    }
}
