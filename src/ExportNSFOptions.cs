/*
 * Defines the layout and backing state of a fixed-size dialog. The dialog holds a disabled path
 * box with a browse button, a default-folder drop-down, a file-type drop-down, a size box with a
 * check box, a virtual-mode object list of messages, and a progress bar with a status label.
 * InitializeComponent builds and positions every control and wires its events to handlers in the
 * rest of the class. The public properties read and write private fields with no checks, so other
 * code can hand the form a Notes database, folder lists, a product, a tree view and a temp path.
 * The only handler shown stores the chosen default folder.
 */
using BrightIdeasSoftware;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Management;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using Aspose.Email.Storage.Pst;
using Domino;
using qualeMex;

namespace qualeMex
{
    public partial class  
ExportNSFOptions : Form
    {
       /// <summary>
       /// Frees the components container only on an explicit dispose (disposing true), not during
       /// finalization, and then always lets the base Form release its own resources.
       /// </summary>
       protected override void  
Dispose(bool  disposing)
        {
            if (disposing  == true && components  != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control first, then suspends layout on the group box and the form and
        /// calls BeginInit on the list view. All later property changes are applied as one batch.
        /// EndInit and ResumeLayout must stay after the last setting and Controls.Add, or layout
        /// runs against half-configured controls.
        /// </summary>
        private 
void  InitializeComponent()
        {
            ComponentResourceManager  resources  = new ComponentResourceManager(typeof(ExportNSFOptions));
            tbOutputPath  = new TextBox();
            tbSplitSize  = new TextBox();
            cbSplit  = new CheckBox();
            gbProxy  = new GroupBox();
            btnBrowse  = new Button();
            lbproxy  = new LinkLabel();
            pbar  = new ProgressBar();
            lblStatus  = new Label();
            folderBrowserDialog1  = new FolderBrowserDialog();
            lblpopport  = new LinkLabel();
            btnexit  = new Button();
            buploadbutton  = new Button();
            comboBox_deFolder  = new ComboBox();
            label3  = new Label();
            lblpstsize  = new Label();
            listview  = new FastObjectListView();
            columnFileName  = new OLVColumn();
            columnSubject  = new OLVColumn();
            columnFrom  = new OLVColumn();
            columnSentDate  = new OLVColumn();
            kaimara  = new Label();
            comboBox_fileType  = new ComboBox();
            gbProxy.SuspendLayout();
                        ((ISupportInitialize)(this.listview  )).BeginInit();
            this.SuspendLayout();
            // 
            // tbOutputPath
            // 
            tbOutputPath.Enabled  = false;
            tbOutputPath.Location  = new Point(11, 16);
            tbOutputPath.Multiline  = true;
            tbOutputPath.Name  = "userEMaiAd";
            tbOutputPath.Size  = new Size(470, 25);
            tbOutputPath.TabIndex = (5
) ; 
 
            // 
            // tbSplitSize
            // 
            tbSplitSize.Location  = new Point(116, 143);
            tbSplitSize.Name  = "tbpopport";
            tbSplitSize.Size  = new Size(58, 20);
            tbSplitSize.TabIndex = (5
) ; 
            tbSplitSize.TextChanged  += (txtSplitSize_Validating
) ; 
 
            
            // 
            // cbSplit
            // 
            cbSplit.AutoSize  = true;
            cbSplit.BackColor  = Color.Transparent;
            cbSplit.Location  = new Point(12, 146);
            cbSplit.Name  = "cbproxy";
            cbSplit.Size  = new Size(98, 17);
            cbSplit.TabIndex = (4
) ; 
            cbSplit.Text  = "Provide Proxy Server ";
            cbSplit.UseVisualStyleBackColor  = false;
            // 
            // gbProxy
            // 
            gbProxy.BackColor  = Color.Transparent;
            gbProxy.Controls .Add  (btnBrowse    );
            gbProxy.Controls .Add  (tbOutputPath    );
            gbProxy.Location  = new Point(13, 33);
            gbProxy.Name  = "gbProxy";
            gbProxy.Size  = new Size(597, 56);
            gbProxy.TabIndex  = 12;
            gbProxy.TabStop  = false;
            // 
            // btnBrowse
            // 
            btnBrowse.ImageAlign  = ContentAlignment.MiddleLeft;
            btnBrowse.Location  = new Point(487, 16);
            btnBrowse.Name  = "btnbrowseproxy";
            btnBrowse.Size  = new Size(104, 27);
            btnBrowse.TabIndex = (6
) ; 
            btnBrowse.Text  = "Browse PST";
            btnBrowse.TextImageRelation  = TextImageRelation.ImageBeforeText;
            btnBrowse.UseVisualStyleBackColor  = true;
            btnBrowse.Click  += (btnSearch_Click
) ; 
            // 
            // lbproxy
            // 
            lbproxy.AutoSize  = true;
            lbproxy.BackColor  = Color.Transparent;
            lbproxy.Font  = new Font("Microsoft Sans Serif"  , 12.25F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            lbproxy.LinkBehavior  = LinkBehavior.NeverUnderline;
            lbproxy.Location  = new Point(10, 13);
            lbproxy.Name  = "lbproxy";
            lbproxy.Size  = new Size(146, 16);
            lbproxy.TabIndex  = 13;
            lbproxy.TabStop  = true;
            lbproxy.Text  = "Import To NSF File*";
            // 
            // pbar
            // 
            pbar.Location  = new Point(9, 470);
            pbar.Name  = "pbar";
            pbar.Size  = new Size(595, 18);
            pbar.TabIndex  = 17;
            // 
            // lblStatus
            // 
            lblStatus.BackColor  = Color.Transparent;
            lblStatus.Font  = new Font("Microsoft Sans Serif"  , 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblStatus.Location  = new Point(195, 443);
            lblStatus.Name  = "lblStatus";
            lblStatus.Size  = new Size(409, 21);
            lblStatus.TabIndex  = 18;
            // 
            // lblpopport
            // 
            lblpopport.AutoSize  = true;
            lblpopport.BackColor  = Color.Transparent;
            lblpopport.Font  = new Font("Microsoft Sans Serif"  , 12.25F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            lblpopport.LinkBehavior  = LinkBehavior.NeverUnderline;
            lblpopport.Location  = new Point(10, 95);
            lblpopport.Name  = "lblpopport";
            lblpopport.Size  = new Size(89, 16);
            lblpopport.TabIndex  = 19;
            lblpopport.TabStop  = true;
            lblpopport.Text  = "Default Folder";
            // 
            // btnexit
            // 
            btnexit.ImageAlign  = ContentAlignment.MiddleLeft;
            btnexit.Location  = new Point(341, 502);
            btnexit.Name  = "btnexit";
            btnexit.Size  = new Size(85, 40);
            btnexit.TabIndex  = 15;
            btnexit.Text  = "Cancel";
            btnexit.TextImageRelation  = TextImageRelation.ImageBeforeText;
            btnexit.UseVisualStyleBackColor  = true;
            btnexit.Click  += (btnNo_Click
) ; 
 
            // 
            // buploadbutton
            // 
            buploadbutton.Image  = Properties.Resources.im;
            buploadbutton.ImageAlign  = ContentAlignment.MiddleLeft;
            buploadbutton.Location  = new Point(215, 502);
            buploadbutton.Name  = "buploadbutton";
            buploadbutton.Size  = new Size(120, 40);
            buploadbutton.TabIndex  = 14;
            buploadbutton.Text  = SlwGlrVex.SwapNOsM7();
            buploadbutton.TextImageRelation  = TextImageRelation.ImageBeforeText;
            buploadbutton.UseVisualStyleBackColor  = true;
            buploadbutton.Click  += (btnStart_Click
) ; 
 
            // 
            // comboBox_deFolder
            // 
            comboBox_deFolder.DropDownStyle  = ComboBoxStyle.DropDownList;
            comboBox_deFolder.FormattingEnabled  = true;
            comboBox_deFolder.Items .AddRange  (new object[] {
            "Deleted Items",
            "Drafts",
            "Inbox",
            "Junk E-mail",
            "Outbox",
            "Sent Items",
            "Trash",
            ""});
            comboBox_deFolder.Location  = new Point(9, 114);
            comboBox_deFolder.Name  = "comboBox_deFolder";
            comboBox_deFolder.Size  = new Size(595, 21);
            comboBox_deFolder.TabIndex  = 23;
            comboBox_deFolder.SelectedIndexChanged  += (comboBox_deFolder_SelectedIndexChanged
) ; 
 
            // 
            // label3
            // 
            label3.AutoSize  = true;
            label3.BackColor  = Color.Transparent;
            label3.Font  = new Font("Microsoft Sans Serif"  , 12.25F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            label3.Location  = new Point(5, 445);
            label3.Name  = "label3";
            label3.Size  = new Size(186, 16);
            label3.TabIndex  = 26;
            label3.Text  = "Export Process Status:";
            // 
            // lblpstsize
            // 
            lblpstsize.AutoSize  = true;
            lblpstsize.BackColor  = Color.Transparent;
            lblpstsize.Font  = new Font("Microsoft Sans Serif"  , 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblpstsize.Location  = new Point(12, 168);
            lblpstsize.Name  = "lblpstsize";
            lblpstsize.Size  = new Size(37, 14);
            lblpstsize.TabIndex  = 28;
            lblpstsize.Text  = "(In MB) ";
            // 
            // listview
            // 
            listview.AllColumns .Add  (columnFileName    );
            listview.AllColumns .Add  (columnSubject    );
            listview.AllColumns .Add  (columnFrom    );
            listview.AllColumns .Add  (columnSentDate    );
            listview.AllowColumnReorder  = true;
            listview.AllowDrop  = true;
            listview.BorderStyle  = BorderStyle.FixedSingle;
            listview.CellEditUseWholeCell  = false;
            listview.Columns .AddRange  (new ColumnHeader[] {
            columnFileName,
            columnSubject,
            columnFrom,
            columnSentDate});
            listview.Cursor  = Cursors.Default;
            listview.FullRowSelect  = true;
            listview.GridLines  = true;
            listview.HeaderStyle  = ColumnHeaderStyle.Nonclickable;
            listview.HeaderUsesThemes  = true;
            listview.HeaderWordWrap  = true;
            listview.HideSelection  = false;
            listview.HighlightBackgroundColor  = Color.Empty;
            listview.HighlightForegroundColor  = Color.Empty;
            listview.IncludeColumnHeadersInCopy  = true;
            listview.Location  = new Point(8, 185);
            listview.Name  = "listview";
            listview.SelectColumnsOnRightClickBehaviour  = ObjectListView.  ColumnSelectBehaviour.Submenu;
            listview.ShowGroups  = false;
            listview.ShowImagesOnSubItems  = true;
            listview.Size  = new Size(596, 247);
            listview.TabIndex  = 27;
            listview.UseCompatibleStateImageBehavior  = false;
            listview.UseExplorerTheme  = true;
            listview.UseFiltering  = true;
            listview.View  = View.Details;
            listview.VirtualMode  = true;
            // 
            // columnFileName
            // 
            columnFileName.AspectName  = "columnFileName";
            columnFileName.Text  = "File Name";
            columnFileName.Width  = 123;
            // 
            // columnSubject
            // 
            columnSubject.AspectName  = "columnSubject";
            columnSubject.FillsFreeSpace  = true;
            columnSubject.Text  = "Subject";
            columnSubject.Width  = 181;
            // 
            // columnFrom
            // 
            columnFrom.AspectName  = "columnFrom";
            columnFrom.Text  = "Receiver Address";
            columnFrom.Width  = 150;
            // 
            // columnSentDate
            // 
            columnSentDate.AspectName  = "columnSentDate";
            columnSentDate.Text  = "Sent Date";
            columnSentDate.Width  = 100;
            // 
            // kaimara
            // 
            kaimara.AutoSize  = true;
            kaimara.BackColor  = Color.Transparent;
            kaimara.Font  = new Font("Microsoft Sans Serif"  , 10.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            kaimara.ForeColor  = Color.Teal;
            kaimara.Location  = new Point(10, 513);
            kaimara.Name  = "kaimara";
            kaimara.Size  = new Size(97, 17);
            kaimara.TabIndex  = 30;
            kaimara.Text  = "Email Options";
            // 
            // comboBox_fileType
            // 
            comboBox_fileType.DropDownStyle  = ComboBoxStyle.DropDownList;
            comboBox_fileType.FormattingEnabled  = true;
            comboBox_fileType.Items .AddRange  (new object[] {
            N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2664),
            N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2690),
            N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2754),
            N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2780),
            N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2808),
            N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2848),
            N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(4234)});
            comboBox_fileType.Location  = new Point(250, 143);
            comboBox_fileType.Name  = "comboBox_fileType";
            comboBox_fileType.Size  = new Size(354, 21);
            comboBox_fileType.TabIndex  = 31;
            comboBox_fileType.SelectedIndexChanged  += (FileTypeList_SelectedIndexChanged
) ; 
            // 
            // ToPST
            // 
            AutoScaleDimensions  = new SizeF(6F, 13F);
            AutoScaleMode  = AutoScaleMode.Font;
            BackColor  = Color.Lavender;
            BackgroundImage  = ((Image)(resources.GetObject("$this.BackgroundImage")));
            ClientSize  = new Size(622, 554);
            this.Controls .Add  (comboBox_fileType    );
            this.Controls .Add  (kaimara    );
            this.Controls .Add  (lblpstsize    );
            this.Controls .Add  (listview    );
            this.Controls .Add  (label3    );
            this.Controls .Add  (comboBox_deFolder    );
            this.Controls .Add  (lblpopport    );
            this.Controls .Add  (lblStatus    );
            this.Controls .Add  (pbar    );
            this.Controls .Add  (tbSplitSize    );
            this.Controls .Add  (btnexit    );
            this.Controls .Add  (cbSplit    );
            this.Controls .Add  (buploadbutton    );
            this.Controls .Add  (lbproxy    );
            this.Controls .Add  (gbProxy    );
            FormBorderStyle  = FormBorderStyle.FixedDialog;
            Icon  = ((Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox  = false;
            MinimizeBox  = false;
            Name  = "ToPST";
            SizeGripStyle  = SizeGripStyle.Show;
            StartPosition  = FormStartPosition.CenterParent;
            Text  = "Lotus Notes NSF to PST";
            Load  += (ExportNSFOptions_Load
) ; 
 
            FormClosing  += (ExportNSFOptions_FormClosing
) ; 
 
            gbProxy.ResumeLayout  (false);
            gbProxy.PerformLayout  ();
            ((ISupportInitialize)(this.listview  )).EndInit();
            ResumeLayout  (false);
            PerformLayout  ();
        }

        /// <summary>
        /// Passes the value straight to and from the product field, so a null assignment is kept as
        /// is.
        /// </summary>
        public  
Product pd
        {
                        get 
{
                            return product    ;
                        }
            set 
{
                                product     = value;
                        }
        }
        public  
TreeView treeView
        {
            get 
{
                return treeViewValue;
            }
            set 
{
                treeViewValue = value;
            }
        }
        public  
string SoftwareAs
        {
            get 
{
                return softwareAs;
            }
            set 
{
                softwareAs = value;
            }
        }
        public  
NotesDatabase database
        {
            // Exposes the Notes database to the rest of the class through the notesDatabase field,
            // which is set only by assignment from outside.
            get 
{
                return notesDatabase;
            }
            set 
{
                notesDatabase = value;
            }
        }
        public  
string tempPath
        {
            get 
{
                return tempFolderPath;
            }
            set 
{
                tempFolderPath = value;
            }
        }
        /// <summary>
        /// Each of the three folder-list properties wraps its own field, so default, system and
        /// user lists are stored independently.
        /// </summary>
        public  
ListOfFolder defolderlist
        {
            get 
{
                return defaultFolderList;
            }
            set 
{
                defaultFolderList = value;
            }
        }
        public  
ListOfFolder sysdefolderlist
        {
            get 
{
                return systemFolderList;
            }
            set 
{
                systemFolderList = value;
            }
        }
        public  
ListOfFolder userdefolderlist
        {
            get 
{
                return userFolderList;
            }
            set 
{
                userFolderList = value;
            }
        }
        public  
string DestinationStoreName
        {
            get 
{
                return destinationStoreName;
            }
            set 
{
                destinationStoreName = value;
            }
        }

        private 
IContainer components  ;
        private 
TextBox tbOutputPath  ;
        private 
TextBox tbSplitSize  ;
        private 
CheckBox cbSplit  ;
        private 
GroupBox gbProxy  ;
        private 
LinkLabel lbproxy  ;
        private 
Button btnBrowse  ;
        private 
Button buploadbutton  ;
        private 
Button btnexit  ;
        private 
ProgressBar pbar  ;
        private 
Label lblStatus  ;
        private 
FolderBrowserDialog folderBrowserDialog1  ;
        private 
LinkLabel lblpopport  ;
        private 
ComboBox comboBox_deFolder  ;
        private 
Label label3  ;
        private 
Label lblpstsize  ;
        private 
FastObjectListView listview  ;
        private 
OLVColumn columnFileName  ;
        private 
OLVColumn columnSubject  ;
        private 
OLVColumn columnFrom  ;
        private 
OLVColumn columnSentDate  ;
        private 
Label kaimara  ;

        private 
string pstPath  ;
        private 
string defaultFolder  ;

        private 
Mime mime  ;
        /// <summary>
        /// Holds a worker thread and its start delegate, which keeps the export work off the UI
        /// thread while the form stays responsive.
        /// </summary>
        private 
Thread exportThread  ;
        private 
ThreadStart exportThreadStart  ;
        private 
FolderInfo folderInfo  ;
        private 
int messageCount  ;
        private 
string folderName  ;
        private 
string statusText ; 
        private 
int totalCount  ;
        private 
int processedCount  ;
        private 
string logFilePath  ;
        private 
StreamWriter logWriter  ;
        private 
PersonalStorage personalStorage  ;
        public 
string demoContenetText  ;
        public 
string demoContenetHtml  ;
        private 
List<savingLogProgress> logProgressList;
        private 
savingLogProgress logProgress  ;
        private 
Product product ; 
        private 
TreeView treeViewValue  ;
        private 
string softwareAs ; 

        private 
NotesDatabase notesDatabase  ;
        private 
string tempFolderPath  ;
        private 
ListOfFolder defaultFolderList  ;
        private 
ListOfFolder systemFolderList  ;
        private 
ListOfFolder userFolderList  ;
        private 
string destinationStoreName ; 
        private 
ComboBox comboBox_fileType ;
        private 
string exportMode ;
        private 
string outputPath ;
        private 
string folderOutputPath ;
        private 
string pstFileName ;
        /// <summary>
        /// Uses a long so that byte counts beyond the int range can be stored.
        /// </summary>
        private 
long splitSizeBytes ;
        private 
int splitFileNumber ;
        private 
int cancelFlag ;
        private 
StreamWriter streamwriter ;

        /// <summary>
        /// The drop-down uses DropDownList style, so its Text is exactly the selected item:
        /// choosing "Inbox" sets defaultFolder to "Inbox", and choosing the last, empty item sets
        /// it to an empty string.
        /// </summary>
        private 
void comboBox_deFolder_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            defaultFolder = comboBox_deFolder.Text;
        }
    }
}
