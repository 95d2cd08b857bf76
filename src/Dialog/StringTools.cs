/*
 * Converts in both directions between text and hex byte strings. Each button reads one box,
 * converts it through ToHex or FromHex, and writes the result to the other box.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace ZenviTo.Dialog
{
    /// <summary>
    /// Turns text into the space-separated hex bytes that the event code sends
    /// (Function("发送指令")(ff fe 01)) and back, in GB2312.
    /// </summary>
    public class StringTools : Form
    {
        private TextBox txtText;
        private TextBox txtHex;
        private Button btnToHex;
        private Button btnToText;
        private Label label1;
        private Label label2;

        public StringTools()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.txtText = new System.Windows.Forms.TextBox();
            this.txtHex = new System.Windows.Forms.TextBox();
            this.btnToHex = new System.Windows.Forms.Button();
            this.btnToText = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Text = "字符串";
            // 
            // txtText
            // 
            this.txtText.Location = new System.Drawing.Point(12, 27);
            this.txtText.Multiline = true;
            this.txtText.Name = "txtText";
            this.txtText.Size = new System.Drawing.Size(400, 80);
            // 
            // btnToHex
            // 
            this.btnToHex.Location = new System.Drawing.Point(12, 115);
            this.btnToHex.Name = "btnToHex";
            this.btnToHex.Size = new System.Drawing.Size(120, 25);
            this.btnToHex.Text = "转为十六进制 ↓";
            this.btnToHex.Click += new System.EventHandler(this.btnToHex_Click);
            // 
            // btnToText
            // 
            this.btnToText.Location = new System.Drawing.Point(140, 115);
            this.btnToText.Name = "btnToText";
            this.btnToText.Size = new System.Drawing.Size(120, 25);
            this.btnToText.Text = "转为字符串 ↑";
            this.btnToText.Click += new System.EventHandler(this.btnToText_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 148);
            this.label2.Text = "十六进制";
            // 
            // txtHex
            // 
            this.txtHex.Location = new System.Drawing.Point(12, 166);
            this.txtHex.Multiline = true;
            this.txtHex.Name = "txtHex";
            this.txtHex.Size = new System.Drawing.Size(400, 80);
            // 
            // StringTools
            // 
            this.ClientSize = new System.Drawing.Size(424, 258);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtText);
            this.Controls.Add(this.btnToHex);
            this.Controls.Add(this.btnToText);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtHex);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "StringTools";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "字符串工具";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Each GB2312 byte as two lowercase hex digits, separated by spaces: "A中" gives "41 d6 d0".
        /// </summary>
        private static string ToHex(string text)
        {
            byte[] bytes = Encoding.GetEncoding("GB2312").GetBytes(text);
            // BitConverter gives "41-D6-D0"; the dashes become spaces and the letters are
            // lowercased. Empty text gives an empty string.
            return BitConverter.ToString(bytes).Replace("-", " ").ToLower();
        }

        /// <summary>
        /// The reverse of ToHex; throws FormatException on a token that is not a hex byte.
        /// </summary>
        private static string FromHex(string hex)
        {
            // Any run of spaces, tabs or line breaks separates tokens, so multi-line hex works.
            // Empty input yields no bytes and an empty string.
            string[] parts = hex.Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            byte[] bytes = new byte[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                // A token must be one or two hex digits. A single digit passes both checks, so "f"
                // becomes byte 0x0f.
                if (parts[i].Length > 2 || !Uri.IsHexDigit(parts[i][0]) || !Uri.IsHexDigit(parts[i][parts[i].Length - 1]))
                    throw new FormatException(parts[i]);
                bytes[i] = Convert.ToByte(parts[i], 16);
            }
            return Encoding.GetEncoding("GB2312").GetString(bytes);
        }

        private void btnToHex_Click(object sender, EventArgs e)
        {
            txtHex.Text = ToHex(txtText.Text);
        }

        private void btnToText_Click(object sender, EventArgs e)
        {
            try
            {
                txtText.Text = FromHex(txtHex.Text);
            }
            catch (FormatException)
            {
                // Only format errors are caught. Because FromHex throws before the assignment, the
                // text box keeps its old content.
                MessageBox.Show("十六进制格式错误，应为以空格分隔的字节，如：ff fe 01");
            }
        }
    }
}
