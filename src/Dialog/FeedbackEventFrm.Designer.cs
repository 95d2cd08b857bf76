namespace ZenviTo.Dialog
{
    partial class FeedbackEventFrm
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
            System.Windows.Forms.DataGridViewCellStyle headerStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FeedbackEventFrm));
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.任务 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.代码反馈 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.选择 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.plAddModel = new System.Windows.Forms.Panel();
            this.cmbAddModel = new System.Windows.Forms.ComboBox();
            this.lblAddModel = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.plAddModel.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this.dataGridView2.BackgroundColor = System.Drawing.Color.White;
            headerStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = System.Drawing.SystemColors.Control;
            headerStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            headerStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView2.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.任务,
            this.代码反馈,
            this.Column1,
            this.Column2,
            this.选择});
            this.dataGridView2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView2.Location = new System.Drawing.Point(0, 0);
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.RowHeadersVisible = false;
            this.dataGridView2.RowTemplate.Height = 23;
            this.dataGridView2.Size = new System.Drawing.Size(740, 396);
            this.dataGridView2.TabIndex = 2;
            this.dataGridView2.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView2_ColumnHeaderMouseClick);
            this.dataGridView2.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView2_CellClick);
            this.dataGridView2.CurrentCellChanged += new System.EventHandler(this.dataGridView2_CurrentCellChanged);
            // 
            // 任务
            // 
            this.任务.HeaderText = "任务";
            this.任务.Name = "任务";
            this.任务.Width = 280;
            // 
            // 代码反馈
            // 
            this.代码反馈.HeaderText = "代码反馈";
            this.代码反馈.Name = "代码反馈";
            this.代码反馈.Width = 200;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "添加";
            this.Column1.Image = ((System.Drawing.Image)(resources.GetObject("Column1.Image")));
            this.Column1.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.Column1.Name = "Column1";
            this.Column1.ToolTipText = "添加";
            this.Column1.Width = 66;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "删除";
            this.Column2.Image = ((System.Drawing.Image)(resources.GetObject("Column2.Image")));
            this.Column2.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.ToolTipText = "删除";
            this.Column2.Width = 66;
            // 
            // 选择
            // 
            this.选择.HeaderText = "全/反";
            this.选择.Name = "选择";
            this.选择.Width = 50;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(12, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "添加模式";
            // 
            // plAddModel
            // 
            this.plAddModel.BackColor = System.Drawing.Color.Transparent;
            this.plAddModel.Controls.Add(this.cmbAddModel);
            this.plAddModel.Location = new System.Drawing.Point(12, 20);
            this.plAddModel.Name = "plAddModel";
            this.plAddModel.Size = new System.Drawing.Size(84, 25);
            this.plAddModel.TabIndex = 4;
            this.plAddModel.Visible = false;
            // 
            // cmbAddModel
            // 
            this.cmbAddModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAddModel.FormattingEnabled = true;
            this.cmbAddModel.Items.AddRange(new object[] {
            "向前",
            "向后"});
            this.cmbAddModel.Location = new System.Drawing.Point(3, 3);
            this.cmbAddModel.Name = "cmbAddModel";
            this.cmbAddModel.Size = new System.Drawing.Size(74, 20);
            this.cmbAddModel.TabIndex = 5;
            // 
            // lblAddModel
            // 
            this.lblAddModel.AutoSize = true;
            this.lblAddModel.BackColor = System.Drawing.Color.Transparent;
            this.lblAddModel.Location = new System.Drawing.Point(65, 5);
            this.lblAddModel.Name = "lblAddModel";
            this.lblAddModel.Size = new System.Drawing.Size(29, 12);
            this.lblAddModel.TabIndex = 5;
            this.lblAddModel.Text = "向后";
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.MediumPurple;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Font = new System.Drawing.Font("楷体_GB2312", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(665, 0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 6;
            this.button1.Text = "保存关闭";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // FeedbackEventFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(740, 396);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.lblAddModel);
            this.Controls.Add(this.plAddModel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dataGridView2);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(750, 432);
            this.Name = "FeedbackEventFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "事件编辑";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FeedbackEventFrm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.plAddModel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel plAddModel;
        public System.Windows.Forms.ComboBox cmbAddModel;
        public System.Windows.Forms.Label lblAddModel;
        private System.Windows.Forms.DataGridViewTextBoxColumn 任务;
        private System.Windows.Forms.DataGridViewTextBoxColumn 代码反馈;
        private System.Windows.Forms.DataGridViewImageColumn Column1;
        private System.Windows.Forms.DataGridViewImageColumn Column2;
        private System.Windows.Forms.DataGridViewCheckBoxColumn 选择;
        private System.Windows.Forms.Button button1;
    }
}
