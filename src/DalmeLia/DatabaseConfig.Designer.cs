namespace DalmeLia
{
    partial class DatabaseConfig
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatabaseConfig));
            this.gbData = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lbKeepDay = new System.Windows.Forms.Label();
            this.tbkeepDay = new System.Windows.Forms.TextBox();
            this.lbKeepDayDesc = new System.Windows.Forms.Label();
            this.lbPath = new System.Windows.Forms.Label();
            this.tbPath = new System.Windows.Forms.TextBox();
            this.bnSelectFolder = new System.Windows.Forms.Button();
            this.lbSnapshotPath = new System.Windows.Forms.Label();
            this.tbSnapShotPath = new System.Windows.Forms.TextBox();
            this.bnSelectFolder2 = new System.Windows.Forms.Button();
            this.bnAccept = new System.Windows.Forms.Button();
            this.cbEnableCompress = new System.Windows.Forms.CheckBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.cbEnableRecycle = new System.Windows.Forms.CheckBox();
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.picRecycleTip = new System.Windows.Forms.PictureBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.gbData.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picRecycleTip)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbData
            // 
            this.gbData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbData.AutoSize = true;
            this.gbData.Controls.Add(this.tableLayoutPanel2);
            this.gbData.Location = new System.Drawing.Point(2, 2);
            this.gbData.Margin = new System.Windows.Forms.Padding(2);
            this.gbData.Name = "gbData";
            this.gbData.Padding = new System.Windows.Forms.Padding(2);
            this.gbData.Size = new System.Drawing.Size(299, 103);
            this.gbData.TabIndex = 0;
            this.gbData.TabStop = false;
            this.gbData.Text = "Setting";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.lbKeepDay, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.tbkeepDay, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.lbKeepDayDesc, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.lbPath, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.tbPath, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.bnSelectFolder, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.lbSnapshotPath, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.tbSnapShotPath, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.bnSelectFolder2, 2, 2);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(2, 17);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(295, 84);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // lbKeepDay
            // 
            this.lbKeepDay.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbKeepDay.AutoSize = true;
            this.lbKeepDay.Location = new System.Drawing.Point(2, 33);
            this.lbKeepDay.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbKeepDay.Name = "lbKeepDay";
            this.lbKeepDay.Size = new System.Drawing.Size(78, 12);
            this.lbKeepDay.TabIndex = 4;
            this.lbKeepDay.Text = "Data keep days:";
            // 
            // tbkeepDay
            // 
            this.tbkeepDay.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tbkeepDay.Location = new System.Drawing.Point(89, 28);
            this.tbkeepDay.Margin = new System.Windows.Forms.Padding(2);
            this.tbkeepDay.MaxLength = 5;
            this.tbkeepDay.Name = "tbkeepDay";
            this.tbkeepDay.Size = new System.Drawing.Size(76, 22);
            this.tbkeepDay.TabIndex = 5;
            this.tbkeepDay.Validated += new System.EventHandler(this.tbkeepDay_Validated);
            this.tbkeepDay.Validating += new System.ComponentModel.CancelEventHandler(this.tbkeepDay_Validating);
            // 
            // lbKeepDayDesc
            // 
            this.lbKeepDayDesc.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbKeepDayDesc.AutoSize = true;
            this.lbKeepDayDesc.Location = new System.Drawing.Point(201, 33);
            this.lbKeepDayDesc.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbKeepDayDesc.Name = "lbKeepDayDesc";
            this.lbKeepDayDesc.Size = new System.Drawing.Size(69, 12);
            this.lbKeepDayDesc.TabIndex = 6;
            this.lbKeepDayDesc.Text = "(0: unlimited)";
            // 
            // lbPath
            // 
            this.lbPath.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbPath.AutoSize = true;
            this.lbPath.Location = new System.Drawing.Point(2, 7);
            this.lbPath.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbPath.Name = "lbPath";
            this.lbPath.Size = new System.Drawing.Size(82, 12);
            this.lbPath.TabIndex = 7;
            this.lbPath.Text = "Database Folder:";
            // 
            // tbPath
            // 
            this.tbPath.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tbPath.HideSelection = false;
            this.tbPath.Location = new System.Drawing.Point(89, 2);
            this.tbPath.Margin = new System.Windows.Forms.Padding(2);
            this.tbPath.Name = "tbPath";
            this.tbPath.ReadOnly = true;
            this.tbPath.Size = new System.Drawing.Size(108, 22);
            this.tbPath.TabIndex = 8;
            // 
            // bnSelectFolder
            // 
            this.bnSelectFolder.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.bnSelectFolder.AutoSize = true;
            this.bnSelectFolder.Location = new System.Drawing.Point(201, 2);
            this.bnSelectFolder.Margin = new System.Windows.Forms.Padding(2);
            this.bnSelectFolder.Name = "bnSelectFolder";
            this.bnSelectFolder.Size = new System.Drawing.Size(24, 22);
            this.bnSelectFolder.TabIndex = 9;
            this.bnSelectFolder.Text = "...";
            this.bnSelectFolder.UseVisualStyleBackColor = true;
            this.bnSelectFolder.Click += new System.EventHandler(this.bnSelectFolder_Click);
            // 
            // lbSnapshotPath
            // 
            this.lbSnapshotPath.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbSnapshotPath.AutoSize = true;
            this.lbSnapshotPath.Location = new System.Drawing.Point(2, 62);
            this.lbSnapshotPath.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbSnapshotPath.Name = "lbSnapshotPath";
            this.lbSnapshotPath.Size = new System.Drawing.Size(83, 12);
            this.lbSnapshotPath.TabIndex = 10;
            this.lbSnapshotPath.Text = "Snapshot Folder:";
            // 
            // tbSnapShotPath
            // 
            this.tbSnapShotPath.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tbSnapShotPath.Location = new System.Drawing.Point(89, 57);
            this.tbSnapShotPath.Margin = new System.Windows.Forms.Padding(2);
            this.tbSnapShotPath.Name = "tbSnapShotPath";
            this.tbSnapShotPath.ReadOnly = true;
            this.tbSnapShotPath.Size = new System.Drawing.Size(108, 22);
            this.tbSnapShotPath.TabIndex = 11;
            // 
            // bnSelectFolder2
            // 
            this.bnSelectFolder2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.bnSelectFolder2.AutoSize = true;
            this.bnSelectFolder2.Location = new System.Drawing.Point(201, 57);
            this.bnSelectFolder2.Margin = new System.Windows.Forms.Padding(2);
            this.bnSelectFolder2.Name = "bnSelectFolder2";
            this.bnSelectFolder2.Size = new System.Drawing.Size(24, 22);
            this.bnSelectFolder2.TabIndex = 12;
            this.bnSelectFolder2.Text = "...";
            this.bnSelectFolder2.UseVisualStyleBackColor = true;
            this.bnSelectFolder2.Click += new System.EventHandler(this.bnSelectFolder2_Click);
            // 
            // bnAccept
            // 
            this.bnAccept.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bnAccept.AutoSize = true;
            this.bnAccept.Location = new System.Drawing.Point(243, 172);
            this.bnAccept.Margin = new System.Windows.Forms.Padding(2);
            this.bnAccept.Name = "bnAccept";
            this.bnAccept.Size = new System.Drawing.Size(56, 22);
            this.bnAccept.TabIndex = 1;
            this.bnAccept.Text = "Accept";
            this.bnAccept.UseVisualStyleBackColor = true;
            this.bnAccept.Click += new System.EventHandler(this.bnAccept_Click);
            // 
            // cbEnableCompress
            // 
            this.cbEnableCompress.AutoSize = true;
            this.cbEnableCompress.Location = new System.Drawing.Point(2, 139);
            this.cbEnableCompress.Margin = new System.Windows.Forms.Padding(2);
            this.cbEnableCompress.Name = "cbEnableCompress";
            this.cbEnableCompress.Size = new System.Drawing.Size(234, 16);
            this.cbEnableCompress.TabIndex = 2;
            this.cbEnableCompress.Text = "Use NTFS File Compression on Database File";
            this.cbEnableCompress.UseVisualStyleBackColor = true;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // cbEnableRecycle
            // 
            this.cbEnableRecycle.AutoSize = true;
            this.cbEnableRecycle.Location = new System.Drawing.Point(3, 3);
            this.cbEnableRecycle.Name = "cbEnableRecycle";
            this.cbEnableRecycle.Size = new System.Drawing.Size(61, 16);
            this.cbEnableRecycle.TabIndex = 3;
            this.cbEnableRecycle.Text = "Recycle";
            this.cbEnableRecycle.UseVisualStyleBackColor = true;
            // 
            // toolTip2
            // 
            this.toolTip2.AutomaticDelay = 100;
            this.toolTip2.AutoPopDelay = 30000;
            this.toolTip2.InitialDelay = 100;
            this.toolTip2.ReshowDelay = 20;
            // 
            // picRecycleTip
            // 
            this.picRecycleTip.Image = ((System.Drawing.Image)(resources.GetObject("picRecycleTip.Image")));
            this.picRecycleTip.Location = new System.Drawing.Point(70, 3);
            this.picRecycleTip.Name = "picRecycleTip";
            this.picRecycleTip.Size = new System.Drawing.Size(16, 16);
            this.picRecycleTip.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picRecycleTip.TabIndex = 4;
            this.picRecycleTip.TabStop = false;
            this.picRecycleTip.MouseLeave += new System.EventHandler(this.picRecycleTip_MouseLeave);
            this.picRecycleTip.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picRecycleTip_MouseClick);
            this.picRecycleTip.MouseEnter += new System.EventHandler(this.picRecycleTip_MouseEnter);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.cbEnableRecycle);
            this.flowLayoutPanel1.Controls.Add(this.picRecycleTip);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 112);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(89, 22);
            this.flowLayoutPanel1.TabIndex = 5;
            // 
            // DatabaseConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(310, 205);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.cbEnableCompress);
            this.Controls.Add(this.bnAccept);
            this.Controls.Add(this.gbData);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DatabaseConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DatabaseConfig";
            this.Load += new System.EventHandler(this.DatabaseConfig_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DatabaseConfig_FormClosing);
            this.gbData.ResumeLayout(false);
            this.gbData.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picRecycleTip)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gbData;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button bnAccept;
        private System.Windows.Forms.Label lbKeepDay;
        private System.Windows.Forms.TextBox tbkeepDay;
        private System.Windows.Forms.CheckBox cbEnableCompress;
        private System.Windows.Forms.Label lbKeepDayDesc;
        private System.Windows.Forms.Label lbPath;
        private System.Windows.Forms.Button bnSelectFolder;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TextBox tbPath;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Label lbSnapshotPath;
        private System.Windows.Forms.TextBox tbSnapShotPath;
        private System.Windows.Forms.Button bnSelectFolder2;
        private System.Windows.Forms.CheckBox cbEnableRecycle;
        private System.Windows.Forms.PictureBox picRecycleTip;
        private System.Windows.Forms.ToolTip toolTip2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
    }
}
