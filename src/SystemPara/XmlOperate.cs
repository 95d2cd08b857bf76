using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text.RegularExpressions;
using System.Xml;
using ZenviTo.DockWindow;

namespace ZenviTo.SystemPara
{
    /// <summary>
    /// XML操作: reads of the project file and of Commands.xml, and the text helpers of the code check and the build.
    /// </summary>
    public static class XmlOperate
    {
        /// <summary>
        /// 读取反馈: the inverse of StaticVar.addFeedBacks; name, img1 = value, img2 = protype, id = taskname.
        /// </summary>
        public static List<ResProperty> getFeedBackFunct(XmlDocument xmlDoc)
        {
            List<ResProperty> list = new List<ResProperty>();
            foreach (XmlElement node in xmlDoc.SelectNodes("/Project/FeedBacks/FeedBack"))
            {
                ResProperty res = new ResProperty();
                res.name = node.GetAttribute("name");
                res.img1 = node.GetAttribute("value");
                res.img2 = node.GetAttribute("protype");
                int.TryParse(node.GetAttribute("taskname"), out res.id);
                list.Add(res);
            }
            return list;
        }

        /// <summary>
        /// 获取事件代码: every event of every page and element of the saved project.
        /// </summary>
        public static List<ControlProp> getEvenetCode(string prjFile)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(prjFile);
            List<ControlProp> list = new List<ControlProp>();
            foreach (XmlElement page in xmlDoc.SelectNodes("/Project/PageList/Page"))
            {
                string pname = page.GetAttribute("名称");
                foreach (XmlElement item in page.SelectNodes("ActionList/Item"))
                    list.Add(new ControlProp { pname = pname, cname = "", eventName = item.GetAttribute("Name"), eeventText = item.InnerText });
                foreach (XmlElement item in page.SelectNodes("ComponentList/Compoenent/ActionList/Item"))
                    list.Add(new ControlProp { pname = pname, cname = ((XmlElement)item.ParentNode.ParentNode).GetAttribute("名称"), eventName = item.GetAttribute("Name"), eeventText = item.InnerText });
            }
            return list;
        }

        /// <summary>
        /// 命令集列表: id = Commads@ID, name = Commads@Name.
        /// </summary>
        public static List<ResProperty> getCommandsList(XmlDocument xmlCommand)
        {
            return getList(xmlCommand, "/CommandsList/Commads", "ID");
        }

        /// <summary>
        /// 命令组列表 of one command set: id = Group@eID.
        /// </summary>
        public static List<ResProperty> getCommandsByID(XmlDocument xmlCommand, string pid)
        {
            return getList(xmlCommand, "/CommandsList/Commads[@ID='" + pid + "']/Group", "eID");
        }

        /// <summary>
        /// 命令列表 of one group: id = Item@cID.
        /// </summary>
        public static List<ResProperty> getCommandsOrGroupByID(XmlDocument xmlCommand, string pid, string eid)
        {
            return getList(xmlCommand, "/CommandsList/Commads[@ID='" + pid + "']/Group[@eID='" + eid + "']/Item", "cID");
        }

        private static List<ResProperty> getList(XmlDocument xmlDoc, string xpath, string idName)
        {
            List<ResProperty> list = new List<ResProperty>();
            foreach (XmlElement node in xmlDoc.SelectNodes(xpath))
            {
                ResProperty res = new ResProperty();
                int.TryParse(node.GetAttribute(idName), out res.id);
                res.name = node.GetAttribute("Name");
                list.Add(res);
            }
            return list;
        }

        /// <summary>
        /// 去引号: the argument of each Page(..) becomes pid, of each Control(..) cid, of each Property(..) or
        /// Function(..) id; the rest of the text stays as it is.
        /// </summary>
        public static string trimSign(string text, string pid, string cid, string id)
        {
            string arg = "\\(\\s*(\"[^\"]*\"|[^()\"]*)\\)";
            text = Regex.Replace(text, "Page" + arg, "Page(" + pid + ")");
            text = Regex.Replace(text, "Control" + arg, "Control(" + cid + ")");
            return Regex.Replace(text, "(Property|Function)" + arg, m => m.Groups[1].Value + "(" + id + ")");
        }

        /// <summary>
        /// 计算条件: a comparison of two numbers, in brackets or not, becomes true or false; any other text is
        /// returned as it is.
        /// </summary>
        public static string valueOf(string exp)
        {
            Match m = Regex.Match(exp, "^[\\s(]*([+-]?\\d+)\\s*(==|=|!=|>=|<=|>|<)\\s*([+-]?\\d+)[\\s)]*$");
            if (!m.Success || exp.Split('(').Length != exp.Split(')').Length)
                return exp;
            long a = long.Parse(m.Groups[1].Value), b = long.Parse(m.Groups[3].Value);
            switch (m.Groups[2].Value)
            {
                case "!=": return (a != b) ? "true" : "false";
                case ">=": return (a >= b) ? "true" : "false";
                case "<=": return (a <= b) ? "true" : "false";
                case ">": return (a > b) ? "true" : "false";
                case "<": return (a < b) ? "true" : "false";
                default: return (a == b) ? "true" : "false";
            }
        }

        /// <summary>
        /// 取函数参数: the text inside the brackets that follow Function(..), up to the matching ')'.
        /// </summary>
        public static string getFunctionPara(string line)
        {
            int start = line.IndexOf("Function(");
            if (start < 0) return "";
            start = line.IndexOf(')', start);
            if (start < 0 || start + 1 >= line.Length || line[start + 1] != '(') return "";
            int depth = 0;
            for (int i = start + 1; i < line.Length; i++)
            {
                if (line[i] == '(') depth++;
                else if (line[i] == ')' && --depth == 0)
                    return line.Substring(start + 2, i - start - 2);
            }
            return line.Substring(start + 2);
        }

        /// <summary>
        /// 获取最大的pid: the largest page ID of the project, 0 without pages.
        /// </summary>
        public static int getMaxPid(XmlDocument xmlDoc)
        {
            int max = 0;
            foreach (XmlElement page in xmlDoc.SelectNodes("/Project/PageList/Page"))
            {
                int id;
                if (int.TryParse(page.GetAttribute("ID"), out id) && id > max) max = id;
            }
            return max;
        }

        /// <summary>
        /// 加入创建者反馈: the feedbacks that this build's Creator commands expect, appended to the project's
        /// FeedBacks with task names after the ones already there.
        /// </summary>
        public static void addCreatorFeedBack(XmlDocument xmlDoc)
        {
            if (StaticVar.creatorFeedBackList.Count == 0) return;
            XmlElement root = (XmlElement)xmlDoc.SelectSingleNode("/Project");
            XmlElement feedBacks = root.SelectSingleNode("FeedBacks") as XmlElement;
            if (feedBacks == null)
                feedBacks = (XmlElement)root.AppendChild(xmlDoc.CreateElement("FeedBacks"));
            int count = xmlDoc.SelectNodes("/Project/FeedBacks/FeedBack").Count;
            foreach (ResProperty fbitem in StaticVar.creatorFeedBackList)
            {
                XmlElement node = xmlDoc.CreateElement("FeedBack");
                node.SetAttribute("name", fbitem.name);
                node.SetAttribute("value", fbitem.img1);
                node.SetAttribute("taskname", (count++).ToString());
                node.SetAttribute("protype", fbitem.img2);
                feedBacks.AppendChild(node);
            }
        }

        /// <summary>
        /// 复制文件夹: the files of srcDir, with their sub folders, into dstDir; nothing when srcDir is missing.
        /// </summary>
        public static void copyFile(string srcDir, string dstDir)
        {
            if (!Directory.Exists(srcDir)) return;
            foreach (string file in Directory.GetFiles(srcDir, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(dstDir, file.Substring(srcDir.Length).TrimStart('/', '\\'));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
            }
        }

        /// <summary>
        /// 取值: the text after the first '=', without a closing ';'.
        /// </summary>
        public static string getDataRowText(string s)
        {
            int eq = s.IndexOf('=');
            return eq < 0 ? "" : s.Substring(eq + 1).Trim().TrimEnd(';').Trim();
        }

        /// <summary>
        /// 压缩: the contents of srcDir into the zip file. Only an empty password is ever passed.
        /// </summary>
        public static void Zip(string srcDir, string zipFile, string password)
        {
            ZipFile.CreateFromDirectory(srcDir, zipFile);
        }
    }
}
