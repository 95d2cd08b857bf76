namespace ZenviTo.Dialog
{
    partial class NewProject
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
            this.label1 = new System.Windows.Forms.Label();
            this.textPrjName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textPosition = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.comboDevice = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textAuthor = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textVersion = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.numericWidth = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.numericHeight = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericHeight)).BeginInit();
            this.SuspendLayout();
            // 
            // labels
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 15);
            this.label1.Text = "项目名称";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 44);
            this.label2.Text = "位置";
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 73);
            this.label3.Text = "设备";
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 102);
            this.label4.Text = "作者";
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(210, 102);
            this.label5.Text = "版本";
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(20, 131);
            this.label6.Text = "宽度";
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(210, 131);
            this.label7.Text = "高度";
            // 
            // textPrjName
            // 
            this.textPrjName.Location = new System.Drawing.Point(85, 12);
            this.textPrjName.Name = "textPrjName";
            this.textPrjName.Size = new System.Drawing.Size(290, 21);
            this.textPrjName.TabIndex = 0;
            // 
            // textPosition
            // 
            this.textPosition.Location = new System.Drawing.Point(85, 41);
            this.textPosition.Name = "textPosition";
            this.textPosition.Size = new System.Drawing.Size(230, 21);
            this.textPosition.TabIndex = 1;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(320, 40);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(55, 23);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "浏览";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // comboDevice
            // 
            this.comboDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDevice.Location = new System.Drawing.Point(85, 70);
            this.comboDevice.Name = "comboDevice";
            this.comboDevice.Size = new System.Drawing.Size(290, 20);
            this.comboDevice.TabIndex = 3;
            this.comboDevice.SelectedIndexChanged += new System.EventHandler(this.comboDevice_SelectedIndexChanged);
            // 
            // textAuthor
            // 
            this.textAuthor.Location = new System.Drawing.Point(85, 99);
            this.textAuthor.Name = "textAuthor";
            this.textAuthor.Size = new System.Drawing.Size(110, 21);
            this.textAuthor.TabIndex = 4;
            // 
            // textVersion
            // 
            this.textVersion.Location = new System.Drawing.Point(265, 99);
            this.textVersion.Name = "textVersion";
            this.textVersion.Size = new System.Drawing.Size(110, 21);
            this.textVersion.TabIndex = 5;
            this.textVersion.Text = "1.0";
            // 
            // numericWidth
            // 
            this.numericWidth.Location = new System.Drawing.Point(85, 128);
            this.numericWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericWidth.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numericWidth.Name = "numericWidth";
            this.numericWidth.Size = new System.Drawing.Size(110, 21);
            this.numericWidth.TabIndex = 6;
            this.numericWidth.Value = new decimal(new int[] { 800, 0, 0, 0 });
            // 
            // numericHeight
            // 
            this.numericHeight.Location = new System.Drawing.Point(265, 128);
            this.numericHeight.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericHeight.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numericHeight.Name = "numericHeight";
            this.numericHeight.Size = new System.Drawing.Size(110, 21);
            this.numericHeight.TabIndex = 7;
            this.numericHeight.Value = new decimal(new int[] { 480, 0, 0, 0 });
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(215, 165);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(300, 165);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "取消";
            // 
            // NewProject
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(395, 205);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.textPrjName, this.label2, this.textPosition, this.btnBrowse,
                this.label3, this.comboDevice, this.label4, this.textAuthor, this.label5, this.textVersion,
                this.label6, this.numericWidth, this.label7, this.numericHeight, this.btnOK, this.btnCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewProject";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新建项目";
            ((System.ComponentModel.ISupportInitialize)(this.numericWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericHeight)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1, label2, label3, label4, label5, label6, label7;
        private System.Windows.Forms.TextBox textPrjName;
        private System.Windows.Forms.TextBox textPosition;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.ComboBox comboDevice;
        private System.Windows.Forms.TextBox textAuthor;
        private System.Windows.Forms.TextBox textVersion;
        private System.Windows.Forms.NumericUpDown numericWidth;
        private System.Windows.Forms.NumericUpDown numericHeight;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
