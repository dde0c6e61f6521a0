/*
 * The export dialog's state and helpers: Start fixes the output format and folder and runs the
 * background worker, and Stop only raises the interrupt flag. A folder's message headers are read
 * once, on demand, from the database's Message table through the main window's ReadRows, each
 * tagged with the attachment table name for the Exchange version. A message whose body and
 * attachments have been filled is written as an EML file, which can then be loaded into the
 * current PST folder or saved as a Unicode MSG. InitializeComponent lays out the controls and
 * wires the buttons, the form's Load and the worker's DoWork.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Aspose.Email;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;
using Microsoft.Isam.Esent.Interop;

namespace qualeMex
{
    public partial class SaveMailbox : Form
    {
        private string PosRbVaFsq;

        private List<string> specialCharacters;

        private string attachmentTableName20032007 = "";

        private List<ExMailBoxDetailsClass> allMailBoxDetails = new List<ExMailBoxDetailsClass>();

        private List<ExMailBoxFolderTreeClass> allMailboxFolderTreeList = new List<ExMailBoxFolderTreeClass>();

        private List<ExMailBoxTableList> allTableList;

        private object exVeddbSession;

        private JET_SESID exVeddbSessid;

        private object exVeddbInstance;

        private JET_DBID exVeddbDbid;

        private string exVedsAppData;

        private JET_SESID jetSession;

        private Hashtable hashListOfTables = new Hashtable();

        private qualeMex mailBoxRecovery;

        private bool isPublicDatabase;

        private string pstFolderPath;

        private List<ExMailHeaderClass> messageHeaderCol;

        private string[] MS1RPsYAKj;

        private string HRkRry8PKa;

        private string GHnRiDRPRh;

        private string mv5RTI3e6q;

        private string sZ5Ryy6i1o;

        private string WSlRa2tH7K;

        private string eKdR8jIRhA;

        private string CLrRXw6719;

        private PersonalStorage pstStore;

        private FolderInfo currentPstFolder;

        private TreeView folderTreeView;

        private bool _isinterupt;

        /// <summary>
        /// Stays "pst" until Start sets it from the format list.
        /// </summary>
        private string _filetype = "pst";

        private savingLogProgress logRow;

        private List<ExMailBoxDetailsClass> selectedMailboxes;

        private List<savingLogProgress> loggingDetails;

        private long pstGenerationsize;

        /// <summary>
        /// ReadData passes this to GetAttachmentTableName, which only knows 2003, 2007, 2010 and
        /// 2013.
        /// </summary>
        internal int exchangeVersion;

        internal string EDBFilePath = "";

        internal Product pd;

        private IContainer components;

        private ComboBox cmbFileType;

        private Label SdpRAWGPcD;

        private Button btnClose;

        private TextBox txtOutputFolder;

        private Button btnBrowse;

        private Button btnStart;

        private Button btnStop;

        private ProgressBar progressBar2;

        private ProgressBar progressBarHoldDisplay;

        private Label lblStatus;

        private Label lblProgressValue;

        private Label lblMailSubject;

        private Label lblHoldDisplay;

        private Label lblBackupStatus;

        private BrightIdeasSoftware.FastObjectListView loggingGrid;

        private BrightIdeasSoftware.OLVColumn olvColumnMailbox;

        private BrightIdeasSoftware.OLVColumn olvColumnFolder;

        private BrightIdeasSoftware.OLVColumn olvColumnLoaded;

        private BrightIdeasSoftware.OLVColumn olvColumnSaved;

        private BackgroundWorker backgroundWorker1;

        /// <summary>Starts the backup in the format chosen in the list: its first entry is a PST
        /// file per mailbox, the others name their file type.</summary>
        private void btnStartClick(object sender, EventArgs e)
        {
            // RunWorkerAsync throws on a busy worker, so a second Start during an export is
            // ignored.
            if (this.backgroundWorker1.IsBusy)
            {
                return;
            }
            // Index 0, and -1 when nothing is chosen, mean PST; any other entry gives its lowered
            // text, e.g. "MBOX" becomes "mbox".
            this._filetype = this.cmbFileType.SelectedIndex <= 0 ? "pst" : this.cmbFileType.Text.ToLower();
            this.pstFolderPath = this.txtOutputFolder.Text;
            // Reset here so that a Stop from an earlier run does not end the new one.
            this._isinterupt = false;
            this.backgroundWorker1.RunWorkerAsync();
        }

        private void btnStopClick(object sender, EventArgs e)
        {
            // Only the flag changes; the worker is not cancelled through the BackgroundWorker.
            this._isinterupt = true;
        }

        /// <summary>Drops the characters a file or folder name cannot hold; path separators stay.</summary>
        private static string MakeValidFileName(string name)
        {
            // Control characters and :*?"<>| are removed, e.g. "Re: a*b?" becomes "Re ab"; slashes
            // stay, so a whole relative path can pass through.
            return new string(name.Where(c => !char.IsControl(c) && ":*?\"<>|".IndexOf(c) < 0).ToArray());
        }

        private static void CreateExportFolder(string path)
        {
            // CreateDirectory also makes missing parents and does nothing for an existing folder.
            Directory.CreateDirectory(path);
        }

        /// <summary>The attachment table of a 2003 or 2007 database, or the name that the
        /// attachment and property tables of a 2010 or 2013 database start with.</summary>
        private string GetAttachmentTableName(int version, string kind)
        {
            // 2003 and 2007 share one table whose name is held by the form; 2010 and 2013 get a
            // name prefix, and any other version gets "".
            if (version == 2003 || version == 2007)
            {
                return this.AttachmentTableName20032007;
            }
            if (version == 2010 || version == 2013)
            {
                return kind == "ATTACHMENT2TableName" ? "Attachment2_" : "Attachment_";
            }
            return "";
        }

        /// <summary>Reads a folder's message headers from the database's message table, numbered
        /// from 0 in table order.</summary>
        private void ReadData(ExMailBoxFolderTreeClass folder)
        {
            // The order fixes the indexes below: row[0] is matched against the folder id, and
            // row[8] is the attachment state.
            string[] columns = { "FOLDER_ID", "SEEKKEY", "TYPE", "SUBJECT", "DATE", "FROM", "TO", "CC", "ATTSTAT" };
            List<ExMailHeaderClass> headers = new List<ExMailHeaderClass>();
            // The whole Message table is read and filtered in memory; if the table cannot be read,
            // ReadRows yields no rows and the folder gets an empty list.
            foreach (string[] row in this.MailBoxRecovery.ReadRows(this.ExVeddbSessid, this.ExVeddbDbid, "Message", columns).Where(r => r[0] == folder.ID))
            {
                // szNo takes the count before the add, so the first header is 0 and the second is
                // 1.
                headers.Add(new ExMailHeaderClass
                {
                    szNo = headers.Count,
                    szSEEKKEY = row[1],
                    szTYPE = row[2],
                    szSubject = row[3],
                    szDate = row[4],
                    szFrom = row[5],
                    szTo = row[6],
                    szCC = row[7],
                    szATTSTAT = row[8],
                    AttachmentTableName = this.GetAttachmentTableName(this.exchangeVersion, "ATTACHMENTTableName")
                });
            }
            // An empty list is still assigned, so a non-null list marks the folder as read and it
            // is not read again.
            folder.MessageHeaderList = headers;
        }

        /// <summary>Reads a folder's messages when they have not been read yet.</summary>
        private void SaveMailDynamically(int version, string arguments, ExMailBoxFolderTreeClass folder)
        {
            // Null means the folder has not been read yet.
            if (folder.MessageHeaderList == null)
            {
                this.ReadData(folder);
            }
        }

        /// <summary>Writes a message as an .eml file: sender, recipients, subject, date, its HTML
        /// body and attachments.</summary>
        private void GetEmailBody(string path, ExMailHeaderClass email)
        {
            MapiMessage message = new MapiMessage();
            MimeKit.InternetAddressList from;
            // An empty or unparsable sender leaves the sender unset; only the first mailbox of the
            // list is used.
            if (MimeKit.InternetAddressList.TryParse(email.szFrom ?? "", out from) && from.Mailboxes.Any())
            {
                message.SenderName = from.Mailboxes.First().Name;
                message.SenderEmailAddress = from.Mailboxes.First().Address;
            }
            // To and CC go through the same parse, each adding its recipients with its own
            // recipient type; an unparsable field adds none.
            foreach (var recipients in new[] { Tuple.Create(email.szTo, MapiRecipientType.MAPI_TO), Tuple.Create(email.szCC, MapiRecipientType.MAPI_CC) })
            {
                MimeKit.InternetAddressList list;
                if (MimeKit.InternetAddressList.TryParse(recipients.Item1 ?? "", out list))
                {
                    foreach (MimeKit.MailboxAddress mailbox in list.Mailboxes)
                    {
                        message.Recipients.Add(mailbox.Address, mailbox.Name, recipients.Item2);
                    }
                }
            }
            message.Subject = email.szSubject;
            DateTime date;
            // With an unparsable date, both the submit time and the delivery time stay unset.
            if (DateTime.TryParse(email.szDate, out date))
            {
                message.ClientSubmitTime = message.DeliveryTime = date;
            }
            // MessageBody must already be filled, as ExtractMessageData does; here it is null
            // until then. The body is always set as HTML.
            message.SetBodyContent(email.MessageBody.MessageBody, BodyContentType.Html);
            foreach (KeyValuePair<string, byte[]> attachment in email.MessageBody.Attachments)
            {
                message.Attachments.Add(attachment.Key, attachment.Value);
            }
            // The folder of path must exist; CreateExportFolder makes it.
            message.Save(path, SaveOptions.DefaultEml);
        }

        private void SaveInOutLookPST(string emlPath)
        {
            // currentPstFolder must be set before this call; the message is reloaded from the EML
            // file written by GetEmailBody.
            this.currentPstFolder.AddMessage(MapiMessage.Load(emlPath));
        }

        private void SaveInMSGFile(string emlPath, string destination, string fileType)
        {
            // destination and fileType come from the caller; the message is saved as Unicode MSG
            // from the EML file.
            MapiMessage.Load(emlPath).Save(destination, SaveOptions.DefaultMsgUnicode);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The format list's first entry is the one btnStartClick treats as PST by its index 0, so
        /// the order of the entries matters.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.cmbFileType = new ComboBox();
            this.SdpRAWGPcD = new Label();
            this.btnClose = new Button();
            this.txtOutputFolder = new TextBox();
            this.btnBrowse = new Button();
            this.btnStart = new Button();
            this.btnStop = new Button();
            this.progressBar2 = new ProgressBar();
            this.progressBarHoldDisplay = new ProgressBar();
            this.lblStatus = new Label();
            this.lblProgressValue = new Label();
            this.lblMailSubject = new Label();
            this.lblHoldDisplay = new Label();
            this.lblBackupStatus = new Label();
            this.loggingGrid = new BrightIdeasSoftware.FastObjectListView();
            this.olvColumnMailbox = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnFolder = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnLoaded = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnSaved = new BrightIdeasSoftware.OLVColumn();
            this.backgroundWorker1 = new BackgroundWorker();
            this.loggingGrid.BeginInit();
            this.SuspendLayout();
            this.txtOutputFolder.Location = new Point(12, 12);
            this.txtOutputFolder.Name = "txtOutputFolder";
            this.txtOutputFolder.ReadOnly = true;
            this.txtOutputFolder.Size = new Size(510, 20);
            this.txtOutputFolder.TabIndex = 0;
            this.btnBrowse.Location = new Point(528, 10);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new Size(95, 24);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.Click += this.btnBrowseClick;
            this.cmbFileType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbFileType.Items.AddRange(new object[] { N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2664), "MSG", "EML", "MBOX", "VCF", "ICS", "CLOUDPST", "THUNDERBIRD" });
            this.cmbFileType.Location = new Point(12, 42);
            this.cmbFileType.Name = "cmbFileType";
            this.cmbFileType.Size = new Size(611, 21);
            this.cmbFileType.TabIndex = 2;
            this.loggingGrid.AllColumns.Add(this.olvColumnMailbox);
            this.loggingGrid.AllColumns.Add(this.olvColumnFolder);
            this.loggingGrid.AllColumns.Add(this.olvColumnLoaded);
            this.loggingGrid.AllColumns.Add(this.olvColumnSaved);
            this.loggingGrid.Columns.AddRange(new ColumnHeader[] { this.olvColumnMailbox, this.olvColumnFolder, this.olvColumnLoaded, this.olvColumnSaved });
            this.loggingGrid.FullRowSelect = true;
            this.loggingGrid.GridLines = true;
            this.loggingGrid.Location = new Point(12, 72);
            this.loggingGrid.Name = "loggingGrid";
            this.loggingGrid.Size = new Size(611, 250);
            this.loggingGrid.TabIndex = 3;
            this.loggingGrid.View = View.Details;
            this.olvColumnMailbox.AspectName = "mailbox_name";
            this.olvColumnMailbox.Text = "Mailbox Name";
            this.olvColumnMailbox.Width = 123;
            this.olvColumnFolder.AspectName = "folder_path";
            this.olvColumnFolder.Text = "Folder Path";
            this.olvColumnFolder.Width = 181;
            this.olvColumnLoaded.AspectName = "loaded_message_count";
            this.olvColumnLoaded.Text = "Loaded Messages";
            this.olvColumnLoaded.Width = 150;
            this.olvColumnSaved.AspectName = "saved_message_count";
            this.olvColumnSaved.Text = "Saved Messages";
            this.olvColumnSaved.Width = 100;
            this.lblStatus.Location = new Point(12, 330);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(611, 16);
            this.lblMailSubject.Location = new Point(12, 350);
            this.lblMailSubject.Name = "lblMailSubject";
            this.lblMailSubject.Size = new Size(560, 16);
            this.lblProgressValue.Location = new Point(578, 350);
            this.lblProgressValue.Name = "lblProgressValue";
            this.lblProgressValue.Size = new Size(45, 16);
            this.progressBar2.Location = new Point(12, 370);
            this.progressBar2.Name = "progressBar2";
            this.progressBar2.Size = new Size(611, 18);
            this.lblBackupStatus.Location = new Point(12, 396);
            this.lblBackupStatus.Name = "lblBackupStatus";
            this.lblBackupStatus.Size = new Size(560, 16);
            this.lblHoldDisplay.Location = new Point(578, 396);
            this.lblHoldDisplay.Name = "lblHoldDisplay";
            this.lblHoldDisplay.Size = new Size(45, 16);
            this.progressBarHoldDisplay.Location = new Point(12, 416);
            this.progressBarHoldDisplay.Name = "progressBarHoldDisplay";
            this.progressBarHoldDisplay.Size = new Size(611, 18);
            this.SdpRAWGPcD.AutoSize = true;
            this.SdpRAWGPcD.ForeColor = Color.Teal;
            this.SdpRAWGPcD.Location = new Point(12, 456);
            this.SdpRAWGPcD.Name = "SdpRAWGPcD";
            this.SdpRAWGPcD.Text = "Version :";
            this.btnStart.Location = new Point(330, 446);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new Size(95, 32);
            this.btnStart.TabIndex = 4;
            this.btnStart.Text = "Start";
            this.btnStart.Click += this.btnStartClick;
            this.btnStop.Location = new Point(429, 446);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new Size(95, 32);
            this.btnStop.TabIndex = 5;
            this.btnStop.Text = "Stop";
            this.btnStop.Click += this.btnStopClick;
            this.btnClose.Location = new Point(528, 446);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(95, 32);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Close";
            this.btnClose.Click += this.btnCloseClick;
            this.backgroundWorker1.DoWork += this.saveMailBoxBackgroundProcess;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Lavender;
            base.ClientSize = new Size(635, 490);
            base.Controls.AddRange(new Control[] { this.txtOutputFolder, this.btnBrowse, this.cmbFileType, this.loggingGrid, this.lblStatus, this.lblMailSubject, this.lblProgressValue, this.progressBar2, this.lblBackupStatus, this.lblHoldDisplay, this.progressBarHoldDisplay, this.SdpRAWGPcD, this.btnStart, this.btnStop, this.btnClose });
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "SaveMailbox";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Save Mailbox";
            base.Load += this.frmSavePSTLoad;
            this.loggingGrid.EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
