/*
 * Compiles the action scripts of a project into a task library. createXml copies the project file
 * into a fresh comp folder and resizes or copies images there. It then passes every page action,
 * every component action and every feedback entry to getCode. getCode splits a script into rows,
 * records matching brace rows in braceList and adds a task element, whose graphics child
 * CreateActionXmlNode fills by walking the rows recursively. Each statement carries tid, pid, eid
 * and cid attributes, with expressions compiled by PolanCode. Name chains such as
 * Page("P1").Control("B1").Property("Value") become numeric IDs through lookups in the project,
 * Components.xml and Commands.xml, and the result passes through the shared fields pid, cid and
 * tid, so scripts must be compiled one after another.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

namespace ZenviTo.SystemPara
{
    /// <summary>
    /// One instance compiles a whole project. Each getCode call replaces actionString and
    /// braceList, and each replaceToID call replaces list. Two scripts therefore cannot be compiled
    /// at the same time with one instance, and the resolver methods only work after createXml has
    /// loaded the three documents.
    /// </summary>
    public class CreatPrjXml
    {
        /// <summary>
        /// Every page and control lookup in this class reads this copy in comp. It must be loaded
        /// in createXml before getPageID, getControlID or getBrackValue is called, and all task
        /// nodes added during compilation go into it.
        /// </summary>
        private XmlDocument xmlDoc = new XmlDocument();//工程文件
        /// <summary>
        /// Commands.xml is loaded in createXml. getPageID, getControlID and getCProperID fall back
        /// to it when a name is not found in the project or in the component set.
        /// </summary>
        private XmlDocument xmlCommand = new XmlDocument();//命令集
        private XmlDocument xmlCompon = new XmlDocument();//组件集
        /// <summary>
        /// getline fills this. Each key is the row index of a "{" row and each value is the index
        /// of its matching "}" row, both kept as strings, so every lookup passes the index through
        /// ToString(). For the rows "if(a)", "{", "x", "}" it holds "1" -&gt; "3".
        /// </summary>
        private SortedList<object, string> braceList = new SortedList<object, string>();//存储页面循环路径，Key为大括号前一行,Value为大括号后一行
        /// <summary>
        /// codeExp parses an expression and returns whether it compiled. Every statement reads
        /// codeStack.GetOutputResult() straight after its own codeExp call, so no other codeExp may
        /// come between the two.
        /// </summary>
        private ExpCheck.CPolanCode PolanCode = new ExpCheck.CPolanCode();//计算表达式的逆波兰值
        /// <summary>
        /// getBrackValue fills this during replaceToID. img1 holds a name as it was written, quotes
        /// included, and img2 holds the ID it maps to. replaceToID starts a new list on each call.
        /// </summary>
        private List<ZenviTo.DockWindow.ResProperty> list = new List<ZenviTo.DockWindow.ResProperty>();

        /// <summary>
        /// createXml sets this to the project folder. All image paths, the comp output and
        /// Tasklib.xml are built from it.
        /// </summary>
        public static string path; //存放Tasklib.xml及相关文件的路径
        /// <summary>
        /// getCode sets this for each script. getline, getBrackPos, CreateActionXmlNode and the if,
        /// else and do searches all index into it, so the row numbers in braceList are only valid
        /// for the current script.
        /// </summary>
        private string[] actionString;//以行为基本单位用的字符串分组,存放Action编辑框内的动作命令
        /// <summary>
        /// These three are written as side effects by replaceID, getControlID and getBrackValue,
        /// and read afterwards. getCProperID looks up the class by tid, so tid must come from
        /// getControlID (or getBrackValue, for a control number) before a property or function ID
        /// is resolved.
        /// </summary>
        public string pid, cid, tid;//pid为文本页面ID,cid为文本对象ID,tid为文本对象类型
        //根据ClassID,tid在Compoonents.xml里找到对应的节点

        //生成工程文件
        public void createXml()
        {
            // Each run starts with an empty feedback list before any page is compiled.
            StaticVar.creatorFeedBackList.Clear();
            // Progress messages go to the shared list box before and after each stage.
            StaticVar.lbxInfo.Items.Add("正在生成工程文件......");
            // The project folder is the position joined with the project name. Every later path in
            // this class is built on it.
            path = Path.Combine(StaticVar.PProject.prjPosition, StaticVar.PProject.prjName);
            // Removing comp with all its content and creating it again means every run starts from
            // an empty output folder. The later image copies, including the one that does not
            // overwrite, rely on that.
            if (Directory.Exists(path + "\\comp"))//先删除comp目录下的子目录及文件
            {
                Directory.Delete(path + "\\comp", true);
            }
            Directory.CreateDirectory(path + "\\comp");//创建comp
            // The source file is never written. All generated nodes go into the copy in comp,
            // which is loaded, extended and then saved over itself.
            string prjFile = path + "\\Prjoect.ECT";//工程文件路径
            string compFile = path + "\\comp\\Prjoect.ect";//编译工程文件路径
            xmlCompon.Load(StaticVar.XmlFolder + "Components.xml");//组件集
            xmlCommand.Load(StaticVar.XmlFolder + "Commands.xml");//命令集
            File.Copy(prjFile, compFile, true);//把工程文件拷贝到Comp目录
            xmlDoc.Load(compFile);//加载编译后的工程文件
            // The highest page ID is stored on the Project element as maxPid in the compiled copy.
            int maxID = XmlOperate.getMaxPid(xmlDoc);//获取最大的pid
            // 创建 XmlElement
            XmlElement pageListNode = xmlDoc.SelectSingleNode("/Project/PageList") as XmlElement;//页面列表
            XmlElement projectNode = xmlDoc.SelectSingleNode("/Project") as XmlElement;//
            // A new tasklib element is appended for this run. Each getCode call adds one task
            // under it, and createTaskLibFile copies it out at the end.
            XmlElement taskLibNode = xmlDoc.CreateElement("tasklib");
            projectNode.AppendChild(taskLibNode);
            projectNode.SetAttribute("maxPid", maxID.ToString());

            // Each child of PageList is handled as a page. Its second child is taken as the page's
            // event list, while its ComponentList is found by name below.
            foreach (XmlElement xmlE in pageListNode.ChildNodes) //读取每个页面
            {
                // Only when this second child is named ActionList are the page's own events
                // compiled.
                XmlElement eleEvent = xmlE.ChildNodes[1] as XmlElement;
                int pageID = System.Convert.ToInt32(xmlE.GetAttribute("ID"));
                // The page ID is written as lower-case hex, padded to at least two digits. For
                // example, 10 gives "0a" and 300 gives "12c". This string starts the name of every
                // task of the page.
                string pID = System.Convert.ToString(pageID, 16).ToString().PadLeft(2, '0');
                // The three page items are found by their 名称 values. The background is read only
                // when it is set, but its resize then needs both size items.
                XmlElement _BackGroundImade = xmlDoc.SelectSingleNode("/Project/PageList/Page[@ID='" + pageID.ToString() + "']/PropertyList/Item[@Name='背景图']") as XmlElement;
                XmlElement _width = xmlDoc.SelectSingleNode("/Project/PageList/Page[@ID='" + pageID.ToString() + "']/PropertyList/Item[@Name='宽度']") as XmlElement;
                XmlElement _height = xmlDoc.SelectSingleNode("/Project/PageList/Page[@ID='" + pageID.ToString() + "']/PropertyList/Item[@Name='高度']") as XmlElement;
                // A page background is scaled to the page's 宽度 and 高度 and saved under the same
                // file name in comp. When the background item is set, both size items must exist
                // and hold integers.
                if (_BackGroundImade != null && _BackGroundImade.InnerText != "")
                {
                    Bitmap img = new Bitmap(Image.FromFile(path + "/Image/" + _BackGroundImade.InnerText), new Size(System.Convert.ToInt32(_width.InnerText), System.Convert.ToInt32(_height.InnerText)));
                    img.Save(path + "/comp/" + _BackGroundImade.InnerText);
                }
                if (eleEvent.Name == "ActionList")//如果是页面的ActionList
                {
                    //生成页面事件
                    foreach (XmlElement e in eleEvent.ChildNodes)
                    {
                        // Empty events produce no task.
                        if (e.InnerText != "")
                        {
                            string actName = e.GetAttribute("Name");//动作名称
                            // Page events pass an empty control part, so the task name is the hex
                            // page ID followed by the event name, for example "0a" plus the event
                            // name.
                            getCode(xmlDoc, projectNode, e.InnerText, pID, "", actName, taskLibNode, ""); //生成命令页面事件                            
                        }
                    }
                }
                //生成单个页面相关联事件
                XmlElement componList = null;
                // The component list is found by name rather than by position, unlike the event
                // list, which is always the second child.
                foreach (XmlElement eleComponl in xmlE.ChildNodes)
                {
                    if (eleComponl.Name == "ComponentList") { componList = eleComponl; break; }
                }
                // Pages without a ComponentList skip the whole component stage.
                if (componList != null && componList.Name == "ComponentList")//如果是页面的ComponentList
                {
                    foreach (XmlElement eleCom in componList.ChildNodes)
                    {
                        int ConID = Convert.ToInt32(eleCom.GetAttribute("ID"));
                        // The control ID goes through the same hex padding as the page ID. For
                        // example, 3 gives "03", and this part follows the page part in the task
                        // name.
                        string cID = Convert.ToString(Convert.ToInt32(eleCom.GetAttribute("ID")), 16).ToString().PadLeft(2, '0');//获取控件ID转十六进制字符

                        string contName = eleCom.GetAttribute("名称").Trim();
                        // 类别 picks which image handling applies below. It must be an integer, or
                        // Convert throws and the run stops.
                        int ClassID = Convert.ToInt32(eleCom.GetAttribute("类别"));                        
                        //判断背景图片文件是否存在,存在则拷贝文件
                        //位图文件->宽 目标高 位图文件名
                        //是否有此属性
                        XmlElement _cwidth = xmlDoc.SelectSingleNode("/Project/PageList/Page[@ID='" + pageID.ToString() + "']/ComponentList/Compoenent[@ID='" + ConID.ToString() + "']/PropertyList/Item[@PropertyID=3]") as XmlElement;
                        // The items with PropertyID 3 and 4 supply the width and height used to
                        // scale this control's images, and items 10 and 11 supply the two image
                        // file names. All four are looked up by page ID and control ID in the
                        // compiled copy.
                        XmlElement _cheight = xmlDoc.SelectSingleNode("/Project/PageList/Page[@ID='" + pageID.ToString() + "']/ComponentList/Compoenent[@ID='" + ConID.ToString() + "']/PropertyList/Item[@PropertyID=4]") as XmlElement;
                        //背景图片
                        XmlElement BackGroundImade = xmlDoc.SelectSingleNode("/Project/PageList/Page[@ID='" + pageID.ToString() + "']/ComponentList/Compoenent[@ID='" + ConID.ToString() + "']/PropertyList/Item[@PropertyID=10]") as XmlElement;
                        XmlElement hotImade = xmlDoc.SelectSingleNode("/Project/PageList/Page[@ID='" + pageID.ToString() + "']/ComponentList/Compoenent[@ID='" + ConID.ToString() + "']/PropertyList/Item[@PropertyID=11]") as XmlElement;
                        // 值 is read as a 16-bit number and passed to the generated press and
                        // release text. An empty or out-of-range value makes Convert.ToInt16 throw
                        // and stops the run.
                        short vali = Convert.ToInt16(eleCom.GetAttribute("值").Trim());
                        // For class 12, a gif is copied unchanged and any other image is scaled to
                        // the control's size.
                        if (ClassID == 12) //视频
                        {
                            // LastIndexOf(".gif") > 0 needs ".gif" after the first character of
                            // the name, and the test is case sensitive, so a name ending in ".GIF"
                            // is scaled instead of copied.
                            if (BackGroundImade != null && BackGroundImade.InnerText!="" && BackGroundImade.InnerText.LastIndexOf(".gif")>0)
                            {
                                // The copy overwrites, so elements that share a gif copy it once
                                // each without failing.
                                File.Copy(path + "/Image/" + BackGroundImade.InnerText, path + "/comp/" + BackGroundImade.InnerText, true);
                            }
                            else if(BackGroundImade != null && BackGroundImade.InnerText!="")
                            {
                                Bitmap imgB = new Bitmap(Image.FromFile(path + "/Image/" + BackGroundImade.InnerText),
                       new Size(Convert.ToInt32(_cwidth.InnerText), Convert.ToInt32(_cheight.InnerText)));
                                imgB.Save(path + "/comp/" + BackGroundImade.InnerText);
                            }
                        }
                        //拷贝图片,使用Image[0_控件ID_序号.Image]
                        else if (ClassID == 10 || ClassID == 11 || ClassID == 16 || ClassID == 17 || ClassID == 20)
                        {
                            //背景图片
                            if (BackGroundImade != null && BackGroundImade.InnerText != "" && BackGroundImade.InnerText.LastIndexOf(".Image")> 0)
                            {
                                Bitmap imgB = new Bitmap(Image.FromFile(path + "/Image/" + BackGroundImade.InnerText),
                       new Size(Convert.ToInt32(_cwidth.InnerText), Convert.ToInt32(_cheight.InnerText)));
                                imgB.Save(path + "/comp/" + BackGroundImade.InnerText);
                            }
                            //焦点图片
                            if (hotImade != null && hotImade.InnerText != "" && hotImade.InnerText.LastIndexOf(".Image") > 0)
                            {
                                Bitmap imgH = new Bitmap(Image.FromFile(path + "/Image/" + hotImade.InnerText),
                       new Size(Convert.ToInt32(_cwidth.InnerText), Convert.ToInt32(_cheight.InnerText)));
                                imgH.Save(path + "/comp/" + hotImade.InnerText);
                            }
                        }
                        else if (ClassID == 202)//复位系统
                        {
                            // For class 202, the value of item 3 is a count of numbered images
                            // named 0_<control ID>_<n>.Image. For control 7 with a count of 3, the
                            // files 0_7_1.Image, 0_7_2.Image and 0_7_3.Image are copied. The copy
                            // does not overwrite, which works because comp was emptied at the
                            // start.
                            XmlElement picmax =
                        xmlDoc.SelectSingleNode("/Project/PageList/Page[@ID='" + pageID.ToString() +
                            "']/ComponentList/Compoenent[@ID='" + ConID.ToString() + "']/PropertyList/Item[@PropertyID=3]")
                            as XmlElement;
                            int picCount = Convert.ToInt32(picmax.InnerText);
                            for (int picIndex = 1; picIndex <= picCount; picIndex++)
                            {
                                string strPICName = "0_" + ConID + "_" + picIndex + ".Image";
                                File.Copy(path + "/Image/" + strPICName,
                                    path + "/comp/" + strPICName);
                            }
                        }
                        //视图11，按键10，文本框16、17、20
                        XmlElement eleAction = eleCom.ChildNodes[1] as XmlElement;//组件的ActionList
                        foreach (XmlElement eventNode in eleAction.ChildNodes)
                        {
                            string actName = eventNode.GetAttribute("Name");
                            string actValue = "";//转换好的动作命令,让程序进一步处理
                            // When creatorValue is set, the press and release events of classes
                            // 10, 11 and 16 get generated text from StaticVar put in front of the
                            // user's script. The generated part is compiled even when the user's
                            // script is empty, because the emptiness test looks at the combined
                            // text.
                            if (actName == "按下" && StaticVar.creatorValue && (ClassID == 10 || ClassID == 11 || ClassID == 16))
                            {
                                actValue = StaticVar.getDownCreatorToString(vali, pageID,ConID) + eventNode.InnerText;
                            }
                            else if (actName == "松开" && StaticVar.creatorValue && (ClassID == 10 || ClassID == 11 || ClassID == 16))
                            {
                                actValue = StaticVar.getUpCreateToString(vali) + eventNode.InnerText;
                            }
                            else
                            {
                                actValue = eventNode.InnerText;
                            }
                            if (actValue != "")
                            {
                                // The task name is the hex page ID, the hex control ID and the
                                // event name joined. For example, page 10, control 3 and event X
                                // give "0a03X".
                                getCode(xmlDoc, projectNode, actValue, pID, cID, actName, taskLibNode, contName); //生成命令页面事件                            
                            }
                        }
                    }
                }
            }
            StaticVar.lbxInfo.Items.Add("工程文件生成完毕");

            //反馈事件处理开始，需要在所有页面事件加载完成后进行
            XmlOperate.addCreatorFeedBack(xmlDoc);//进行反馈事件处理
            foreach (XmlElement node in projectNode.ChildNodes)
            {
                // Only children named FeedBacks are read. Each of their children becomes its own
                // task, named "_" plus its taskname attribute, with empty page and control parts.
                if (node.Name != "FeedBacks") continue;
                foreach (XmlElement nodeChild in node.ChildNodes)
                {
                    string nodeText = nodeChild.GetAttribute("value");
                    string tName = nodeChild.GetAttribute("taskname");
                    getCode(xmlDoc, projectNode, nodeText, "", "", "_" + tName, taskLibNode, "");
                }
            }
            //反馈事件处理完毕
            xmlDoc.Save(compFile);
            StaticVar.lbxInfo.Items.Add("生成任务文件......");
            // createTaskLibFile reads the tasklib node from xmlDoc, so it has to run after every
            // task has been added.
            createTaskLibFile();
            //加入编译系统声音
            XmlOperate.copyFile(Application.StartupPath+"/SysSound",path+"/comp");
            StaticVar.lbxInfo.Items.Add("任务文件生成完毕");
            StaticVar.valCount++;
        }       
        //提取大括号的首尾行关系到braceList,如{},{{}{},{}},{{{}{}}}
        public int getline(int start)
        {
            try
            {
                start++;
                // Running past the last row returns 0, which is also what the outermost call ends
                // with when every brace is closed.
                if (start >= actionString.Length) return 0;
                if (actionString[start].Trim().Equals("{"))
                {
                    // The inner call returns the matching "}" row. The pair is stored only after
                    // all pairs nested inside it, and the scan then resumes just after that "}".
                    int end = getline(start);
                    braceList.Add(start.ToString(), end.ToString());
                    System.Console.WriteLine(start + "--" + end);
                    return getline(end);//从end子行继续向下查找
                }
                else if (actionString[start].Trim().Equals("}"))
                {
                    // A "}" ends this level, and its row index becomes the value paired with the
                    // caller's "{".
                    return start;
                }
                else
                {
                    // Rows other than braces are passed over. The recursion goes one call deeper
                    // for every row scanned.
                    return getline(start);
                }
            }
            catch
            {
                // Any failure during the scan returns 0 for this level, so the pairs recorded up
                // to that point stay in braceList.
                return 0;
            }
        }
        //xmlDoc=Prject.xml xmlTaskLib=/Project/tasklib节点
        public void getCode(XmlDocument xmlDoc, XmlElement xmlRoot, string nodeText, string pName, string conName, string actName, XmlElement xmlTaskLib, string compoName)
        {
            // Tabs are removed and every "==" becomes "=", so comparisons reach PolanCode with a
            // single "=" sign. clearString repeats the same replacement later for rows that carry
            // a comment.
            nodeText = nodeText.Replace("\t", "");
            nodeText = nodeText.Replace("==", "=");
            // The split is on '\r' and '\n' separately, so "a\r\nb" gives three rows: "a", "" and
            // "b". Every row index stored in braceList and used below counts these empty rows.
            actionString = nodeText.Trim().Split("\r\n".ToCharArray());
            //((\"*\"))提取文本里的主要内容,不带引号,如int i=Page("Page1").Control("Control2").Property("Background")=0;,分组后的某一行
            braceList = new SortedList<object, string>();//存储页面循环路径，Key为大括号前一行,Value为大括号后一行
            //清空页面循环路径
            getline(-1);
            // tempNode only serves as the starting statement argument. Each branch of
            // CreateActionXmlNode creates its own statement element.
            XmlElement tempNode = null;
            //添加任务节点
            XmlElement taskNode = xmlDoc.CreateElement("task");
            xmlTaskLib.AppendChild(taskNode);
            XmlElement nameNode = xmlDoc.CreateElement("name");
            // When the page part is "00" (page ID 0 after padding), the task is named after the
            // component instead. Feedback tasks pass an empty page part, so they keep the composed
            // "_" name.
            if (pName == "00")
            {
                nameNode.InnerText = compoName;//组件名称
            }
            else
            {
                nameNode.InnerText = pName + conName + actName;
            }
            taskNode.AppendChild(nameNode);
            XmlElement graphicsNode = xmlDoc.CreateElement("graphics");
            taskNode.AppendChild(graphicsNode);
            // The whole row range, from 0 up to the row count, is compiled into graphics.
            CreateActionXmlNode(xmlDoc, graphicsNode, tempNode, 0, actionString.Length);
        }
        //将Page、Control、Property括号内的名称转为ID,返回属性或功能ID
        public string replaceID(string txt)
        {
            //判断函数还是属性
            string proptype = "Property";
            // The text is resolved as a Function only when "Function" appears after position 0 and
            // not after a "Property". Page(1).Control(2).Function("Play") is a Function, and
            // Property("X")...Function(...) stays a Property lookup.
            if (txt.IndexOf("Function") > 0)
            {
                if (txt.IndexOf("Property") > 0 && txt.IndexOf("Function") > txt.IndexOf("Property"))
                    proptype = "Property";
                else proptype = "Function";
            }
            // getProperID returns the first argument with its quotes, for example "\"P1\"". A
            // plain number is used as the page ID directly, while a name is stripped of quotes and
            // resolved.
            pid = getProperID(txt, 1);

            if (!isNum(pid))
            {
                pid = pid.Replace("\"", "");//去掉引号
                pid = getPageID(pid);//页面ID
            }
            // tid starts out equal to the page ID. getControlID replaces it with the 类别 of the
            // page or control it finds, except on its command-set path.
            tid = pid;//pid为引号内容

            // The control is resolved inside the page just found, because getControlID searches
            // under that pid.
            cid = getProperID(txt, 2);
            if (!isNum(cid))
            {
                cid = cid.Replace("\"", "");
                cid = getControlID(pid, cid);//page里的控件ID
            }
            // The property or function is looked up by the class in tid and the pid and cid set
            // above, so these three steps must stay in this order.
            string cproID = getProperID(txt, 3);
            if (!isNum(cproID))
            {
                cproID = cproID.Replace("\"", "");
                cproID = getCProperID(pid, cid, cproID, proptype);//page里控件属性或功能ID
            }
            return cproID;
        }

        /// <summary>
        /// Compiles the rows from start up to end, end excluded, into statement elements under
        /// xmlTask. Each row is classified by the keyword it begins with, tested in this order by
        /// prefix, so the order decides which branch a row takes. Block statements find their "{"
        /// row, take its "}" from braceList, recurse on that range and move i past it. Rows that
        /// match no keyword, such as braces, blank rows and comments, produce nothing.
        /// </summary>
        public void CreateActionXmlNode(XmlDocument xmlDoc, XmlElement xmlTask, XmlElement xmlStatement, int start, int end)
        {
            if (end > start)
            {
                for (int i = start; i < end; i++)
                {
                    if (actionString[i].Trim().IndexOf("for") == 0) //for语句
                    {
                        xmlStatement = xmlDoc.CreateElement("statement");
                        xmlStatement.SetAttribute("name", "for");
                        // Control statements use tid 255 with pid and eid 0 and tell themselves
                        // apart by cid: for 2, if 1, while 3, dowhile 4, label 5, goto 6, break 7,
                        // continue 8 and delay 9.
                        xmlStatement.SetAttribute("tid", "255");
                        xmlStatement.SetAttribute("pid", "0");
                        xmlStatement.SetAttribute("eid", "0");
                        xmlStatement.SetAttribute("cid", "2");
                        // Per the example in the comment, the loop bound is read from a fixed
                        // position: the text from index 10 up to just before the first ';' after
                        // it. Only that bound is compiled, so the loop header must be written in
                        // exactly that shape.
                        string exp = ZenviTo.Dialog.ActionEditor.SubString(actionString[i].Trim(), 10, actionString[i].Trim().IndexOf(';', 10) - 1);//for(i=0;i<100;i++) 取 100
                        PolanCode.codeExp(exp);
                        xmlStatement.AppendChild(xmlDoc.CreateCDataSection(PolanCode.codeStack.GetOutputResult()));

                        XmlElement trueNode = xmlDoc.CreateElement("exptrue");
                        xmlStatement.AppendChild(trueNode);
                        // getBrackPos returns 0 when no "{" row lies in the range. The braceList
                        // lookup then needs a key "0", so every for, if and while row must be
                        // followed by its own "{" row.
                        int brackBeg = getBrackPos(i, end);
                        // The body range runs from the "{" row to its "}" row. Both rows are brace
                        // rows, so the recursive call creates nothing for them.
                        int brackEnd = System.Convert.ToInt32(braceList[brackBeg.ToString()]);
                        xmlTask.AppendChild(xmlStatement);
                        CreateActionXmlNode(xmlDoc, trueNode, xmlStatement, brackBeg, brackEnd);
                        // i is set to the closing row, and the loop's own increment then moves
                        // past it.
                        i = brackEnd;
                    }
                    else if (actionString[i].Trim().IndexOf("if") == 0)//if语句所在的行
                    {
                        //查找 if 对应的 { 和 } 括号
                        int Beg = 0;
                        // Beg is the first "{" row found from the if row on. When none exists it
                        // stays 0, and the braceList lookup then needs a key "0".
                        for (int j = i; j < end; j++) { if (actionString[j].Trim() == "{") { Beg = j; break; } }
                        int End = System.Convert.ToInt32(braceList[Beg.ToString()]); //循环终止于最大行

                        //查找if后对应的else对应的 { 和 } 括号
                        int elBeg = 0;
                        int elEnd = 0;
                        // The else belongs to this if only when it is the first row after the if
                        // block's closing "}" that is neither blank nor a comment. A trailing
                        // comment on the else row is allowed, as the check allows it.
                        for (int j = End + 1; j < end; j++)
                        {
                            // clearString drops a trailing // comment, so a row such as "else //
                            // note" still counts as else.
                            if (clearString(actionString[j].Trim()).Trim() == "else")
                            {
                                // The else block is the first "{" row found from the else row on,
                                // and elEnd is its "}" from braceList.
                                for (int n = j; n < end; n++)
                                {
                                    if (actionString[n].Trim() == "{")
                                    {
                                        elBeg = n;
                                        elEnd = System.Convert.ToInt32(braceList[elBeg.ToString()]);
                                        break;
                                    }
                                }
                                break;
                            }
                            if (actionString[j].Trim() != "" && actionString[j].Trim().IndexOf("//") != 0)
                                break;
                        }

                        // Substring(2) drops the keyword. The rest of the row, with any comment
                        // cut off, has its Page, Control and Property names replaced by IDs before
                        // XmlOperate.valueOf and PolanCode see it.
                        string exp = replaceToID(clearString(actionString[i].Trim().Substring(2)));//去掉if(){}
                        exp = XmlOperate.valueOf(exp);//如果计算过后是< > == !=返回true或false
                        // When the condition does not compile, the loop over rows stops. The if
                        // adds nothing, and no later row of this range gets a statement.
                        if (!PolanCode.codeExp(exp))
                        {
                            break;//如果表达式错误,其它不会执行
                        }

                        xmlStatement = xmlDoc.CreateElement("statement");
                        xmlStatement.SetAttribute("name", "if");
                        xmlStatement.SetAttribute("tid", "255");
                        xmlStatement.SetAttribute("pid", "0");
                        xmlStatement.SetAttribute("eid", "0");
                        xmlStatement.SetAttribute("cid", "1");
                        xmlStatement.AppendChild(xmlDoc.CreateCDataSection(PolanCode.codeStack.GetOutputResult()));

                        XmlElement trueNode = xmlDoc.CreateElement("exptrue");
                        xmlStatement.AppendChild(trueNode);
                        // getBrackPos finds the same "{" row as Beg above, since both search
                        // forward from the if row.
                        int brackBeg = getBrackPos(i, end);
                        int brackEnd = System.Convert.ToInt32(braceList[brackBeg.ToString()]);//动作执行行
                        xmlTask.AppendChild(xmlStatement);
                        CreateActionXmlNode(xmlDoc, trueNode, xmlStatement, brackBeg, brackEnd);
                        // With an else, its block fills expfalse and i jumps to the else's "}".
                        // Without one, expfalse stays empty and i jumps to the if's "}". In both
                        // cases the loop resumes after the block.
                        if (elEnd > 0)
                        {
                            XmlElement falseNode = xmlDoc.CreateElement("expfalse");
                            xmlStatement.AppendChild(falseNode);
                            CreateActionXmlNode(xmlDoc, falseNode, xmlStatement, elBeg, elEnd);
                            i = elEnd;
                        }
                        else
                        {
                            XmlElement falseNode = xmlDoc.CreateElement("expfalse");
                            xmlStatement.AppendChild(falseNode);
                            i = End;
                        }
                    }
                    else if (actionString[i].Trim().IndexOf("while") == 0) //while 语句
                    {
                        // Substring(5) drops the keyword. If the condition does not compile, no
                        // statement is made and i stays put, so the rows inside the braces are
                        // compiled at this level as if there were no loop.
                        string exp = replaceToID(clearString(actionString[i].Trim().Substring(5)));//去掉 while(){} 去掉括号内的值
                        exp = XmlOperate.valueOf(exp);
                        if (PolanCode.codeExp(exp))
                        {
                            xmlStatement = xmlDoc.CreateElement("statement");
                            xmlStatement.SetAttribute("name", "while");
                            xmlStatement.SetAttribute("tid", "255");
                            xmlStatement.SetAttribute("pid", "0");
                            xmlStatement.SetAttribute("eid", "0");
                            xmlStatement.SetAttribute("cid", "3");
                            xmlStatement.AppendChild(xmlDoc.CreateCDataSection(PolanCode.codeStack.GetOutputResult()));

                            XmlElement trueNode = xmlDoc.CreateElement("exptrue");
                            xmlStatement.AppendChild(trueNode);
                            int brackBeg = getBrackPos(i, end);
                            int brackEnd = System.Convert.ToInt32(braceList[brackBeg.ToString()]);
                            xmlTask.AppendChild(xmlStatement);
                            CreateActionXmlNode(xmlDoc, trueNode, xmlStatement, brackBeg, brackEnd);
                            // As in for, i moves to the closing "}" so the body is not compiled a
                            // second time at this level.
                            i = brackEnd;
                        }
                    }
                    else if (actionString[i].Trim().IndexOf("do") == 0)//do语句
                    {
                        // The body is the first "{" block from the do row on. The condition comes
                        // from the first row starting with "while" at or after that block's "}",
                        // and i is set to the row after that while row.
                        int Beg = 0;
                        //寻找对应的大括号范围{}
                        for (int j = i; j < end; j++)
                        {
                            if (actionString[j].Trim() == "{") { Beg = j; break; }//匹配大括号，找到行号
                        }
                        int End = System.Convert.ToInt32(braceList[Beg.ToString()]); //找出大括号结尾对应的行号
                        string exp = "";
                        for (int j = End; j < end; j++)
                        {
                            if (actionString[j].Trim().IndexOf("while") == 0)
                            {
                                exp = actionString[j].Trim();
                                i = j + 1; break;//当i==EndPos时表示该层循环结束
                            }
                        }
                        // If no while row follows the block, exp is still "" and Substring(5)
                        // throws. Names in the condition become IDs, as for if and while.
                        exp = exp.Substring(5).Trim();
                        if (PolanCode.codeExp(replaceToID(clearString(exp))))//while后面的表达式()
                        {
                            xmlStatement = xmlDoc.CreateElement("statement");
                            xmlStatement.SetAttribute("name", "dowhile");
                            xmlStatement.SetAttribute("tid", "255");
                            xmlStatement.SetAttribute("pid", "0");
                            xmlStatement.SetAttribute("eid", "0");
                            xmlStatement.SetAttribute("cid", "4");
                            xmlStatement.AppendChild(xmlDoc.CreateCDataSection(PolanCode.codeStack.GetOutputResult()));

                            XmlElement trueNode = xmlDoc.CreateElement("exptrue");
                            xmlStatement.AppendChild(trueNode);
                            xmlTask.AppendChild(xmlStatement);
                            // The body range is the "{" row up to its "}" row found above. Nothing
                            // is added when the condition does not compile.
                            CreateActionXmlNode(xmlDoc, trueNode, xmlStatement, Beg, End);
                        }

                    }
                    else if (actionString[i].Trim().IndexOf("Page") == 0)
                    {
                        // Handles rows that begin with Page: a property assignment, a function
                        // call, or a command with arguments. replaceID resolves the chain and sets
                        // pid, cid and tid, which fill the tid, pid and eid attributes of the
                        // statement.
                        xmlStatement = xmlDoc.CreateElement("statement");
                        xmlStatement.SetAttribute("name", "");
                        string newCID = replaceID(actionString[i].Trim());
                        string perldata = "";

                        // The combination 250, 0 and 0 is turned into a delay statement with the
                        // same attributes as the delay keyword branch: tid 255, pid 0, eid 0 and
                        // cid 9.
                        if (pid == "250" && cid == "0" && newCID == "0")
                        {
                            pid = "0";
                            tid = "255";
                            newCID = "9";
                            xmlStatement.SetAttribute("name", "delay");
                        }
                        xmlStatement.SetAttribute("tid", tid);
                        xmlStatement.SetAttribute("pid", pid);
                        xmlStatement.SetAttribute("eid", cid);
                        xmlStatement.SetAttribute("cid", newCID);
                        //提取等号值后的内容
                        int posEq = actionString[i].Trim().IndexOf('=');
                        string aftEq = "";
                        if (posEq >= 0)
                            aftEq = actionString[i].Trim().Substring(posEq + 1).Replace(";", "");
                        //aftEq写作表达式，计算;int i= Page("Page1").Control("Control2")
                        //.Property("Value")=300+10*20;
                        if (aftEq.IndexOf("Property") >= 0 &&
                            actionString[i].Trim().IndexOf("Function") < 0)
                        {//判断去除等号后是不是属性,但不是功能,功能里可能也存在属性
                            // The right side refers to another property, so getStrValue turns each
                            // quoted name chain in it into IDs before it is compiled. An example
                            // is Page("P2").Control("C1").Property("Value")+1.
                            perldata = getStrValue(aftEq);
                            PolanCode.codeExp(perldata);
                            xmlStatement.AppendChild(xmlDoc.CreateCDataSection(PolanCode.codeStack.GetOutputResult()));
                            xmlTask.AppendChild(xmlStatement);
                        }
                        else
                        {
                            if (actionString[i].Trim().IndexOf("Property") > 0)
                            {//判断是不是属性,但不是功能,功能里可能也存在属性
                                // A right side that is only digits (with an optional '+'), true or
                                // false is compiled as it stands. Anything else, a negative number
                                // for example, falls through to the function test and then to the
                                // plain-text case.
                                if ((isNum(aftEq) || aftEq.Trim() == "true" || aftEq.Trim() == "false")
                                    && actionString[i].Trim().IndexOf("Function") < 0)
                                {//判断是否纯数字
                                    PolanCode.codeExp(aftEq);
                                    xmlStatement.AppendChild(xmlDoc.CreateCDataSection(PolanCode.codeStack.GetOutputResult()));
                                    xmlTask.AppendChild(xmlStatement);
                                    // continue skips the function and plain-text handling for this
                                    // row.
                                    continue;
                                }
                            }
                            if (actionString[i].Trim().IndexOf("Function") >= 0)
                            {//判断是不是Page的属性或功能,如果不是属性则处理
                                // befVal holds the argument text of the function call.
                                // XmlOperate.getFunctionPara takes it from the row.
                                string befVal = XmlOperate.getFunctionPara(actionString[i].Trim());//取括号的内容
                                // Without '=' the function's own ID is the one the 253/0 test uses.
                                string strBrackID = newCID;
                                if (aftEq != "")
                                {
                                    // With '=', replaceID runs on the right side. That also resets
                                    // pid and cid to that side's chain before the command test
                                    // below reads them.
                                    strBrackID = replaceID(aftEq);
                                }
                                //如果是命令任务
                                if (pid == "253" && cid == "0")
                                {
                                    XmlElement tempNode = null;
                                    //根据页面id,控件名,属性名在commands.xml中查找执行值
                                    switch (Convert.ToInt32(strBrackID))
                                    {
                                        case 202://复位系统
                                            //把值作为字符串处理;Page(253).Control(0).Function(201)(Page("10478").Control("LAYER1").Property("当前画格")+'-'+1);
                                            string[] strlst = befVal.Split(',');
                                            int post = 0;
                                            foreach (string str in strlst)
                                            {
                                                befVal = str;
                                                if (befVal.IndexOf("Page(") >= 0)
                                                {
                                                    // Only the second argument may join a chain with
                                                    // +'-'+. toStrValue converts each '+'-separated part
                                                    // that holds a chain.
                                                    if (befVal.IndexOf("+'-'+") >= 0 && post == 1)
                                                    {
                                                        //Page("10001").Control("System").Function(202)(Page("10014").Control("LAYER1").Property("当前画面")+'-'+2)
                                                        perldata = aftEq = toStrValue(befVal);////Page("LAYER1").Control("10014").Property("当前画面")+'-'+2
                                                        PolanCode.codeExp(perldata);
                                                        tempNode = xmlDoc.CreateElement("statement");
                                                        tempNode.SetAttribute("tid", "253");
                                                        tempNode.SetAttribute("pid", "253");
                                                        tempNode.SetAttribute("eid", "0");
                                                        tempNode.SetAttribute("cid", post.ToString());
                                                        tempNode.AppendChild(xmlDoc.CreateCDataSection(PolanCode.codeStack.GetOutputResult()));
                                                        xmlTask.AppendChild(tempNode);
                                                    }
                                                    else
                                                    {
                                                        strBrackID = replaceID(befVal);
                                                        // replaceID sets pid and cid to the argument's
                                                        // chain, and trimSign receives them together with
                                                        // the returned ID.
                                                        perldata = aftEq = XmlOperate.trimSign(befVal, pid, cid, strBrackID);////Page("LAYER1").Control("10014").Property("当前画面")
                                                        PolanCode.codeExp(perldata);
                                                        tempNode = xmlDoc.CreateElement("statement");
                                                        tempNode.SetAttribute("tid", "253");
                                                        tempNode.SetAttribute("pid", "253");
                                                        tempNode.SetAttribute("eid", "0");
                                                        tempNode.SetAttribute("cid", post.ToString());
                                                        tempNode.AppendChild(xmlDoc.CreateCDataSection(PolanCode.codeStack.GetOutputResult()));
                                                        xmlTask.AppendChild(tempNode);
                                                    }
                                                }
                                                else if (post == 0||post ==2)
                                                {
                                                    perldata = aftEq = befVal;
                                                    PolanCode.codeExp(perldata);
                                                    tempNode = xmlDoc.CreateElement("statement");
                                                    tempNode.SetAttribute("tid", "253");
                                                    tempNode.SetAttribute("pid", "253");
                                                    tempNode.SetAttribute("eid", "0");
                                                    tempNode.SetAttribute("cid", post.ToString());
                                                    tempNode.AppendChild(xmlDoc.CreateCDataSection(PolanCode.codeStack.GetOutputResult()));
                                                    xmlTask.AppendChild(tempNode);
                                                }
                                                else
                                                {
                                                    perldata = aftEq = "'"+befVal+"'";
                                                    PolanCode.codeExp(perldata);
                                                    tempNode = xmlDoc.CreateElement("statement");
                                                    tempNode.SetAttribute("tid", "253");
                                                    tempNode.SetAttribute("pid", "253");
                                                    tempNode.SetAttribute("eid", "0");
                                                    tempNode.SetAttribute("cid", post.ToString());
                                                    tempNode.AppendChild(xmlDoc.CreateCDataSection(PolanCode.codeStack.GetOutputResult()));
                                                    xmlTask.AppendChild(tempNode);
                                                }
                                                // post counts every argument, chains included, so
                                                // the cid always matches the argument's position.
                                                post++;
                                            }
                                            //把202命令的行写入
                                            tempNode = xmlDoc.CreateElement("statement");
                                            tempNode.SetAttribute("tid", "253");
                                            tempNode.SetAttribute("pid", "253");
                                            tempNode.SetAttribute("eid", "0");
                                            tempNode.SetAttribute("cid", "202");
                                            xmlTask.AppendChild(tempNode);
                                            //把 Page(253).Control(0).Function(202)()行写入
                                            PolanCode.codeExp("Page(253).Control(0).Function(202)()");
                                            xmlStatement.AppendChild(xmlDoc.CreateCDataSection(PolanCode.codeStack.GetOutputResult()));
                                            xmlTask.AppendChild(xmlStatement);
                                            break;
                                        case 3: //打开相应文本字符画高亮
                                            // Commands 3, 4 and 203 write no argument statements,
                                            // only the command node and the compiled call.
                                            createFunctNode(xmlDoc, tempNode, xmlTask, xmlStatement, 3);
                                            break;
                                        case 4: //打开相应文本字符画高亮
                                            createFunctNode(xmlDoc, tempNode, xmlTask, xmlStatement, 4);
                                            break;
                                        case 200: //画面循环（切换）
                                            // A Page( argument is resolved first, so that trimSign
                                            // receives the IDs of its own chain. Otherwise it uses
                                            // the ID taken from the right side or from the
                                            // function.
                                            if (befVal.IndexOf("Page(") >= 0)
                                            {
                                                strBrackID = replaceID(befVal);
                                            }
                                            perldata = aftEq = XmlOperate.trimSign(befVal, pid, cid, strBrackID);
                                            PolanCode.codeExp(perldata);
                                            tempNode = xmlDoc.CreateElement("statement");
                                            tempNode.SetAttribute("tid", "253");
                                            tempNode.SetAttribute("pid", "253");
                                            tempNode.SetAttribute("eid", "0");
                                            // The single argument always gets cid 0 here, and the
                                            // command node from createFunctNode follows it.
                                            tempNode.SetAttribute("cid", "0");
                                            tempNode.AppendChild(xmlDoc.CreateCDataSection(PolanCode.codeStack.GetOutputResult()));
                                            xmlTask.AppendChild(tempNode);
                                            createFunctNode(xmlDoc, tempNode, xmlTask, xmlStatement, 200);
                                            break;
                                        case 201://圆周循环&多边形循环
                                            if (befVal.IndexOf("Page(") >= 0)
                                            {
                                                strBrackID = replaceID(befVal);
                                            }
                                            // Same layout as command 200: one argument statement
                                            // with cid 0, then the command node.
                                            perldata = aftEq = XmlOperate.trimSign(befVal, pid, cid, strBrackID);
                                            PolanCode.codeExp(perldata);
                                            tempNode = xmlDoc.CreateElement("statement");
                                            tempNode.SetAttribute("tid", "253");
                                            tempNode.SetAttribute("pid", "253");
                                            tempNode.SetAttribute("eid", "0");
                                            tempNode.SetAttribute("cid", "0");
                                            tempNode.AppendChild(xmlDoc.CreateCDataSection(PolanCode.codeStack.GetOutputResult()));
                                            xmlTask.AppendChild(tempNode);
                                            createFunctNode(xmlDoc, tempNode, xmlTask, xmlStatement, 201);
                                            break;
                                        case 203://播报声音
                                            createFunctNode(xmlDoc, tempNode, xmlTask, xmlStatement, 203);
                                            break;
                                    }
                                }
                                else
                                {
                                    // Outside the command set, a function whose argument is a full
                                    // Page/Control/Property chain gets that chain, converted by
                                    // trimSign, as its compiled content.
                                    if (befVal.Trim() != "" && befVal.IndexOf("Page") >= 0 && befVal.IndexOf("Control") > 0 && befVal.IndexOf("Property") > 0)
                                    {
                                        strBrackID = replaceID(befVal);
                                        perldata = aftEq = XmlOperate.trimSign(befVal, pid, cid, strBrackID);
                                        PolanCode.codeExp(perldata);
                                        //aftEq作为表达视运算
                                        xmlStatement.AppendChild(xmlDoc.CreateCDataSection(PolanCode.codeStack.GetOutputResult()));
                                        xmlTask.AppendChild(xmlStatement);
                                    }
                                    else
                                    {
                                        if (aftEq != "")
                                        {
                                            // Every "()" is removed from the right side before it
                                            // is compiled.
                                            aftEq = aftEq.Replace("()", "");
                                            perldata =aftEq = XmlOperate.trimSign(aftEq, pid, cid, strBrackID);
                                            PolanCode.codeExp(perldata);
                                            xmlStatement.AppendChild(xmlDoc.CreateCDataSection(PolanCode.codeStack.GetOutputResult()));
                                            xmlTask.AppendChild(xmlStatement);
                                        }
                                        else
                                        {
                                            // A call with no '=' and no chain argument keeps its
                                            // raw argument text as element text instead of
                                            // compiled CDATA.
                                            xmlStatement.InnerText = befVal;
                                            xmlTask.AppendChild(xmlStatement);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                //Page("Page1").Control("Control2").Property("Background")="123"
                                xmlStatement.InnerText = aftEq.Replace("\"", "");
                                // This plain-text case stores the right side with its double
                                // quotes removed. For example, ="123" is stored as 123.
                                xmlTask.AppendChild(xmlStatement);
                            }
                        }

                    }
                    else if (actionString[i].Trim().IndexOf("break") == 0) //break
                    {
                        // break, continue, goto, label and delay take no expression. goto, label
                        // and delay keep their bracket content as element text.
                        xmlStatement = xmlDoc.CreateElement("statement");
                        xmlStatement.SetAttribute("name", "break");
                        xmlStatement.SetAttribute("tid", "255");
                        xmlStatement.SetAttribute("pid", "0");
                        xmlStatement.SetAttribute("eid", "0");
                        xmlStatement.SetAttribute("cid", "7");
                        xmlTask.AppendChild(xmlStatement);
                    }
                    else if (actionString[i].Trim().IndexOf("continue") == 0) //continue
                    {
                        xmlStatement = xmlDoc.CreateElement("statement");
                        xmlStatement.SetAttribute("name", "continue");
                        xmlStatement.SetAttribute("tid", "255");
                        xmlStatement.SetAttribute("pid", "0");
                        xmlStatement.SetAttribute("eid", "0");
                        xmlStatement.SetAttribute("cid", "8");
                        xmlTask.AppendChild(xmlStatement);
                    }
                    else if (actionString[i].Trim().IndexOf("delay") == 0) //delay
                    {

                        // getBrackContent returns the text between the first '(' and the next ')'.
                        // For example, delay(500) stores 500, and delay("500") stores the same
                        // once the quotes are removed.
                        xmlStatement = xmlDoc.CreateElement("statement");
                        xmlStatement.SetAttribute("name", "delay");
                        xmlStatement.SetAttribute("tid", "255");
                        xmlStatement.SetAttribute("eid", "0");
                        xmlStatement.SetAttribute("pid", "0");
                        xmlStatement.SetAttribute("cid", "9");
                        xmlStatement.InnerText = getBrackContent(actionString[i].Trim()).Replace("\"", "");
                        xmlTask.AppendChild(xmlStatement);
                    }
                    else if (actionString[i].Trim().IndexOf("goto") == 0) //goto
                    {
                        xmlStatement = xmlDoc.CreateElement("statement");
                        xmlStatement.SetAttribute("name", "goto");
                        xmlStatement.SetAttribute("tid", "255");
                        xmlStatement.SetAttribute("eid", "0");
                        xmlStatement.SetAttribute("pid", "0");
                        xmlStatement.SetAttribute("cid", "6");
                        // The goto target is stored exactly as written between the parentheses.
                        xmlStatement.InnerText = getBrackContent(actionString[i].Trim());
                        xmlTask.AppendChild(xmlStatement);
                    }
                    else if (actionString[i].Trim().IndexOf("label") == 0) //label
                    {
                        xmlStatement = xmlDoc.CreateElement("statement");
                        xmlStatement.SetAttribute("name", "label");
                        xmlStatement.SetAttribute("tid", "255");
                        xmlStatement.SetAttribute("pid", "0");
                        xmlStatement.SetAttribute("eid", "0");
                        xmlStatement.SetAttribute("cid", "5");
                        xmlStatement.InnerText = getBrackContent(actionString[i].Trim()).Replace("\"", "");
                        xmlTask.AppendChild(xmlStatement);
                    }
                    else if (actionString[i].Trim().IndexOf("open") == 0)//open("Text1")
                    {
                        // open, close, enable, disable, suspend, call and resume all use tid 255,
                        // pid 0 and eid 1 and differ only by cid. Each stores its unquoted
                        // argument as text.
                        xmlStatement = xmlDoc.CreateElement("statement");
                        xmlStatement.SetAttribute("name", "open");
                        xmlStatement.SetAttribute("tid", "255");
                        xmlStatement.SetAttribute("pid", "0");
                        xmlStatement.SetAttribute("eid", "1");
                        xmlStatement.SetAttribute("cid", "0");
                        xmlStatement.InnerText = getBrackContent(actionString[i].Trim()).Replace("\"", "");
                        xmlTask.AppendChild(xmlStatement);
                    }
                    else if (actionString[i].Trim().IndexOf("close") == 0)//close("Text1")
                    {
                        xmlStatement = xmlDoc.CreateElement("statement");
                        xmlStatement.SetAttribute("name", "close");
                        xmlStatement.SetAttribute("tid", "255");
                        xmlStatement.SetAttribute("pid", "0");
                        xmlStatement.SetAttribute("eid", "1");
                        xmlStatement.SetAttribute("cid", "1");
                        xmlStatement.InnerText = getBrackContent(actionString[i].Trim()).Replace("\"", "");
                        xmlTask.AppendChild(xmlStatement);
                    }
                    else if (actionString[i].Trim().IndexOf("enable") == 0)//enable("Text1")
                    {
                        xmlStatement = xmlDoc.CreateElement("statement");
                        xmlStatement.SetAttribute("name", "enable");
                        xmlStatement.SetAttribute("tid", "255");
                        xmlStatement.SetAttribute("pid", "0");
                        xmlStatement.SetAttribute("eid", "1");
                        xmlStatement.SetAttribute("cid", "2");
                        xmlStatement.InnerText = getBrackContent(actionString[i].Trim()).Replace("\"", "");
                        xmlTask.AppendChild(xmlStatement);
                    }
                    else if (actionString[i].Trim().IndexOf("disable") == 0)//disable("Text1")
                    {
                        xmlStatement = xmlDoc.CreateElement("statement");
                        xmlStatement.SetAttribute("name", "disable");
                        xmlStatement.SetAttribute("tid", "255");
                        xmlStatement.SetAttribute("pid", "0");
                        xmlStatement.SetAttribute("eid", "1");
                        xmlStatement.SetAttribute("cid", "3");
                        xmlStatement.InnerText = getBrackContent(actionString[i].Trim()).Replace("\"", "");
                        xmlTask.AppendChild(xmlStatement);
                    }
                    else if (actionString[i].Trim().IndexOf("suspend") == 0)//suspend("Text1")
                    {
                        xmlStatement = xmlDoc.CreateElement("statement");
                        xmlStatement.SetAttribute("name", "suspend");
                        xmlStatement.SetAttribute("tid", "255");
                        xmlStatement.SetAttribute("pid", "0");
                        xmlStatement.SetAttribute("eid", "1");
                        xmlStatement.SetAttribute("cid", "4");
                        xmlStatement.InnerText = getBrackContent(actionString[i].Trim()).Replace("\"", "");
                        xmlTask.AppendChild(xmlStatement);
                    }
                    else if (actionString[i].Trim().IndexOf("call") == 0)//call
                    {
                        // call uses cid 11. resume below uses cid 5, which label also uses, though
                        // label has eid 0 rather than 1.
                        xmlStatement = xmlDoc.CreateElement("statement");
                        xmlStatement.SetAttribute("name", "call");
                        xmlStatement.SetAttribute("tid", "255");
                        xmlStatement.SetAttribute("pid", "0");
                        xmlStatement.SetAttribute("eid", "1");
                        xmlStatement.SetAttribute("cid", "11");
                        xmlStatement.InnerText = getBrackContent(actionString[i].Trim()).Replace("\"", "");
                        xmlTask.AppendChild(xmlStatement);
                    }
                    else if (actionString[i].Trim().IndexOf("resume") == 0)//resume
                    {
                        xmlStatement = xmlDoc.CreateElement("statement");
                        xmlStatement.SetAttribute("name", "resume");
                        xmlStatement.SetAttribute("tid", "255");
                        xmlStatement.SetAttribute("pid", "0");
                        xmlStatement.SetAttribute("eid", "1");
                        xmlStatement.SetAttribute("cid", "5");
                        xmlStatement.InnerText = getBrackContent(actionString[i].Trim()).Replace("\"", "");
                        xmlTask.AppendChild(xmlStatement);
                    }
                }
            }
        }

        //取字符串值，类似于aftEq提取等号右边的内容
        public string[] getCodeList(string txtLast)
        {
            string newTxt = "", pageIDName = "0", controlIDName = "0",
                propertyIDName = "0";
            //pageIDName为页面ID，controlIDName控件ID,propertyIDName属性id
            List<CodeProperty> lstCodeProperty = new List<CodeProperty>();
            CodeProperty codePropertyX;
            for (int i = 0; i < txtLast.Length; i++)
            {
                newTxt += txtLast[i].ToString();
                // The Page marker is searched for anywhere in the collected text, while the
                // Control and Property markers must make up the whole of it. newTxt is cleared
                // after every name, so each part is matched only against the text since the
                // previous part.
                if (newTxt.IndexOf("Page(\"") >= 0)
                {
                    int startPos = i;
                    string tempStr1 = "";
                    for (int j = i; j < txtLast.Length; j++)
                    {
                        tempStr1 += txtLast[j].ToString();
                        // The page name ends at the "\").Control" that follows it, so a page part
                        // must be followed directly by its Control part.
                        if (tempStr1.IndexOf("\").Control") > 0)//去掉引号
                        {
                            newTxt = ""; pageIDName = ActEditVal.SubString(txtLast, startPos, j - 9);
                            i += pageIDName.Length; break;
                        }
                    }
                }
                if (newTxt == ".Control(\"")
                {
                    int startPos = i;
                    string tempStr1 = "";
                    for (int j = i; j < txtLast.Length; j++)
                    {
                        tempStr1 += txtLast[j].ToString();
                        // A control name may be followed by either a Property part or a Function
                        // part.
                        if (tempStr1.IndexOf("\").Property") > 0 || tempStr1.IndexOf("\").Function") > 0)
                        {
                            newTxt = ""; controlIDName = ActEditVal.SubString(txtLast, startPos, j - 10);
                            i += controlIDName.Length; break;
                        }
                    }
                }
                if (newTxt == ".Property(\"" || newTxt == ".Function(\"")
                {
                    int startPos = i;
                    string tempStr1 = "";
                    for (int j = i; j < txtLast.Length; j++)
                    {
                        tempStr1 += txtLast[j].ToString();
                        if (tempStr1.IndexOf("\")") > 0)
                        {
                            newTxt = ""; propertyIDName = ActEditVal.SubString(txtLast, startPos, j - 1);
                            i += propertyIDName.Length;
                            codePropertyX = new CodeProperty();
                            // A chain is stored only once its last name is found. Page and control
                            // names carry over from the most recent ones seen.
                            codePropertyX.pid = pageIDName; codePropertyX.eid = controlIDName; codePropertyX.cid = propertyIDName;
                            lstCodeProperty.Add(codePropertyX); break;
                        }
                    }
                }
            }
            List<string> lst = new List<string>();
            foreach (CodeProperty strCodeProperty in lstCodeProperty)
            {
                // Each chain is resolved as a Property, a .Function name included. getControlID
                // sets tid before getCProperID reads it.
                string pageID = getPageID(strCodeProperty.pid);//将字符串转为ID
                string controlID = getControlID(pageID, strCodeProperty.eid);
                string cproperty = getCProperID(pageID, controlID, strCodeProperty.cid, "Property");
                lst.Add(pageID);
                lst.Add(controlID);
                lst.Add(cproperty);
            }
            return lst.ToArray();
        }
        //将属性字符型转数字
        public string getStrValue(string txtLast)
        {
            string newTxt = "";
            string[] retCodeArr = getCodeList(txtLast);
            string bl = "true";
            int k = 0;
            for (int i = 0; i < txtLast.Length; i++)
            {
                char x = txtLast[i];
                // i > 0 keeps the look back at the previous character inside the string.
                if ((x.ToString() == "\"") && i > 0)
                {
                    char y = txtLast[i - 1];
                    if (y.ToString() == "(")
                    {
                        //将Page("Page1").Control("Control1").Property("Background")这一串
                        //++++''转为数字,如54400008
                        newTxt += retCodeArr[k].ToString();
                        bl = "false";
                    }
                }
                if (bl == "true")
                {
                    newTxt += txtLast[i].ToString();
                }
                // Only the ")" that closes a quoted name is added here, since the copy above
                // skipped it; every other ")" was copied already.
                if (txtLast[i].ToString() == ")" && bl == "false")
                {
                    newTxt += ")";
                    k++;
                    bl = "true";
                }
            }
            return newTxt;
        }
        //字密符类型转字符类型
        public string toStrValue(string txtLast)
        {
            string newTxt = "";
            string[] argStr = null;
            string tempStr = "";
            if (txtLast.IndexOf('+') > 0)
            {
                argStr = txtLast.Split('+');
                foreach (string str in argStr)
                {
                    // A '+' is added only between parts, so the joined text has no leading '+'.
                    if (newTxt != "") newTxt += '+';
                    if (str.IndexOf("Page(") >= 0)
                    {
                        tempStr = replaceID(str);
                        //命令的带引号的字符要转
                        newTxt += XmlOperate.trimSign(str, pid, cid, tempStr);
                    }
                    else
                    {
                        newTxt += str;
                    }
                }
            }
            else if (txtLast.IndexOf('-') <= 0 && txtLast.IndexOf('*') <= 0 && txtLast.IndexOf('/') <= 0)
            {
                tempStr = replaceID(txtLast);
                newTxt = XmlOperate.trimSign(txtLast, pid, cid, tempStr);
            }
            return newTxt;
        }
        //创建命令节点（功能命令）
        public void createFunctNode(XmlDocument xmlDoc, XmlElement tempNode, XmlElement xmlTask, XmlElement xmlStatement, int cid)
        {
            //把第一行写入
            tempNode = xmlDoc.CreateElement("statement");
            tempNode.SetAttribute("tid", "253");
            tempNode.SetAttribute("pid", "253");
            tempNode.SetAttribute("eid", "0");
            tempNode.SetAttribute("cid", cid.ToString());
            xmlTask.AppendChild(tempNode);
            //把 Page(253).Control(0).Function(cid)行写入
            xmlTask.AppendChild(xmlStatement);
            PolanCode.codeExp("Page(253).Control(0).Function(" + cid + ")");
            xmlStatement.AppendChild(xmlDoc.CreateCDataSection(PolanCode.codeStack.GetOutputResult()));
            xmlTask.AppendChild(xmlStatement);
        }
        //获取起始行和结束行范围内左括号的值
        public int getBrackPos(int s, int e)
        {
            for (int i = s; i < e; i++)
            {
                if (actionString[i].Trim() == "{")
                {
                    return i;
                }
            }
            return 0;
        }

        /// <summary>
        /// Cuts a // comment and everything after it, but only when // is not the first character,
        /// so a row that is entirely a comment comes back unchanged. The "==" to "=" step runs only
        /// when a comment was cut. For example, "else // x" gives "else ".
        /// </summary>
        public string clearString(string s)
        {
            int i = s.IndexOf("//");
            if (i > 0)
            {
                s = s.Remove(i, s.Length - i);
                s = s.Replace("==", "=");
            }
            return s;
        }
        //根据页面名称查找ID
        public string getPageID(string pname)
        {
            // The lookup tries the page name first, then the page ID, then the command set by
            // name. If none of them matches, page is null and reading its ID throws.
            pname = pname.Replace("\"", "");
            // The name can be a page's 名称, a page's ID, or the Name of a command in Commands.xml.
            // Each of them yields the ID attribute.
            XmlElement page = xmlDoc.SelectSingleNode("/Project/PageList/Page[@名称='" + pname + "']") as XmlElement;
            if (page == null)
            {
                page = xmlDoc.SelectSingleNode("/Project/PageList/Page[@ID='" + pname + "']") as XmlElement;//如果页面名称与ID编号一样,则用ID编号查找
                if (page == null)//包括命令集0,200-207
                {
                    page = xmlCommand.SelectSingleNode("/CommandsList/Commads[@Name='" + pname + "']") as XmlElement;
                }
            }
            return page.GetAttribute("ID").ToString();
        }
        //根据控件名字查找ID
        public string getControlID(string pname, string controlName)
        {
            controlName = controlName.Replace("\"", "");
            int classId = ActEditVal.getControlClassID(pname, controlName);//判断页面名称或ID
            if (classId >= 0 && classId <= 3)//若为Page
            {
                // The page is searched by 名称 first and then by ID, so pname may be either one.
                XmlElement page = xmlDoc.SelectSingleNode("/Project/PageList/Page[@名称='" + pname + "']") as XmlElement;//选择节点为页面节点
                if (page == null)
                {
                    page = xmlDoc.SelectSingleNode("/Project/PageList/Page[@ID='" + pname + "']") as XmlElement;//如果页面名称与ID编号一样,则用ID编号查找
                }
                tid = page.GetAttribute("类别").ToString();
                return "0";//页面ID为0
            }
            else
            {
                XmlElement component = xmlDoc.SelectSingleNode(
                    "/Project/PageList/Page[@ID='" + pname +
                    "']/ComponentList/Compoenent[@名称='" + controlName + "']")
                    as XmlElement;
                // A negative class number skips the ID lookup and goes straight to the command
                // set.
                if (component == null && classId >= 0)
                {
                    //如果页面名称与ID编号一样,则用ID编号查找
                    component = xmlDoc.SelectSingleNode("/Project/PageList/Page[@ID='" + pname + "']/ComponentList/Compoenent[@ID='" + controlName + "']") as XmlElement;
                    tid = component.GetAttribute("类别").ToString();
                    return component.GetAttribute("ID").ToString();
                }
                else if (component == null && controlName != "0")
                {
                    //为命令系统组时
                    component = xmlCommand.SelectSingleNode("/CommandsList/Commads[@ID='" + pname +
                         "']/Group[@Name='" + controlName + "'] ") as XmlElement;
                    return component.GetAttribute("eID").ToString();
                }
                else if (component != null && controlName != "0")
                {
                    tid = component.GetAttribute("类别").ToString();
                    return component.GetAttribute("ID").ToString();
                }
                // Reached for a control named "0" that was found by name. Its 类别 becomes tid and
                // "0" is returned as the ID.
                tid = component.GetAttribute("类别").ToString();
                return "0";
            }
        }
        //转化控件属性或功能命令的ID
        public string getCProperID(string pname, string controlName, string properName, string type)
        {

            if (type == "Property")
            {
                properName = properName.Replace("\"", "");
                XmlElement item = xmlCompon.SelectSingleNode("/ComponentList/Component[@ClassID='" + tid +
                    "']/PropertyList/Item[@Name='" + properName + "']") as XmlElement;
                if (item == null)
                {
                    item = xmlCommand.SelectSingleNode("/CommandsList/Commads[@ID='" + pname + "']/Group[@eID='" + controlName + "']/Item[@Name='" + properName + "']") as XmlElement;
                    return item.GetAttribute("cID").ToString();//这里为cID,不为ID
                }
                return item.GetAttribute("PropertyID").ToString();
            }
            else
            {
                properName = properName.Replace("\"", "");
                XmlElement item = xmlCompon.SelectSingleNode("/ComponentList/Component[@ClassID='" + tid +
                    "']/FunctionList/Item[@Name='" + properName + "']") as XmlElement;
                if (item == null)
                {
                    item = xmlCommand.SelectSingleNode("/CommandsList/Commads[@ID='" + pname + "']/Group[@eID='" + controlName + "']/Item[@Name='" + properName + "']") as XmlElement;
                    return item.GetAttribute("cID").ToString();
                }
                return item.GetAttribute("FunctionID").ToString();
            }
        }
        //转化控件功能命令的ID 默认为COMMAND.XML
        public string getCFunctID(string pname, string controlName, string properName)
        {
            XmlElement item = xmlCompon.SelectSingleNode("/ComponentList/Component[@ClassID='" + tid +
                "']/FunctionList/Item[@Name='" + properName + "']") as XmlElement;
            if (item == null)
            {
                item = xmlCommand.SelectSingleNode("/CommandsList/Commads[@ID='" + pname + "']/Group[@eID='" + controlName + "']/Item[@Name='" + properName + "']") as XmlElement;
                return item.GetAttribute("cID").ToString();
            }
            return item.GetAttribute("FunctionID").ToString();
        }

        //将表达式转为字符,并存到list对象里
        public string replaceToID(string s)
        {
            list = new List<ZenviTo.DockWindow.ResProperty>();
            for (int i = 0; i < s.Length; i++)
            {
                // The five-character "Page(" is compared with SubString(s, i, i + 4), so the end
                // index is inclusive. The position passed on, i + 4, is the '(' itself.
                if (ZenviTo.Dialog.ActionEditor.SubString(s, i, i + 4) == "Page(")
                {
                    getBrackValue(s, i + 4, "Page");
                }
                else if (ZenviTo.Dialog.ActionEditor.SubString(s, i, i + 7) == "Control(")
                {
                    getBrackValue(s, i + 7, "Control");
                }
                else if (ZenviTo.Dialog.ActionEditor.SubString(s, i, i + 8) == "Property(")
                {
                    getBrackValue(s, i + 8, "Property");
                }
            }
            //在将所有的转换前转换后的字符存入ResProperty对象到list中
            //这里最关健，必须先提取所有的字符才能全部替换
            foreach (ZenviTo.DockWindow.ResProperty IDName in list)
            {
                s = s.Replace(IDName.img1, IDName.img2);
            }
            return s;
        }
        //提取括号内的值,start为(
        public void getBrackValue(string s, int start, string type)
        {
            for (int i = start; i < s.Length; i++)
            {
                char x = s[i];
                // Only the first ')' after start counts, so the argument ends there.
                if (x == ')')
                {
                    string BrackValue = ZenviTo.Dialog.ActionEditor.SubString(s, start + 1, i - 1);
                    if (isNum(BrackValue))
                    {
                        // A number is already the ID of its own part: a page number sets pid, a
                        // control number sets cid and, from that element's 类别 (or the page's for
                        // control 0), the tid that a following property name is looked up by.
                        if (type == "Page")
                        {
                            pid = BrackValue;
                        }
                        else if (type == "Control")
                        {
                            cid = BrackValue;
                            XmlElement con = xmlDoc.SelectSingleNode("/Project/PageList/Page[@ID='" + pid + "']" +
                                (cid == "0" ? "" : "/ComponentList/Compoenent[@ID='" + cid + "']")) as XmlElement;
                            if (con != null)
                                tid = con.GetAttribute("类别");
                        }
                        return;
                    }
                    else
                    {
                        ZenviTo.DockWindow.ResProperty ip = new ZenviTo.DockWindow.ResProperty();
                        if (type == "Page")
                        {
                            string tmp = getPageID(BrackValue);
                            pid = tmp;
                            ip.img1 = BrackValue;//从文档中获取的《属性ID
                            ip.img2 = tmp;//转换后的ID
                            list.Add(ip);
                            return;
                        }
                        else if (type == "Control")
                        {
                            string tmp = getControlID(pid, BrackValue);
                            cid = tmp;
                            ip.img1 = BrackValue;//从文档中获取的《属性
                            ip.img2 = tmp;//转换后的ID
                            list.Add(ip);
                            return;
                        }
                        else if (type == "Property")
                        {
                            // Only Page, Control and Property parts reach here. A Function( part
                            // is left in the text as written.
                            string tmp = getCProperID(pid, cid, BrackValue, type);
                            ip.img1 = BrackValue;//从文档中获取的《属性
                            ip.img2 = tmp;//转换后的ID
                            list.Add(ip);
                            return;
                        }
                        return;
                    }
                }
            }
        }
        //验证是否为数字
        public bool isNum(string s)
        {
            string pat = "^\\+?[0-9][0-9]*$";
            Regex r = new Regex(pat);
            if (r.IsMatch(s))
            {
                return true;
            }
            return false;
        }
        //取字符中的括号的值
        //count为取第几个括号
        public static string getProperID(string text, int count)
        {
            int pos = 0;
            int counting = 0;
            for (int i = 0; i < text.Length; i++)
            {
                char x = text[i];
                if (x.ToString() == "(")//计算左括号出现的次数
                {
                    counting++;
                }
                if (counting == count)
                {
                    pos = i;//记录左括号的位置
                    break;
                }
            }
            //提取括号内的值
            string s = "";
            for (int i = pos + 1; i < text.Length; i++)
            {
                char x = text[i];
                if (x.ToString() == ")")
                {
                    break;
                }
                s += text[i].ToString();
            }
            return s;
        }
        // 取括号内的内容 (...)
        public static string getBrackContent(string s)
        {
            string temp = "";
            bool bl = false;
            for (int i = 0; i < s.Length; i++)
            {
                char x = s[i];
                if (x.ToString() == ")") return temp;
                if (bl) temp += s[i];
                if (s[i].ToString() == "(") bl = true;
            }
            return "";
        }
        //生成taskLib.xml 任务文件
        public void createTaskLibFile()
        {
            XmlDocument taskLibDoc = new XmlDocument();
            XmlDeclaration xmldecl = taskLibDoc.CreateXmlDeclaration("1.0", "utf-8", null);
            taskLibDoc.AppendChild(xmldecl);
            XmlElement taskLibProject = taskLibDoc.CreateElement("Project");
            taskLibDoc.AppendChild(taskLibProject);
            XmlElement projectNode = xmlDoc.SelectSingleNode("/Project") as XmlElement;//
            foreach (XmlElement xmlN in projectNode.ChildNodes)
            {
                if (xmlN.Name == "tasklib")
                {
                    // ImportNode with deep set to true copies the whole task tree into the new
                    // document, so the compiled project itself is left unchanged.
                    XmlNode xmlNn = taskLibDoc.ImportNode(xmlN, true);
                    taskLibProject.AppendChild(xmlNn);
                }
            }
            taskLibDoc.Save(path + "\\comp\\Tasklib.xml");
        }
    }
}
