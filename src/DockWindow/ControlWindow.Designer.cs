namespace ZenviTo.DockWindow
{
    partial class ControlWindow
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
            this.toolPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.指针 = new System.Windows.Forms.Button();
            this.页容器 = new System.Windows.Forms.Button();
            this.图形按钮 = new System.Windows.Forms.Button();
            this.开关按钮 = new System.Windows.Forms.Button();
            this.图片 = new System.Windows.Forms.Button();
            this.标签 = new System.Windows.Forms.Button();
            this.输入框 = new System.Windows.Forms.Button();
            this.滑动条 = new System.Windows.Forms.Button();
            this.普通按钮 = new System.Windows.Forms.Button();
            this.选择开关 = new System.Windows.Forms.Button();
            this.列表框 = new System.Windows.Forms.Button();
            this.下拉框 = new System.Windows.Forms.Button();
            this.单选开关 = new System.Windows.Forms.Button();
            this.数字输入 = new System.Windows.Forms.Button();
            this.媒体 = new System.Windows.Forms.Button();
            this.网页 = new System.Windows.Forms.Button();
            this.定时 = new System.Windows.Forms.Button();
            this.图集 = new System.Windows.Forms.Button();
            this.数字 = new System.Windows.Forms.Button();
            this.文本 = new System.Windows.Forms.Button();
            this.事件 = new System.Windows.Forms.Button();
            this.任务 = new System.Windows.Forms.Button();
            this.toolPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolPanel
            // 
            this.toolPanel.AutoScroll = true;
            this.toolPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.指针,
            this.页容器,
            this.图形按钮,
            this.开关按钮,
            this.图片,
            this.标签,
            this.输入框,
            this.滑动条,
            this.普通按钮,
            this.选择开关,
            this.列表框,
            this.下拉框,
            this.单选开关,
            this.数字输入,
            this.媒体,
            this.网页,
            this.定时,
            this.图集,
            this.数字,
            this.文本,
            this.事件,
            this.任务});
            this.toolPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.toolPanel.Name = "toolPanel";
            this.toolPanel.WrapContents = false;
            // 
            // 指针
            // 
            this.指针.Name = "指针";
            this.指针.Size = new System.Drawing.Size(120, 22);
            this.指针.Tag = -1;
            this.指针.Text = "指针";
            this.指针.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.指针.Click += new System.EventHandler(this.tool_Click);
            // 
            // 页容器
            // 
            this.页容器.Name = "页容器";
            this.页容器.Size = new System.Drawing.Size(120, 22);
            this.页容器.Tag = 4;
            this.页容器.Text = "页容器";
            this.页容器.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.页容器.Click += new System.EventHandler(this.tool_Click);
            // 
            // 图形按钮
            // 
            this.图形按钮.Name = "图形按钮";
            this.图形按钮.Size = new System.Drawing.Size(120, 22);
            this.图形按钮.Tag = 10;
            this.图形按钮.Text = "图形按钮";
            this.图形按钮.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.图形按钮.Click += new System.EventHandler(this.tool_Click);
            // 
            // 开关按钮
            // 
            this.开关按钮.Name = "开关按钮";
            this.开关按钮.Size = new System.Drawing.Size(120, 22);
            this.开关按钮.Tag = 11;
            this.开关按钮.Text = "开关按钮";
            this.开关按钮.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.开关按钮.Click += new System.EventHandler(this.tool_Click);
            // 
            // 图片
            // 
            this.图片.Name = "图片";
            this.图片.Size = new System.Drawing.Size(120, 22);
            this.图片.Tag = 12;
            this.图片.Text = "图片";
            this.图片.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.图片.Click += new System.EventHandler(this.tool_Click);
            // 
            // 标签
            // 
            this.标签.Name = "标签";
            this.标签.Size = new System.Drawing.Size(120, 22);
            this.标签.Tag = 13;
            this.标签.Text = "标签";
            this.标签.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.标签.Click += new System.EventHandler(this.tool_Click);
            // 
            // 输入框
            // 
            this.输入框.Name = "输入框";
            this.输入框.Size = new System.Drawing.Size(120, 22);
            this.输入框.Tag = 14;
            this.输入框.Text = "输入框";
            this.输入框.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.输入框.Click += new System.EventHandler(this.tool_Click);
            // 
            // 滑动条
            // 
            this.滑动条.Name = "滑动条";
            this.滑动条.Size = new System.Drawing.Size(120, 22);
            this.滑动条.Tag = 15;
            this.滑动条.Text = "滑动条";
            this.滑动条.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.滑动条.Click += new System.EventHandler(this.tool_Click);
            // 
            // 普通按钮
            // 
            this.普通按钮.Name = "普通按钮";
            this.普通按钮.Size = new System.Drawing.Size(120, 22);
            this.普通按钮.Tag = 16;
            this.普通按钮.Text = "普通按钮";
            this.普通按钮.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.普通按钮.Click += new System.EventHandler(this.tool_Click);
            // 
            // 选择开关
            // 
            this.选择开关.Name = "选择开关";
            this.选择开关.Size = new System.Drawing.Size(120, 22);
            this.选择开关.Tag = 17;
            this.选择开关.Text = "选择开关";
            this.选择开关.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.选择开关.Click += new System.EventHandler(this.tool_Click);
            // 
            // 列表框
            // 
            this.列表框.Name = "列表框";
            this.列表框.Size = new System.Drawing.Size(120, 22);
            this.列表框.Tag = 18;
            this.列表框.Text = "列表框";
            this.列表框.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.列表框.Click += new System.EventHandler(this.tool_Click);
            // 
            // 下拉框
            // 
            this.下拉框.Name = "下拉框";
            this.下拉框.Size = new System.Drawing.Size(120, 22);
            this.下拉框.Tag = 19;
            this.下拉框.Text = "下拉框";
            this.下拉框.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.下拉框.Click += new System.EventHandler(this.tool_Click);
            // 
            // 单选开关
            // 
            this.单选开关.Name = "单选开关";
            this.单选开关.Size = new System.Drawing.Size(120, 22);
            this.单选开关.Tag = 20;
            this.单选开关.Text = "单选开关";
            this.单选开关.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.单选开关.Click += new System.EventHandler(this.tool_Click);
            // 
            // 数字输入
            // 
            this.数字输入.Name = "数字输入";
            this.数字输入.Size = new System.Drawing.Size(120, 22);
            this.数字输入.Tag = 21;
            this.数字输入.Text = "数字输入";
            this.数字输入.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.数字输入.Click += new System.EventHandler(this.tool_Click);
            // 
            // 媒体
            // 
            this.媒体.Name = "媒体";
            this.媒体.Size = new System.Drawing.Size(120, 22);
            this.媒体.Tag = 31;
            this.媒体.Text = "媒体";
            this.媒体.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.媒体.Click += new System.EventHandler(this.tool_Click);
            // 
            // 网页
            // 
            this.网页.Name = "网页";
            this.网页.Size = new System.Drawing.Size(120, 22);
            this.网页.Tag = 32;
            this.网页.Text = "网页";
            this.网页.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.网页.Click += new System.EventHandler(this.tool_Click);
            // 
            // 定时
            // 
            this.定时.Name = "定时";
            this.定时.Size = new System.Drawing.Size(120, 22);
            this.定时.Tag = 201;
            this.定时.Text = "定时";
            this.定时.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.定时.Click += new System.EventHandler(this.tool_Click);
            // 
            // 图集
            // 
            this.图集.Name = "图集";
            this.图集.Size = new System.Drawing.Size(120, 22);
            this.图集.Tag = 202;
            this.图集.Text = "图集";
            this.图集.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.图集.Click += new System.EventHandler(this.tool_Click);
            // 
            // 数字
            // 
            this.数字.Name = "数字";
            this.数字.Size = new System.Drawing.Size(120, 22);
            this.数字.Tag = 203;
            this.数字.Text = "数字";
            this.数字.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.数字.Click += new System.EventHandler(this.tool_Click);
            // 
            // 文本
            // 
            this.文本.Name = "文本";
            this.文本.Size = new System.Drawing.Size(120, 22);
            this.文本.Tag = 204;
            this.文本.Text = "文本";
            this.文本.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.文本.Click += new System.EventHandler(this.tool_Click);
            // 
            // 事件
            // 
            this.事件.Name = "事件";
            this.事件.Size = new System.Drawing.Size(120, 22);
            this.事件.Tag = 205;
            this.事件.Text = "事件";
            this.事件.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.事件.Click += new System.EventHandler(this.tool_Click);
            // 
            // 任务
            // 
            this.任务.Name = "任务";
            this.任务.Size = new System.Drawing.Size(120, 22);
            this.任务.Tag = 206;
            this.任务.Text = "任务";
            this.任务.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.任务.Click += new System.EventHandler(this.tool_Click);
            // 
            // ControlWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(170, 548);
            this.Controls.Add(this.toolPanel);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)((((((WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom))));
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.HideOnClose = true;
            this.Name = "ControlWindow";
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.DockLeft;
            this.Text = "控件";
            this.toolPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.FlowLayoutPanel toolPanel;
        private System.Windows.Forms.Button 指针;
        private System.Windows.Forms.Button 页容器;
        private System.Windows.Forms.Button 图形按钮;
        private System.Windows.Forms.Button 开关按钮;
        private System.Windows.Forms.Button 图片;
        private System.Windows.Forms.Button 标签;
        private System.Windows.Forms.Button 输入框;
        private System.Windows.Forms.Button 滑动条;
        private System.Windows.Forms.Button 普通按钮;
        private System.Windows.Forms.Button 选择开关;
        private System.Windows.Forms.Button 列表框;
        private System.Windows.Forms.Button 下拉框;
        private System.Windows.Forms.Button 单选开关;
        private System.Windows.Forms.Button 数字输入;
        private System.Windows.Forms.Button 媒体;
        private System.Windows.Forms.Button 网页;
        private System.Windows.Forms.Button 定时;
        private System.Windows.Forms.Button 图集;
        private System.Windows.Forms.Button 数字;
        private System.Windows.Forms.Button 文本;
        private System.Windows.Forms.Button 事件;
        private System.Windows.Forms.Button 任务;
    }
}
