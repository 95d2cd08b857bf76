/*
 * Runs one blocking TCP exchange on the given port: it binds to a local host address, waits for a
 * single client, prints the ASCII text it sends, replies with a fixed acknowledgement and closes
 * both sockets. The endpoint and listening socket are static, so each new instance overwrites
 * them.
 */
using System;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Sockets;

namespace ZenviTo.SystemPara
{
    public class SocketServer
    {
        public static IPEndPoint serverEndPoint;
        /// <summary>The listening socket of the latest server; each new server opens its own.</summary>
        public  static Socket serverSocket;
        public SocketServer(int port)
        {

            IPAddress[] addresses = Dns.GetHostAddresses(Dns.GetHostName());
            // An IPv4 address is preferred because the socket below is created for InterNetwork.
            IPAddress ip = addresses.FirstOrDefault(address => address.AddressFamily == AddressFamily.InterNetwork) ?? addresses[0];
            serverEndPoint = new IPEndPoint(ip, port);
            serverSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            Socket clientSocket = null;
            try
            {
                //绑定监听端口
                serverSocket.Bind(serverEndPoint);
                serverSocket.Listen(0);
                Console.WriteLine("开始监听");
                //接收客户端连接
                clientSocket = serverSocket.Accept();
                String recStr = "";
                byte[] recByte = new byte[1024];
                // One Receive reads only what has already arrived, at most 1024 bytes; bytes
                // limits the decode so the unused buffer tail is ignored.
                int bytes = clientSocket.Receive(recByte, recByte.Length, 0);
                recStr += Encoding.ASCII.GetString(recByte, 0, bytes);
                Console.WriteLine("server get message:{0}", recStr);
                //服务器端回复客户端消息
                string sendStr = "ok!Client send message successful!";
                byte[] sendBytes = Encoding.ASCII.GetBytes(sendStr);
                clientSocket.Send(sendBytes, sendBytes.Length, 0);//返回信息给客户端
            }
            finally
            {
                //关闭连接
                if (clientSocket != null)
                    clientSocket.Close();
                // Closing the listener even after an exception means each instance serves exactly
                // one client.
                serverSocket.Close();
            }
        }
    }
}
