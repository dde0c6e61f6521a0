using System.Drawing;
using System.Windows.Forms;

namespace qualeMex
{
    public partial class qualeMex : Form
    {
        private System.ComponentModel.IContainer components = null;

        private TreeView A6ZZXEf4Gm;

        private ImageList imageListFolders;

        private ProgressBar fJj6Ig5Sqk;

        private Label qmqZi9Nvc3;

        private Label PAm66PteJU;

        private MenuStrip menuStrip1;

        private ToolStripMenuItem fileToolStripMenuItem;

        private ToolStripMenuItem addFolderToolStripMenuItem;

        private ToolStripMenuItem addMboxFilesToolStripMenuItem;

        private ToolStripMenuItem openNotesDatabaseToolStripMenuItem;

        private ToolStripMenuItem openPstToolStripMenuItem;

        private ToolStripMenuItem openDatabaseToolStripMenuItem;

        private ToolStripMenuItem convertToolStripMenuItem;

        private ToolStripMenuItem exportEmlToolStripMenuItem;

        private ToolStripMenuItem exportMsgToolStripMenuItem;

        private ToolStripMenuItem exportMboxToolStripMenuItem;

        private ToolStripMenuItem exportNotesToolStripMenuItem;

        private ToolStripMenuItem saveMailboxToolStripMenuItem;

        private string[] firstGroupFields2010;

        private string[] secondGroupFields2010;

        public qualeMex()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.A6ZZXEf4Gm = new TreeView();
            this.imageListFolders = new ImageList(this.components);
            this.fJj6Ig5Sqk = new ProgressBar();
            this.qmqZi9Nvc3 = new Label();
            this.PAm66PteJU = new Label();
            this.menuStrip1 = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.addFolderToolStripMenuItem = new ToolStripMenuItem();
            this.addMboxFilesToolStripMenuItem = new ToolStripMenuItem();
            this.openNotesDatabaseToolStripMenuItem = new ToolStripMenuItem();
            this.openPstToolStripMenuItem = new ToolStripMenuItem();
            this.openDatabaseToolStripMenuItem = new ToolStripMenuItem();
            this.convertToolStripMenuItem = new ToolStripMenuItem();
            this.exportEmlToolStripMenuItem = new ToolStripMenuItem();
            this.exportMsgToolStripMenuItem = new ToolStripMenuItem();
            this.exportMboxToolStripMenuItem = new ToolStripMenuItem();
            this.exportNotesToolStripMenuItem = new ToolStripMenuItem();
            this.saveMailboxToolStripMenuItem = new ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            this.menuStrip1.Items.AddRange(new ToolStripItem[] { this.fileToolStripMenuItem, this.convertToolStripMenuItem });
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(624, 24);
            this.menuStrip1.TabIndex = 4;
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.openPstToolStripMenuItem, this.openDatabaseToolStripMenuItem, this.addFolderToolStripMenuItem, this.addMboxFilesToolStripMenuItem, this.openNotesDatabaseToolStripMenuItem });
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "&File";
            this.addFolderToolStripMenuItem.Name = "addFolderToolStripMenuItem";
            this.addFolderToolStripMenuItem.Text = "Add &folder of message files...";
            this.addFolderToolStripMenuItem.Click += this.addFolderToolStripMenuItem_Click;
            this.addMboxFilesToolStripMenuItem.Name = "addMboxFilesToolStripMenuItem";
            this.addMboxFilesToolStripMenuItem.Text = "Add MBO&X files...";
            this.addMboxFilesToolStripMenuItem.Click += this.addMboxFilesToolStripMenuItem_Click;
            this.openPstToolStripMenuItem.Name = "openPstToolStripMenuItem";
            this.openPstToolStripMenuItem.Text = "Open &PST...";
            this.openPstToolStripMenuItem.Click += this.openPstToolStripMenuItem_Click;
            this.openDatabaseToolStripMenuItem.Name = "openDatabaseToolStripMenuItem";
            this.openDatabaseToolStripMenuItem.Text = "Open &Exchange database...";
            this.openDatabaseToolStripMenuItem.Click += this.openDatabaseToolStripMenuItem_Click;
            this.openNotesDatabaseToolStripMenuItem.Name = "openNotesDatabaseToolStripMenuItem";
            this.openNotesDatabaseToolStripMenuItem.Text = "Open &Notes database...";
            this.openNotesDatabaseToolStripMenuItem.Click += this.openNotesDatabaseToolStripMenuItem_Click;
            this.convertToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.exportEmlToolStripMenuItem, this.exportMsgToolStripMenuItem, this.exportMboxToolStripMenuItem, this.exportNotesToolStripMenuItem, this.saveMailboxToolStripMenuItem });
            this.convertToolStripMenuItem.Name = "convertToolStripMenuItem";
            this.convertToolStripMenuItem.Text = "&Convert";
            this.exportEmlToolStripMenuItem.Name = "exportEmlToolStripMenuItem";
            this.exportEmlToolStripMenuItem.Text = "&EML files...";
            this.exportEmlToolStripMenuItem.Click += this.exportEmlToolStripMenuItem_Click;
            this.exportMsgToolStripMenuItem.Name = "exportMsgToolStripMenuItem";
            this.exportMsgToolStripMenuItem.Text = "&MSG files...";
            this.exportMsgToolStripMenuItem.Click += this.exportMsgToolStripMenuItem_Click;
            this.exportMboxToolStripMenuItem.Name = "exportMboxToolStripMenuItem";
            this.exportMboxToolStripMenuItem.Text = "M&BOX files or message folders...";
            this.exportMboxToolStripMenuItem.Click += this.exportMboxToolStripMenuItem_Click;
            this.exportNotesToolStripMenuItem.Name = "exportNotesToolStripMenuItem";
            this.exportNotesToolStripMenuItem.Text = "&Notes database...";
            this.exportNotesToolStripMenuItem.Click += this.exportNotesToolStripMenuItem_Click;
            this.saveMailboxToolStripMenuItem.Name = "saveMailboxToolStripMenuItem";
            this.saveMailboxToolStripMenuItem.Text = "Exchange &mailboxes...";
            this.saveMailboxToolStripMenuItem.Click += this.saveMailboxToolStripMenuItem_Click;
            this.imageListFolders.ColorDepth = ColorDepth.Depth32Bit;
            this.imageListFolders.ImageSize = new Size(16, 16);
            // Fourteen blank placeholder icons, one for each index GetFolderImageIndex returns.
            for (int i = 0; i < 14; i++)
            {
                this.imageListFolders.Images.Add(new Bitmap(16, 16));
            }
            this.A6ZZXEf4Gm.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.A6ZZXEf4Gm.CheckBoxes = true;
            this.A6ZZXEf4Gm.ImageIndex = 0;
            this.A6ZZXEf4Gm.ImageList = this.imageListFolders;
            this.A6ZZXEf4Gm.Location = new Point(12, 32);
            this.A6ZZXEf4Gm.Name = "A6ZZXEf4Gm";
            this.A6ZZXEf4Gm.PathSeparator = System.IO.Path.DirectorySeparatorChar.ToString();
            this.A6ZZXEf4Gm.SelectedImageIndex = 0;
            this.A6ZZXEf4Gm.Size = new Size(600, 380);
            this.A6ZZXEf4Gm.TabIndex = 0;
            this.fJj6Ig5Sqk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.fJj6Ig5Sqk.Location = new Point(12, 440);
            this.fJj6Ig5Sqk.Name = "fJj6Ig5Sqk";
            this.fJj6Ig5Sqk.Size = new Size(600, 18);
            this.fJj6Ig5Sqk.TabIndex = 1;
            this.qmqZi9Nvc3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.qmqZi9Nvc3.AutoSize = true;
            this.qmqZi9Nvc3.Location = new Point(12, 420);
            this.qmqZi9Nvc3.Name = "qmqZi9Nvc3";
            this.qmqZi9Nvc3.Size = new Size(0, 13);
            this.qmqZi9Nvc3.TabIndex = 2;
            this.PAm66PteJU.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.PAm66PteJU.AutoSize = true;
            this.PAm66PteJU.Location = new Point(12, 464);
            this.PAm66PteJU.Name = "PAm66PteJU";
            this.PAm66PteJU.Size = new Size(0, 13);
            this.PAm66PteJU.TabIndex = 3;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(624, 486);
            base.Controls.Add(this.PAm66PteJU);
            base.Controls.Add(this.qmqZi9Nvc3);
            base.Controls.Add(this.fJj6Ig5Sqk);
            base.Controls.Add(this.A6ZZXEf4Gm);
            base.Controls.Add(this.menuStrip1);
            base.MainMenuStrip = this.menuStrip1;
            base.Name = "qualeMex";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "qualeMex";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
