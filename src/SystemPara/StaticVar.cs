/*
 * Holds application-wide static state and helpers for an editor: references to its docked tool
 * windows and main form, folder paths under the executable, and lists of feedback entries. Two
 * builders turn a positive 16-bit value into a pair of script lines that set the target address
 * from creatorIP and creatorPort and then send a hex byte string. The downward builder also
 * appends an entry to creatorFeedBackList, which the XML and script helpers can later serialise.
 * Validation helpers check IP and port text and find the largest control value. All members are
 * static, so every caller reads and writes the same shared state.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using WeifenLuo.WinFormsUI.Docking;
using System.Xml;
using ZenviTo.DockWindow;
using ZenviTo.Controls;

namespace ZenviTo.SystemPara
{
    public class StaticVar
    {
        //控件属性节点关系词
        public static ControlWindow controlView;
        public static SolutionWindow solutionView;
        public static PropertyWindow propertyView;
        public static ResourcesWindow resourcesView;
        public static OutputWindow outputView;

        #region 指令转换
        public static bool creatorValue = false;
        /// <summary>
        /// creatorIP and creatorPort are joined as "IP:port" by both command builders; with the
        /// empty defaults that text is just ":".
        /// </summary>
        public static string creatorIP = "";
        public static string creatorPort = "";

        /// <summary>
        /// 下位机指令转换
        /// </summary>
        /// <param name="byValue"></param>
        /// <param name="pid"></param>
        /// <param name="eid"></param>
        /// <returns></returns>
        public static string getDownCreatorToString(Int16 byValue,int pid,int eid)
        {
            // Zero and negative values produce an empty string and register no feedback entry.
            if (byValue > 0)
            {
                string IP = creatorIP + ":" + creatorPort;
                // The two bytes of byValue, in BitConverter's byte order, overwrite indexes 5 and
                // 6 of this 8-byte constant; the other six bytes stay fixed.
                byte[] AllByte = BitConverter.GetBytes(9223373179548680987UL);
                byte[] ADDByte = BitConverter.GetBytes(byValue);
                AllByte[5] = ADDByte[0];
                AllByte[6] = ADDByte[1];
                string Sprint = "";
                foreach (byte each in AllByte)
                {
                    // Each byte becomes two lowercase hex digits plus a space, e.g. 10 gives "0a
                    // ", and the trailing space is trimmed when the text is used.
                    Sprint += Convert.ToString(each, 16).PadLeft(2, '0') + " ";
                }
                // A six-byte feedback frame whose indexes 3 and 4 carry the same two bytes placed
                // into the command, so a reply can be matched to it.
                byte[] FeedByte = new byte[] { 0xFF, 0xFE, 0x03, 0x00, 0x00, 0x00 };
                FeedByte[3] = AllByte[5];
                FeedByte[4] = AllByte[6];
                string FeedPrint = "";
                foreach (byte each in FeedByte)
                {
                    FeedPrint += Convert.ToString(each, 16).PadLeft(2, '0') + " ";
                }
                ResProperty feedBack = new ResProperty();
                feedBack.name = FeedPrint.Trim();
                feedBack.img1 = "Page(" + pid + ").Control(" + eid + ").Function(200)()";
                // Every call appends a new entry, so calling twice with the same arguments leaves
                // two identical entries in the shared list.
                creatorFeedBackList.Add(feedBack);
                // Two script lines, each ending in CRLF: first the call that sets the target IP to
                // "IP:port", then the call that sends the hex string.
                string val = "Page(\"通讯\").Control(\"常用\").Function(\"修改目标机IP\")(" + IP + ")\r\n" + "Page(\"通讯\").Control(\"常用\").Function(\"发送指令\")(" + Sprint.Trim() + ")\r\n";
                return val;
            }
            else
                return "";
        }

        /// <summary>
        /// 获取上位机指令
        /// </summary>
        /// <param name="byValue"></param>
        /// <returns></returns>
        public static string getUpCreateToString(Int16 byValue)
        {
            if (byValue > 0)
            {
                string IP = creatorIP + ":" + creatorPort;
                // Same scheme as the downward builder with a different base constant, but no
                // feedback entry is recorded.
                byte[] AllByte = BitConverter.GetBytes(1142693905179);
                byte[] ADDByte = BitConverter.GetBytes(byValue);
                AllByte[5] = ADDByte[0];
                AllByte[6] = ADDByte[1];
                string Sprint = "";
                foreach (byte each in AllByte)
                {
                    Sprint += Convert.ToString(each, 16).PadLeft(2, '0') + " ";
                }
                string val = "Page(\"通讯\").Control(\"常用\").Function(\"修改目标机IP\")(" + IP + ")\r\n" + "Page(\"通讯\").Control(\"常用\").Function(\"发送指令\")(" + Sprint.Trim() + ")\r\n";
                return val;
            }
            else
                return "";
        } 
        #endregion

        #region 反馈区数据
        /// <summary>
        /// 保存所有属性栏内的Feedback数据 格式是  int值数组
        /// </summary>
        public static List<ResProperty> datList = new List<ResProperty>();

        /// <summary>
        /// 保存所有创建者编辑框的数据
        /// </summary>
        public static List<ResProperty> creatorFeedBackList = new List<ResProperty>();
        #endregion

        #region 界面相关

        /// <summary>
        /// Each folder sits under the executable's directory and ends in a backslash (ResFolder in the
        /// system's own separator), so a file name can be appended directly.
        /// </summary>
        public static string XmlFolder = Path.GetDirectoryName(Application.ExecutablePath) + "\\XML\\";
        public static string ResFolder = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "RES") + Path.DirectorySeparatorChar;
        public static string AppFolder = Path.GetDirectoryName(Application.ExecutablePath) + "\\APP\\";
        public static string DevFolder = Path.GetDirectoryName(Application.ExecutablePath) + "\\DEV\\";
        public static string EditorVersion = "2.0.0";
        public static string serverIP = "192.168.1.1";


        public static ECTProject PProject;


        #endregion

        #region 控制工程文件之存储

        /// <summary>
        /// 验证IP
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        public static bool ValidateIP(string ip)
        {
            // A null ip passes this check, but Regex.IsMatch then throws ArgumentNullException,
            // which the catch turns into false.
            if (ip == "")
                return false;
            try
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(ip, @"^[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}$"))
                {
                    string[] strs = ip.Split('.');
                    if (strs.Length != 4)
                        return false;
                    if (int.Parse(strs[0]) < 256 && int.Parse(strs[1]) < 256 & int.Parse(strs[2]) < 256 & int.Parse(strs[3]) < 256)
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 验证端口
        /// </summary>
        /// <param name="port"></param>
        /// <returns></returns>
        public static bool ValidatePort(string port)
        {
            if (port == "")
                return false;
            System.Text.RegularExpressions.Regex reg1 = new System.Text.RegularExpressions.Regex(@"^[0-9]*$");
            // Checks only that every character is a digit, so any all-digit string of any length
            // is accepted without a numeric range check.
            return reg1.Match(port).Success;
        }


        /// <summary>
        /// 验证属性节点控件值
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static int ValidateValue(List<ControlBase> list, int value)
        {
            // Returns the largest 值 among the controls but never less than 1; an empty list gives
            // 1, and values 3, 7 and 2 give 7.
            int propertyValue = 1;//从1开始
            foreach (ZenviTo.Controls.ControlBase conBase in list)
            {
                if (conBase.值 > propertyValue)
                    propertyValue = conBase.值;//取最大的节点值
            }
            return propertyValue;
        }

        /// <summary>
        /// 清除Feedbacks
        /// </summary>
        /// <param name="xmldoc"></param>
        /// <param name="xmlProNode"></param>
        public static void clearFeedBacks(XmlDocument xmldoc, XmlElement xmlProNode)
        {
            // Walks the children backwards so removing one does not shift the indexes still to be
            // visited; each child is cast to XmlElement, so a text or comment child throws
            // InvalidCastException.
            for (int j = xmlProNode.ChildNodes.Count - 1; j >= 0; j--)
            {
                XmlElement xml = (XmlElement)xmlProNode.ChildNodes[j];
                if (xml.Name == "FeedBacks")
                {
                    xmlProNode.RemoveChild(xml);
                }
            }
        }

        public static void addFeedBacks(XmlDocument xmldoc, XmlElement xmlProNode, List<ResProperty> feedBacks, int count)
        {
            // An empty list adds no FeedBacks element at all.
            if (feedBacks.Count > 0)
            {
                XmlElement childNode = xmldoc.CreateElement("FeedBacks");
                foreach (ResProperty fbitem in feedBacks)
                {
                    XmlElement childProNode = xmldoc.CreateElement("FeedBack");
                    childProNode.SetAttribute("name", fbitem.name);
                    childProNode.SetAttribute("value", fbitem.img1);
                    // taskname numbers the entries upward from count, e.g. count 5 and three items
                    // give 5, 6 and 7; count is a value parameter, so the caller's variable is
                    // unchanged.
                    childProNode.SetAttribute("taskname", count.ToString());
                    childProNode.SetAttribute("protype", fbitem.img2);
                    childNode.AppendChild(childProNode);
                    count++;
                }
                xmlProNode.AppendChild(childNode);
            }
        }

        /// <summary>
        /// 保存反馈域的脚本指令
        /// </summary>
        /// <param name="feedBacks"></param>
        public static void SaveFeedBacksScript(List<ResProperty> feedBacks)
        {
            // Only each entry's name, the hex text, is carried over; the factory is called even
            // when the list is empty.
            List<HTMLConvert.HtmlFeedbackStru> fFileter = new List<HTMLConvert.HtmlFeedbackStru>();
            if (feedBacks.Count > 0)
            {
                foreach (ResProperty fbitem in feedBacks)
                {
                    HTMLConvert.HtmlFeedbackStru hfs = new HTMLConvert.HtmlFeedbackStru();
                    hfs.HexFeedBack = fbitem.name;
                    fFileter.Add(hfs);
                }
            }
            HTMLConvert.HtmlFactory hf = new HTMLConvert.HtmlFactory();
            hf.GetFeedBackCode(fFileter);
        }

        #endregion

        #region 生成全局变量
        /// <summary>
        /// As a byte this counter holds 0 to 255.
        /// </summary>
        public static byte valCount = 0x00;//变量池的计数
        public static Int16 setKey = 0;//设置的变量值

        /// <summary>
        /// Shared list boxes for error and info messages, null until assigned.
        /// </summary>
        public static ListBox lbxError = null;
        public static ListBox lbxInfo = null;

        #endregion

        #region 按钮连接
        public static ToolStripButton repeal;
        public static ToolStripButton repeat;

        public static MainForm mianForm;
        #endregion

        #region 放大倍数
        public static float mulitiple=1.00f;
        #endregion
    }
}
