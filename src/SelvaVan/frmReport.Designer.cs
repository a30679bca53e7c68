namespace SelvaVan
{
    partial class frmReport
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.lblRecCount = new System.Windows.Forms.Label();
            this.checkFiltr = new System.Windows.Forms.CheckBox();
            this.cmbFiles = new System.Windows.Forms.ComboBox();
            this.btnOpenFile = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.dtpTwo = new System.Windows.Forms.DateTimePicker();
            this.dtpOne = new System.Windows.Forms.DateTimePicker();
            this.chbOne = new System.Windows.Forms.CheckBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.cmbEvent = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cmbAS = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cmbRR = new System.Windows.Forms.ComboBox();
            this.dgvEvent = new System.Windows.Forms.DataGridView();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.btnErase = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEvent)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnErase);
            this.groupBox1.Controls.Add(this.btnRefresh);
            this.groupBox1.Controls.Add(this.lblRecCount);
            this.groupBox1.Controls.Add(this.checkFiltr);
            this.groupBox1.Controls.Add(this.cmbFiles);
            this.groupBox1.Controls.Add(this.btnOpenFile);
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Controls.Add(this.groupBox9);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(684, 126);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(129, 90);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(110, 30);
            this.btnRefresh.TabIndex = 11;
            this.btnRefresh.Text = "Обновить";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // lblRecCount
            // 
            this.lblRecCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRecCount.Location = new System.Drawing.Point(289, 98);
            this.lblRecCount.Name = "lblRecCount";
            this.lblRecCount.Size = new System.Drawing.Size(389, 22);
            this.lblRecCount.TabIndex = 9;
            this.lblRecCount.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // checkFiltr
            // 
            this.checkFiltr.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkFiltr.Location = new System.Drawing.Point(11, 90);
            this.checkFiltr.Name = "checkFiltr";
            this.checkFiltr.Size = new System.Drawing.Size(110, 30);
            this.checkFiltr.TabIndex = 8;
            this.checkFiltr.Text = "Фильтровать";
            this.checkFiltr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkFiltr.UseVisualStyleBackColor = true;
            this.checkFiltr.CheckedChanged += new System.EventHandler(this.checkFiltr_CheckedChanged);
            // 
            // cmbFiles
            // 
            this.cmbFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbFiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFiles.FormattingEnabled = true;
            this.cmbFiles.Location = new System.Drawing.Point(6, 12);
            this.cmbFiles.Name = "cmbFiles";
            this.cmbFiles.Size = new System.Drawing.Size(530, 21);
            this.cmbFiles.TabIndex = 7;
            this.cmbFiles.SelectedIndexChanged += new System.EventHandler(this.cmbFiles_SelectedIndexChanged);
            // 
            // btnOpenFile
            // 
            this.btnOpenFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpenFile.Location = new System.Drawing.Point(542, 10);
            this.btnOpenFile.Name = "btnOpenFile";
            this.btnOpenFile.Size = new System.Drawing.Size(134, 23);
            this.btnOpenFile.TabIndex = 6;
            this.btnOpenFile.Text = "Открыть файл...";
            this.btnOpenFile.UseVisualStyleBackColor = true;
            this.btnOpenFile.Visible = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.dtpTwo);
            this.groupBox4.Controls.Add(this.dtpOne);
            this.groupBox4.Controls.Add(this.chbOne);
            this.groupBox4.Location = new System.Drawing.Point(542, 39);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(134, 46);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "День";
            // 
            // dtpTwo
            // 
            this.dtpTwo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpTwo.Location = new System.Drawing.Point(4, 59);
            this.dtpTwo.Name = "dtpTwo";
            this.dtpTwo.Size = new System.Drawing.Size(96, 20);
            this.dtpTwo.TabIndex = 2;
            this.dtpTwo.Visible = false;
            // 
            // dtpOne
            // 
            this.dtpOne.Enabled = false;
            this.dtpOne.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpOne.Location = new System.Drawing.Point(30, 18);
            this.dtpOne.Name = "dtpOne";
            this.dtpOne.Size = new System.Drawing.Size(96, 20);
            this.dtpOne.TabIndex = 0;
            // 
            // chbOne
            // 
            this.chbOne.AutoSize = true;
            this.chbOne.Location = new System.Drawing.Point(10, 21);
            this.chbOne.Name = "chbOne";
            this.chbOne.Size = new System.Drawing.Size(15, 14);
            this.chbOne.TabIndex = 1;
            this.chbOne.UseVisualStyleBackColor = true;
            this.chbOne.CheckedChanged += new System.EventHandler(this.chbOne_CheckedChanged);
            // 
            // groupBox9
            // 
            this.groupBox9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox9.Controls.Add(this.cmbEvent);
            this.groupBox9.Location = new System.Drawing.Point(178, 39);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(358, 46);
            this.groupBox9.TabIndex = 3;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Событие";
            // 
            // cmbEvent
            // 
            this.cmbEvent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbEvent.DropDownHeight = 300;
            this.cmbEvent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEvent.DropDownWidth = 200;
            this.cmbEvent.FormattingEnabled = true;
            this.cmbEvent.IntegralHeight = false;
            this.cmbEvent.ItemHeight = 13;
            this.cmbEvent.Items.AddRange(new object[] {
            "Все события"});
            this.cmbEvent.Location = new System.Drawing.Point(6, 18);
            this.cmbEvent.MaxDropDownItems = 50;
            this.cmbEvent.Name = "cmbEvent";
            this.cmbEvent.Size = new System.Drawing.Size(345, 21);
            this.cmbEvent.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cmbAS);
            this.groupBox2.Location = new System.Drawing.Point(92, 39);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(80, 46);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "АС";
            // 
            // cmbAS
            // 
            this.cmbAS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAS.FormattingEnabled = true;
            this.cmbAS.Items.AddRange(new object[] {
            "По всем",
            "АС-01",
            "АС-02",
            "АС-03",
            "АС-04",
            "АС-05",
            "АС-06",
            "АС-07",
            "АС-08",
            "АС-09",
            "АС-10",
            "АС-11",
            "АС-12",
            "АС-13",
            "АС-14",
            "АС-15"});
            this.cmbAS.Location = new System.Drawing.Point(5, 18);
            this.cmbAS.Name = "cmbAS";
            this.cmbAS.Size = new System.Drawing.Size(70, 21);
            this.cmbAS.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cmbRR);
            this.groupBox3.Location = new System.Drawing.Point(6, 39);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(80, 46);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "РР";
            // 
            // cmbRR
            // 
            this.cmbRR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRR.FormattingEnabled = true;
            this.cmbRR.Items.AddRange(new object[] {
            "По всем",
            "ПУО",
            "РР-01",
            "РР-02",
            "РР-03",
            "РР-04",
            "РР-05",
            "РР-06",
            "РР-07",
            "РР-08",
            "РР-09",
            "РР-10",
            "РР-11",
            "РР-12",
            "РР-13",
            "РР-14",
            "РР-15"});
            this.cmbRR.Location = new System.Drawing.Point(5, 18);
            this.cmbRR.Name = "cmbRR";
            this.cmbRR.Size = new System.Drawing.Size(70, 21);
            this.cmbRR.TabIndex = 0;
            this.cmbRR.SelectedIndexChanged += new System.EventHandler(this.cmbRR_SelectedIndexChanged);
            // 
            // dgvEvent
            // 
            this.dgvEvent.AllowUserToAddRows = false;
            this.dgvEvent.AllowUserToDeleteRows = false;
            this.dgvEvent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEvent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvEvent.Location = new System.Drawing.Point(0, 126);
            this.dgvEvent.Name = "dgvEvent";
            this.dgvEvent.ReadOnly = true;
            this.dgvEvent.Size = new System.Drawing.Size(684, 390);
            this.dgvEvent.TabIndex = 1;
            this.dgvEvent.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvEvent_RowsAdded);
            // 
            // timer1
            // 
            this.timer1.Interval = 50;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // btnErase
            // 
            this.btnErase.Enabled = false;
            this.btnErase.Location = new System.Drawing.Point(247, 90);
            this.btnErase.Name = "btnErase";
            this.btnErase.Size = new System.Drawing.Size(110, 30);
            this.btnErase.TabIndex = 12;
            this.btnErase.Text = "Очистить";
            this.btnErase.UseVisualStyleBackColor = true;
            this.btnErase.Click += new System.EventHandler(this.btnErase_Click);
            // 
            // frmReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 516);
            this.Controls.Add(this.dgvEvent);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(700, 900);
            this.MinimumSize = new System.Drawing.Size(500, 550);
            this.Name = "frmReport";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "История событий прибора";
            this.Load += new System.EventHandler(this.frmReport_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvEvent)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.ComboBox cmbEvent;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox cmbAS;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox cmbRR;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.DateTimePicker dtpTwo;
        private System.Windows.Forms.DateTimePicker dtpOne;
        private System.Windows.Forms.CheckBox chbOne;
        private System.Windows.Forms.Button btnOpenFile;
        private System.Windows.Forms.DataGridView dgvEvent;
        private System.Windows.Forms.ComboBox cmbFiles;
        private System.Windows.Forms.CheckBox checkFiltr;
        private System.Windows.Forms.Label lblRecCount;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button btnErase;
    }
}
