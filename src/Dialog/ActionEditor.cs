/*
 * Lets the user edit the code of each event of one element or page in a single box, switching
 * events with a drop-down. Edits are kept in a parallel string array and copied into the EventBase
 * objects only on 确定, so 取消 discards them all. Switching events saves the box into the array
 * before loading the next event. 检查 runs ActEditVal on the box's text alone and lists its
 * messages.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZenviTo.Controls;
using ZenviTo.SystemPara;

namespace ZenviTo.Dialog
{
    /// <summary>
    /// 事件编辑器: edits the event code (EventBase.eventData) of the selected element, or of the current
    /// page when none is selected, one event at a time. 检查 checks the code as 编译 does (ActEditVal);
    /// 确定 writes every changed event back.
    /// </summary>
    public class ActionEditor : Form
    {
        private System.Windows.Forms.Label lblTarget;
        private System.Windows.Forms.ComboBox cmbEvent;
        private System.Windows.Forms.TextBox txtCode;
        private System.Windows.Forms.ListBox lbxMessage;
        private System.Windows.Forms.Button btnCheck;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        private void InitializeComponent()
        {
            this.lblTarget = new System.Windows.Forms.Label();
            this.cmbEvent = new System.Windows.Forms.ComboBox();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.lbxMessage = new System.Windows.Forms.ListBox();
            this.btnCheck = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblTarget
            // 
            this.lblTarget.AutoSize = true;
            this.lblTarget.Location = new System.Drawing.Point(12, 15);
            this.lblTarget.Name = "lblTarget";
            this.lblTarget.TabIndex = 0;
            // 
            // cmbEvent
            // 
            this.cmbEvent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEvent.Location = new System.Drawing.Point(430, 11);
            this.cmbEvent.Name = "cmbEvent";
            this.cmbEvent.Size = new System.Drawing.Size(150, 20);
            this.cmbEvent.TabIndex = 1;
            this.cmbEvent.SelectedIndexChanged += new System.EventHandler(this.cmbEvent_SelectedIndexChanged);
            // 
            // txtCode
            // 
            this.txtCode.AcceptsReturn = true;
            this.txtCode.AcceptsTab = true;
            this.txtCode.Font = new System.Drawing.Font("宋体", 10.5F);
            this.txtCode.Location = new System.Drawing.Point(12, 40);
            this.txtCode.Multiline = true;
            this.txtCode.Name = "txtCode";
            this.txtCode.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtCode.Size = new System.Drawing.Size(568, 300);
            this.txtCode.TabIndex = 2;
            this.txtCode.WordWrap = false;
            // 
            // lbxMessage
            // 
            this.lbxMessage.HorizontalScrollbar = true;
            this.lbxMessage.Location = new System.Drawing.Point(12, 348);
            this.lbxMessage.Name = "lbxMessage";
            this.lbxMessage.Size = new System.Drawing.Size(568, 88);
            this.lbxMessage.TabIndex = 3;
            // 
            // btnCheck
            // 
            this.btnCheck.Location = new System.Drawing.Point(343, 444);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(75, 23);
            this.btnCheck.TabIndex = 4;
            this.btnCheck.Text = "检查";
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(424, 444);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(505, 444);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            // 
            // ActionEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(592, 476);
            this.Controls.Add(this.lblTarget);
            this.Controls.Add(this.cmbEvent);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.lbxMessage);
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActionEditor";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "事件编辑器";
            this.Load += new System.EventHandler(this.ActionEditor_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The events being edited and their code as edited so far, index for index.
        /// </summary>
        private List<EventBase> eventList;
        /// <summary>
        /// codeList[i] holds the working text for eventList[i]. Events never shown keep their
        /// original text, and shown ones are stored trimmed by boxText.
        /// </summary>
        private string[] codeList;
        /// <summary>
        /// Stays -1 until the first selection, so the first SelectedIndexChanged has nothing to
        /// save.
        /// </summary>
        private int current = -1;

        public ActionEditor()
        {
            InitializeComponent();
            ECTProject prj = StaticVar.PProject;
            if (prj.SelectList.Count > 0)
            {
                // eventList is the element's own list, not a copy, so btnOK_Click writes straight
                // into the project's events. Only the first selected element is edited.
                eventList = prj.SelectList[0].eventList;
                lblTarget.Text = "页：" + prj.SelectList[0].OwverPage.OperArea.名称 + " 控件：" + prj.SelectList[0]._Name;
            }
            else if (prj.currPage != null)
            {
                eventList = prj.currPage.OperArea.eventList;
                lblTarget.Text = "页：" + prj.currPage.OperArea.名称;
            }
            else
            {
                eventList = new List<EventBase>();
            }
            codeList = new string[eventList.Count];
            for (int i = 0; i < eventList.Count; i++)
            {
                codeList[i] = eventList[i].eventData;
                cmbEvent.Items.Add(eventList[i].eventName);
            }
            if (cmbEvent.Items.Count > 0)
            {
                // Raises cmbEvent_SelectedIndexChanged, which loads codeList[0] into the box.
                cmbEvent.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 截取字符串中的部分字符: the same as ActEditVal.SubString (end inclusive, "" when end is past the text).
        /// </summary>
        public static string SubString(string s, int start, int end)
        {
            return ActEditVal.SubString(s, start, end);
        }

        private void ActionEditor_Load(object sender, EventArgs e)
        {
            if (eventList.Count == 0)
            {
                MessageBox.Show("当前页面或控件没有可编辑的事件", "事件编辑器");
                Close();
            }
        }

        /// <summary>
        /// The text box as the project keeps event code: lines joined by "\r\n".
        /// </summary>
        private string boxText()
        {
            // Example: Lines {"a", "b", ""} join to "a\r\nb\r\n", and Trim gives "a\r\nb". Leading
            // and trailing blank lines and spaces are dropped.
            return string.Join("\r\n", txtCode.Lines).Trim();
        }

        private void cmbEvent_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (current >= 0)
            {
                codeList[current] = boxText();
            }
            current = cmbEvent.SelectedIndex;
            txtCode.Text = codeList[current];
            lbxMessage.Items.Clear();
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            lbxMessage.Items.Clear();
            // Only the text of the event now shown is checked. The result is read from the static
            // ActEditVal.listMessage after the constructor runs, and each message is prefixed with
            // the event name.
            new ActEditVal(boxText());
            foreach (string msg in ActEditVal.listMessage)
            {
                lbxMessage.Items.Add(cmbEvent.Text + " 事件中“" + msg + "”");
            }
            if (lbxMessage.Items.Count == 0)
            {
                lbxMessage.Items.Add("验证完毕，没有发现错误");
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The shown event is saved first, since its text is only in the box. Then every event
            // is written, changed or not.
            codeList[current] = boxText();
            for (int i = 0; i < eventList.Count; i++)
            {
                eventList[i].eventData = codeList[i];
            }
            DialogResult = DialogResult.OK;
        }
    }
}
