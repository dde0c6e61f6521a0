using System.Drawing;
using System.Windows.Forms;

namespace qualeMex
{
    public partial class qualeMex : Form
    {
        private System.ComponentModel.IContainer components = null;

        private TreeView treeViewFolders;

        private ImageList imageListFolders;

        private ProgressBar progressBar;

        private Label labelStatus;

        private Label labelDatabaseStatus;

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
            this.treeViewFolders = new TreeView();
            this.imageListFolders = new ImageList(this.components);
            this.progressBar = new ProgressBar();
            this.labelStatus = new Label();
            this.labelDatabaseStatus = new Label();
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
            this.treeViewFolders.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.treeViewFolders.CheckBoxes = true;
            this.treeViewFolders.ImageIndex = 0;
            this.treeViewFolders.ImageList = this.imageListFolders;
            this.treeViewFolders.Location = new Point(12, 32);
            this.treeViewFolders.Name = "treeViewFolders";
            this.treeViewFolders.PathSeparator = System.IO.Path.DirectorySeparatorChar.ToString();
            this.treeViewFolders.SelectedImageIndex = 0;
            this.treeViewFolders.Size = new Size(600, 380);
            this.treeViewFolders.TabIndex = 0;
            this.progressBar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.progressBar.Location = new Point(12, 440);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(600, 18);
            this.progressBar.TabIndex = 1;
            this.labelStatus.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new Point(12, 420);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new Size(0, 13);
            this.labelStatus.TabIndex = 2;
            this.labelDatabaseStatus.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.labelDatabaseStatus.AutoSize = true;
            this.labelDatabaseStatus.Location = new Point(12, 464);
            this.labelDatabaseStatus.Name = "labelDatabaseStatus";
            this.labelDatabaseStatus.Size = new Size(0, 13);
            this.labelDatabaseStatus.TabIndex = 3;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(624, 486);
            base.Controls.Add(this.labelDatabaseStatus);
            base.Controls.Add(this.labelStatus);
            base.Controls.Add(this.progressBar);
            base.Controls.Add(this.treeViewFolders);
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
