namespace DaldaVan
{
    partial class MainWindow
    {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox_Close = new System.Windows.Forms.PictureBox();
            this.label_Title = new System.Windows.Forms.Label();
            this.button_Go = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label_Description = new System.Windows.Forms.LinkLabel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.panel_Progress = new System.Windows.Forms.Panel();
            this.label_Downloading = new System.Windows.Forms.Label();
            this.tableLayoutPanel_Finish = new System.Windows.Forms.TableLayoutPanel();
            this.linkLabel_Finish = new System.Windows.Forms.LinkLabel();
            this.checkBox_RunDalladex = new System.Windows.Forms.CheckBox();
            this.linkLabel_Finish2 = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Close)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel_Progress.SuspendLayout();
            this.tableLayoutPanel_Finish.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox_Close
            // 
            this.pictureBox_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_Close.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_Close.Location = new System.Drawing.Point(504, 36);
            this.pictureBox_Close.Name = "pictureBox_Close";
            this.pictureBox_Close.Size = new System.Drawing.Size(21, 21);
            this.pictureBox_Close.TabIndex = 3;
            this.pictureBox_Close.TabStop = false;
            this.pictureBox_Close.Click += new System.EventHandler(this.pictureBox_Close_Click);
            this.pictureBox_Close.MouseEnter += new System.EventHandler(this.pictureBox_Close_MouseEnter);
            this.pictureBox_Close.MouseLeave += new System.EventHandler(this.pictureBox_Close_MouseLeave);
            // 
            // label_Title
            // 
            this.label_Title.BackColor = System.Drawing.Color.Transparent;
            this.label_Title.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Title.ForeColor = System.Drawing.Color.White;
            this.label_Title.Location = new System.Drawing.Point(154, 28);
            this.label_Title.Name = "label_Title";
            this.label_Title.Size = new System.Drawing.Size(344, 32);
            this.label_Title.TabIndex = 6;
            this.label_Title.Text = "Title";
            this.label_Title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_Title.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainWindow_MouseDown);
            this.label_Title.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainWindow_MouseMove);
            this.label_Title.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MainWindow_MouseUp);
            // 
            // button_Go
            // 
            this.button_Go.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Go.Location = new System.Drawing.Point(368, 416);
            this.button_Go.Name = "button_Go";
            this.button_Go.Size = new System.Drawing.Size(72, 23);
            this.button_Go.TabIndex = 7;
            this.button_Go.Text = "Next";
            this.button_Go.UseVisualStyleBackColor = true;
            this.button_Go.Click += new System.EventHandler(this.button_Go_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(448, 416);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(72, 23);
            this.button_Cancel.TabIndex = 8;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.label_Description, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(20, 104);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(505, 304);
            this.tableLayoutPanel1.TabIndex = 9;
            // 
            // label_Description
            // 
            this.label_Description.AutoSize = true;
            this.label_Description.BackColor = System.Drawing.Color.Transparent;
            this.label_Description.ForeColor = System.Drawing.Color.White;
            this.label_Description.Location = new System.Drawing.Point(0, 0);
            this.label_Description.Margin = new System.Windows.Forms.Padding(0, 0, 0, 16);
            this.label_Description.Name = "label_Description";
            this.label_Description.Size = new System.Drawing.Size(163, 15);
            this.label_Description.TabIndex = 0;
            this.label_Description.TabStop = true;
            this.label_Description.Text = "A Long Description Goes here";
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(8, 128);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(489, 23);
            this.progressBar1.TabIndex = 1;
            // 
            // panel_Progress
            // 
            this.panel_Progress.BackColor = System.Drawing.Color.Transparent;
            this.panel_Progress.Controls.Add(this.label_Downloading);
            this.panel_Progress.Controls.Add(this.progressBar1);
            this.panel_Progress.Location = new System.Drawing.Point(20, 104);
            this.panel_Progress.Name = "panel_Progress";
            this.panel_Progress.Size = new System.Drawing.Size(505, 304);
            this.panel_Progress.TabIndex = 10;
            // 
            // label_Downloading
            // 
            this.label_Downloading.BackColor = System.Drawing.Color.Transparent;
            this.label_Downloading.ForeColor = System.Drawing.Color.White;
            this.label_Downloading.Location = new System.Drawing.Point(8, 80);
            this.label_Downloading.Margin = new System.Windows.Forms.Padding(0);
            this.label_Downloading.Name = "label_Downloading";
            this.label_Downloading.Size = new System.Drawing.Size(472, 44);
            this.label_Downloading.TabIndex = 2;
            this.label_Downloading.Text = "Downloading n of m";
            this.label_Downloading.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // tableLayoutPanel_Finish
            // 
            this.tableLayoutPanel_Finish.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel_Finish.ColumnCount = 1;
            this.tableLayoutPanel_Finish.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Finish.Controls.Add(this.linkLabel_Finish2, 0, 2);
            this.tableLayoutPanel_Finish.Controls.Add(this.linkLabel_Finish, 0, 0);
            this.tableLayoutPanel_Finish.Controls.Add(this.checkBox_RunDalladex, 0, 1);
            this.tableLayoutPanel_Finish.Location = new System.Drawing.Point(20, 104);
            this.tableLayoutPanel_Finish.Name = "tableLayoutPanel_Finish";
            this.tableLayoutPanel_Finish.RowCount = 3;
            this.tableLayoutPanel_Finish.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_Finish.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_Finish.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel_Finish.Size = new System.Drawing.Size(505, 304);
            this.tableLayoutPanel_Finish.TabIndex = 11;
            // 
            // linkLabel_Finish
            // 
            this.linkLabel_Finish.AutoSize = true;
            this.linkLabel_Finish.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel_Finish.ForeColor = System.Drawing.Color.White;
            this.linkLabel_Finish.Location = new System.Drawing.Point(0, 0);
            this.linkLabel_Finish.Margin = new System.Windows.Forms.Padding(0, 0, 0, 16);
            this.linkLabel_Finish.Name = "label_Finish";
            this.linkLabel_Finish.Size = new System.Drawing.Size(207, 15);
            this.linkLabel_Finish.TabIndex = 0;
            this.linkLabel_Finish.TabStop = true;
            this.linkLabel_Finish.Text = "A finish (Finnish?) message goes here.";
            // 
            // checkBox_RunDalladex
            // 
            this.checkBox_RunDalladex.AutoSize = true;
            this.checkBox_RunDalladex.Checked = true;
            this.checkBox_RunDalladex.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_RunDalladex.ForeColor = System.Drawing.Color.White;
            this.checkBox_RunDalladex.Location = new System.Drawing.Point(3, 34);
            this.checkBox_RunDalladex.Name = "checkBox_RunDalladex";
            this.checkBox_RunDalladex.Size = new System.Drawing.Size(114, 19);
            this.checkBox_RunDalladex.TabIndex = 1;
            this.checkBox_RunDalladex.Text = "Run Dalladex Now";
            this.checkBox_RunDalladex.UseVisualStyleBackColor = true;
            // 
            // linkLabel_Finish2
            // 
            this.linkLabel_Finish2.AutoSize = true;
            this.linkLabel_Finish2.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel_Finish2.ForeColor = System.Drawing.Color.White;
            this.linkLabel_Finish2.Location = new System.Drawing.Point(0, 72);
            this.linkLabel_Finish2.Margin = new System.Windows.Forms.Padding(0, 16, 0, 16);
            this.linkLabel_Finish2.Name = "linkLabel_finish2";
            this.linkLabel_Finish2.Size = new System.Drawing.Size(248, 15);
            this.linkLabel_Finish2.TabIndex = 2;
            this.linkLabel_Finish2.TabStop = true;
            this.linkLabel_Finish2.Text = "A second finish (Finnish?) message goes here.";
            // 
            // MainWindow
            // 
            this.AcceptButton = this.button_Go;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightGray;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(545, 458);
            this.ControlBox = false;
            this.Controls.Add(this.button_Go);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.label_Title);
            this.Controls.Add(this.pictureBox_Close);
            this.Controls.Add(this.tableLayoutPanel_Finish);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.panel_Progress);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainWindow";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWindow_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainWindow_FormClosed);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainWindow_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainWindow_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MainWindow_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Close)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel_Progress.ResumeLayout(false);
            this.tableLayoutPanel_Finish.ResumeLayout(false);
            this.tableLayoutPanel_Finish.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.PictureBox pictureBox_Close;
        private System.Windows.Forms.Label label_Title;
        private System.Windows.Forms.Button button_Go;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.LinkLabel label_Description;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Panel panel_Progress;
        private System.Windows.Forms.Label label_Downloading;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Finish;
        private System.Windows.Forms.LinkLabel linkLabel_Finish;
        private System.Windows.Forms.CheckBox checkBox_RunDalladex;
        private System.Windows.Forms.LinkLabel linkLabel_Finish2;
    }
}
