using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ZenviTo.SystemPara;

namespace ZenviTo.Dialog
{
    /// <summary>
    /// 上传: sends the build's &lt;project&gt;/&lt;name&gt;.zip to the panel at StaticVar.serverIP over TCP (the whole
    /// file, then the end of the stream) and shows the panel's answer.
    /// </summary>
    public partial class UploadPrj : Form
    {
        public UploadPrj()
        {
            InitializeComponent();
            txtIP.Text = StaticVar.serverIP;
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            string zip = Path.Combine(StaticVar.PProject.prjPosition, StaticVar.PProject.prjName, StaticVar.PProject.prjName + ".zip");
            if (!File.Exists(zip))
            {
                MessageBox.Show("没有找到编译生成的文件，请先编译项目。", "上传");
                return;
            }
            if (!StaticVar.ValidateIP(txtIP.Text.Trim()))
            {
                MessageBox.Show("IP地址不正确！", "上传");
                return;
            }
            if (!StaticVar.ValidatePort(txtPort.Text.Trim()))
            {
                MessageBox.Show("端口不正确！", "上传");
                return;
            }
            StaticVar.serverIP = txtIP.Text.Trim();
            string ip = StaticVar.serverIP;
            int port = Convert.ToInt32(txtPort.Text.Trim());
            btnUpload.Enabled = false;
            lblAnswer.Text = "正在上传......";
            new Thread(() =>
            {
                string answer = null, error = null;
                try
                {
                    answer = Send(ip, port, File.ReadAllBytes(zip));
                }
                catch (Exception ex)
                {
                    error = ex.GetBaseException().Message;
                }
                BeginInvoke(new MethodInvoker(() =>
                {
                    btnUpload.Enabled = true;
                    lblAnswer.Text = error == null ? "面板回复：" + answer : "上传失败";
                    if (error != null)
                        MessageBox.Show("上传失败：" + error, "上传");
                }));
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Sends the bytes, closes the sending side, and reads the answer up to the panel's close. Waits at most
        /// 5 s to connect and 10 s per send or receive.
        /// </summary>
        private static string Send(string ip, int port, byte[] data)
        {
            using (TcpClient client = new TcpClient())
            {
                if (!client.ConnectAsync(ip, port).Wait(5000))
                    throw new TimeoutException("连接 " + ip + ":" + port + " 超时");
                client.SendTimeout = client.ReceiveTimeout = 10000;
                NetworkStream stream = client.GetStream();
                stream.Write(data, 0, data.Length);
                client.Client.Shutdown(SocketShutdown.Send);
                MemoryStream answer = new MemoryStream();
                stream.CopyTo(answer);
                return Encoding.UTF8.GetString(answer.ToArray());
            }
        }
    }
}
