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
            this.SuspendLayout();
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
            base.Name = "qualeMex";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "qualeMex";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
