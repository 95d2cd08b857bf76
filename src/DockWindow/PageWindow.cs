/*
 * Holds one page of the designer as a dockable document window: OperArea carries the page's
 * attributes and drawing surface, and ControlList holds the elements placed on it. The page is
 * saved two ways. As XML, OperArea writes the page element and each element adds its own component
 * entry. As a static HTML file under the project's Web folder, SaveHtmlPage joins OperArea's CSS
 * with HtmlFactory output for every element. A new window gets its attributes from InitNewPage or
 * Clone. Activation makes it StaticVar.PProject.currPage and trims the shared SelectList, which
 * the Delete key then empties by disposing the selected elements.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ZenviTo.Controls;
using ZenviTo.浮动窗体;
using ZenviTo.SystemPara;
using WeifenLuo.WinFormsUI.Docking;
using System.Xml;
using ZenviTo.SystemPara.HTMLConvert;
using System.Text.RegularExpressions;

namespace ZenviTo.DockWindow
{
    public partial class PageWindow : ToolWindow
    {
        /// <summary>
        /// Panel for the page's attributes and its OperPanel drawing surface; the constructor binds
        /// it to this window, and it is what the property grid shows while the page is active.
        /// </summary>
        public PagePanel OperArea = new PagePanel();
        /// <summary>
        /// Page number, taken from the iID given to InitNewPage or copied by Clone.
        /// </summary>
        public byte ID = 0;
        /// <summary>
        /// Elements on this page; HTML export, XML export, the ID and name checks and element
        /// lookups by name all scan this list in order.
        /// </summary>
        public List<ControlBase> ControlList = new List<ControlBase>();
        public Boolean _Ctrl = false;
        public PageWindow()
        {

            // The designer setup runs first so the form's icon, title and event hookups exist
            // before OperArea attaches itself to this window.
            InitializeComponent();
            OperArea.InitPanel(this);
        }
        public XmlElement SavePage(XmlDocument xmlDoc)
        {
            // Saving to XML also rewrites the page's HTML file as a side effect, before the page
            // element tagged "Image" is returned.
            SaveHtmlPage();
            return OperArea.SavePage(xmlDoc, "Image");
        }
        public void SaveHtmlPage()
        {
            
            // A page whose _ID is 0 writes no HTML at all; any other page is written to
            // Web\index.html when _ID equals the project's HomePage, else to Web\<_ID>.html, e.g.
            // _ID 3 gives Web\3.html.
            if (OperArea._ID > 0)
            {
                String css = OperArea.SaveHtmlPage();
                // The markup starts by closing a style element and the head, so the text from
                // OperArea.SaveHtmlPage, which goes in front of it, has to end inside an open
                // style block.
                String html = "</style>\r\n</head>\r\n<body>\r\n";
                // First pass: class 4 elements are emitted before every other element, and their
                // label is the 子页 value plus ".html", e.g. 子页 8 gives "8.html".
                foreach (ControlBase cb in ControlList)
                {
                    if (cb._Class == 4)
                    {
                        HtmlElementStru buttonStru = new HtmlElementStru();
                        buttonStru.LayerID = cb._ID;
                        buttonStru.LayerClass = cb._Class;
                        buttonStru.LayerTop = cb.pControl.Top;
                        buttonStru.LayerLeft = cb.pControl.Left;
                        buttonStru.LayerWidth = cb.pControl.Width;
                        buttonStru.LayerHeight = cb.pControl.Height;
                        HtmlFactory hf = new HtmlFactory();
                        buttonStru.LabelText = ((ECPanel)cb).子页 + ".html";
                        HtmlResult hr = hf.GetHtmlCode(buttonStru);
                        css += hr.LayerCSS + "\r\n";
                        html += hr.HtmlBody + "\r\n";
                    }
                }
                // Second pass over all other classes, so their layers always follow the class 4
                // layers in both the CSS and the body.
                foreach (ControlBase cb in ControlList)
                {
                    if (cb._Class != 4)
                    {
                        HtmlElementStru buttonStru = new HtmlElementStru();
                        buttonStru.LayerID = cb._ID;
                        buttonStru.LayerClass = cb._Class;
                        buttonStru.LayerTop = cb.pControl.Top;
                        buttonStru.LayerLeft = cb.pControl.Left;
                        buttonStru.LayerWidth = cb.pControl.Width;
                        buttonStru.LayerHeight = cb.pControl.Height;
                        // Classes 10 to 13 add images, colour, font and caption; any other class
                        // is rendered from position and size alone, plus any actions.
                        switch (cb._Class)
                        {
                            case 10:
                                if (((ECGButton)cb).图片 != null)
                                {
                                    // The image is resampled to the control's current size and
                                    // saved as PNG. For OperArea.ID 3 and element _ID 7 the file
                                    // is <prjPosition>\<prjName>\Web\Images\3_7_1.png, and the
                                    // page refers to it as "Images/3_7_1.png".
                                    Bitmap bi = new Bitmap(((ECGButton)cb).图片, new Size(((ECGButton)cb).pControl.Width, ((ECGButton)cb).pControl.Height));
                                    String fpath = Path.Combine(StaticVar.PProject.prjPosition, StaticVar.PProject.prjName);
                                    String fname = Path.Combine("Web", "Images", OperArea.ID + "_" + ((ECGButton)cb)._ID + "_1.png");
                                    buttonStru.Pic1 = "Images/" + OperArea.ID + "_" + ((ECGButton)cb)._ID + "_1.png";
                                    fpath = Path.Combine(fpath, fname);
                                    bi.Save(fpath, System.Drawing.Imaging.ImageFormat.Png);
                                    bi.Dispose();
                                }
                                // The second image uses the same naming with suffix _2 and goes
                                // into Pic2; either image may be absent, leaving that field unset.
                                if (((ECGButton)cb).按下图片 != null)
                                {
                                    Bitmap bi = new Bitmap(((ECGButton)cb).按下图片, new Size(((ECGButton)cb).pControl.Width, ((ECGButton)cb).pControl.Height));
                                    String fpath = Path.Combine(StaticVar.PProject.prjPosition, StaticVar.PProject.prjName);
                                    String fname = Path.Combine("Web", "Images", OperArea.ID + "_" + ((ECGButton)cb)._ID + "_2.png");
                                    buttonStru.Pic2 = "Images/" + OperArea.ID + "_" + ((ECGButton)cb)._ID + "_2.png";
                                    fpath = Path.Combine(fpath, fname);
                                    bi.Save(fpath, System.Drawing.Imaging.ImageFormat.Png);
                                    bi.Dispose();
                                }
                                buttonStru.LayerColor = ((ECGButton)cb).前景色;
                                buttonStru.LayerFont = ((ECGButton)cb).字体;
                                buttonStru.LabelText = ((ECGButton)cb).标题;
                                break;
                            case 11:
                                // Switches follow the button scheme: 开的图片 becomes the _1 file and
                                // 关的图片 the _2 file.
                                if (((ECGSwitch)cb).开的图片 != null)
                                {
                                    Bitmap bi = new Bitmap(((ECGSwitch)cb).开的图片, new Size(((ECGSwitch)cb).pControl.Width, ((ECGSwitch)cb).pControl.Height));
                                    String fpath = Path.Combine(StaticVar.PProject.prjPosition, StaticVar.PProject.prjName);
                                    String fname = Path.Combine("Web", "Images", OperArea.ID + "_" + ((ECGSwitch)cb)._ID + "_1.png");
                                    buttonStru.Pic1 = "Images/" + OperArea.ID + "_" + ((ECGSwitch)cb)._ID + "_1.png";
                                    fpath = Path.Combine(fpath, fname);
                                    bi.Save(fpath, System.Drawing.Imaging.ImageFormat.Png);
                                    bi.Dispose();
                                }
                                if (((ECGSwitch)cb).关的图片 != null)
                                {
                                    Bitmap bi = new Bitmap(((ECGSwitch)cb).关的图片, new Size(((ECGSwitch)cb).pControl.Width, ((ECGSwitch)cb).pControl.Height));
                                    String fpath = Path.Combine(StaticVar.PProject.prjPosition, StaticVar.PProject.prjName);
                                    String fname = Path.Combine("Web", "Images", OperArea.ID + "_" + ((ECGSwitch)cb)._ID + "_2.png");
                                    buttonStru.Pic2 = "Images/" + OperArea.ID + "_" + ((ECGSwitch)cb)._ID + "_2.png";
                                    fpath = Path.Combine(fpath, fname);
                                    bi.Save(fpath, System.Drawing.Imaging.ImageFormat.Png);
                                    bi.Dispose();
                                }
                                buttonStru.LayerColor = ((ECGSwitch)cb).前景色;
                                buttonStru.LayerFont = ((ECGSwitch)cb).字体;
                                buttonStru.LabelText = ((ECGSwitch)cb).标题;
                                break;
                            case 12:
                                if (((ECImage)cb).图片 != null)
                                {
                                    // Images have a single picture, saved as the _1 file; no
                                    // colour, font or caption is taken for class 12.
                                    Bitmap bi = new Bitmap(((ECImage)cb).图片, new Size(((ECImage)cb).pControl.Width, ((ECImage)cb).pControl.Height));
                                    String fpath = Path.Combine(StaticVar.PProject.prjPosition, StaticVar.PProject.prjName);
                                    String fname = Path.Combine("Web", "Images", OperArea.ID + "_" + ((ECImage)cb)._ID + "_1.png");
                                    buttonStru.Pic1 = "Images/" + OperArea.ID + "_" + ((ECImage)cb)._ID + "_1.png";
                                    fpath = Path.Combine(fpath, fname);
                                    bi.Save(fpath, System.Drawing.Imaging.ImageFormat.Png);
                                    bi.Dispose();
                                }
                                break;
                            case 13:
                                buttonStru.LayerFont = ((ECLabel)cb).字体;
                                buttonStru.LabelText = ((ECLabel)cb).标题;
                                buttonStru.LayerColor = ((ECLabel)cb).前景色;
                                break;
                        }
                        // Events become HTML actions only for buttons and switches and only when
                        // their ID is 0 or 1; every other event is left out of the HTML.
                        foreach (EventBase eb in cb.eventList)
                        {
                            if ((cb._Class == 10) || (cb._Class == 11))
                            {
                                if (eb.ID < 2)
                                {
                                    HtmlActionStru hAction = new HtmlActionStru();
                                    hAction.ActionID = eb.ID;
                                    // A null eventData counts as empty text. Each CRLF-separated
                                    // line becomes one command, so a text separated by bare LF
                                    // stays one line.
                                    String eventString = (eb.eventData ?? "").Trim();
                                    String[] lines = Regex.Split(eventString, "\r\n");
                                    foreach (String line in lines)
                                    {
                                        // Every line adds one command, even an empty line
                                        // (CommandID 255) or one that matches no pattern.
                                        HtmlCommandStru hCommand = new HtmlCommandStru();
                                        if (line.Length > 0)
                                        {
                                            // The pattern checks below are not exclusive; a line
                                            // that matches several ends up with the values of the
                                            // last match.
                                            if (line.IndexOf("Page(\"系统\").Control(\"常用\").Function(\"跳页\")(") >= 0)
                                            {
                                                hCommand.CommandID = 1;
                                                hCommand.LayerID = eb.ID;
                                                hCommand.ActionText = line.Substring(line.IndexOf("Page(\"系统\").Control(\"常用\").Function(\"跳页\")("));
                                                hCommand.ActionText = hCommand.ActionText.Substring("Page(\"系统\").Control(\"常用\").Function(\"跳页\")(".Length);
                                                // The argument is the text between the call's
                                                // opening parenthesis and the next ")". With the 跳页
                                                // call and argument 5, ActionText becomes
                                                // "index.html" when HomePage is 5, else "5.html"; a
                                                // non-numeric argument makes Convert.ToInt32 throw.
                                                hCommand.ActionText = hCommand.ActionText.Substring(0, hCommand.ActionText.IndexOf(")"));
                                                if (Convert.ToInt32(hCommand.ActionText) == StaticVar.PProject.HomePage)
                                                    hCommand.ActionText = "index.html";
                                                else
                                                    hCommand.ActionText += ".html";
                                            }
                                            // For the 发送指令 call the argument is kept as written,
                                            // e.g. "(01 02)" gives "01 02", under CommandID 3.
                                            if (line.IndexOf("Page(\"通讯\").Control(\"常用\").Function(\"发送指令\")(") >= 0)
                                            {
                                                hCommand.LayerID = eb.ID;
                                                hCommand.CommandID = 3;
                                                hCommand.ActionText = line.Substring(line.IndexOf("Page(\"通讯\").Control(\"常用\").Function(\"发送指令\")("));
                                                hCommand.ActionText = hCommand.ActionText.Substring("Page(\"通讯\").Control(\"常用\").Function(\"发送指令\")(".Length);
                                                hCommand.ActionText = hCommand.ActionText.Substring(0, hCommand.ActionText.IndexOf(")"));
                                            }
                                            if (line.IndexOf("Page(\"通讯\").Control(\"常用\").Function(\"修改目标机IP\")(") >= 0)
                                            {
                                                hCommand.LayerID = eb.ID;
                                                hCommand.CommandID = 255;
                                                hCommand.ActionText = line.Substring(line.IndexOf("Page(\"通讯\").Control(\"常用\").Function(\"修改目标机IP\")("));
                                                hCommand.ActionText = hCommand.ActionText.Substring("Page(\"通讯\").Control(\"常用\").Function(\"修改目标机IP\")(".Length);
                                                hCommand.ActionText = hCommand.ActionText.Substring(0, hCommand.ActionText.IndexOf(")"));
                                                // Besides the command, this call stores the text
                                                // before the first ':' in StaticVar.creatorIP and
                                                // the text after it in creatorPort; an argument with
                                                // no ':' makes Substring throw.
                                                StaticVar.creatorIP = hCommand.ActionText.Substring(0, hCommand.ActionText.IndexOf(":"));
                                                StaticVar.creatorPort = hCommand.ActionText.Substring(hCommand.ActionText.IndexOf(":") + 1);
                                            }
                                            if (line.IndexOf("换帧") > 0)
                                            {
                                                hCommand.CommandID = 2;
                                                // The target name is the quoted text after the
                                                // line's first Control(" , 9 being the length of
                                                // that marker.
                                                String destControl = line.Substring(line.IndexOf("Control(\"") + 9);
                                                destControl = destControl.Substring(0, destControl.IndexOf("\""));
                                                // The target must be a class 4 element with that
                                                // _Name; LayerID and ActionText are set only when
                                                // one is found, and the argument gets ".html"
                                                // appended, e.g. frame 4 gives "4.html".
                                                foreach (ControlBase cbb in ControlList)
                                                {
                                                    if (cbb._Class == 4)
                                                    {
                                                        if (cbb._Name == destControl)
                                                        {
                                                            hCommand.LayerID = cbb._ID;
                                                            hCommand.ActionText = line.Substring(line.IndexOf("换帧\")("));
                                                            hCommand.ActionText = hCommand.ActionText.Substring("换帧\")(".Length);
                                                            hCommand.ActionText = hCommand.ActionText.Substring(0, hCommand.ActionText.IndexOf(")"));
                                                            hCommand.ActionText += ".html";
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                            if (line.IndexOf("可视") > 0)
                                            {
                                                if (line.IndexOf("true") > 0)
                                                {
                                                    hCommand.CommandID = 5;
                                                }
                                                else
                                                {
                                                    hCommand.CommandID = 4;
                                                }
                                                String destControl = line.Substring(line.IndexOf("Control(\"") + 9);
                                                destControl = destControl.Substring(0, destControl.IndexOf("\""));
                                                hCommand.CommandID = 255;
                                                // For a 可视 line the target is searched among class 4
                                                // and classes 10 to 13, and the first element with
                                                // that name supplies LayerID.
                                                foreach (ControlBase cbb in ControlList)
                                                {
                                                    if ((cbb._Class == 4) || ((cbb._Class >= 10) && (cbb._Class <= 13)))
                                                    {
                                                        if (cbb._Name == destControl)
                                                        {
                                                            hCommand.LayerID = cbb._ID;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            hCommand.CommandID = 255;
                                        }
                                        hAction.Commands.Add(hCommand);
                                    }

                                    // When StaticVar.creatorValue is set, event 1 of a button gets
                                    // one extra command 3 whose ActionText is built from two fixed
                                    // 8-byte values carrying the button's _Value.
                                    if (StaticVar.creatorValue && (eb.ID == 1) && (cb._Class == 10))
                                    {
                                        HtmlCommandStru hCommand = new HtmlCommandStru();
                                        hAction.ActionID = eb.ID;
                                        hCommand.LayerID = eb.ID;
                                        hCommand.CommandID = 3;
                                        byte[] btarr = BitConverter.GetBytes(0x8000010A0DDD431BUL);

                                        // Bytes 5 and 6 of the fixed value are replaced by the
                                        // first two bytes BitConverter yields for _Value; the byte
                                        // order of both arrays follows the machine's endianness.
                                        byte[] arr = BitConverter.GetBytes(cb._Value);
                                        //切换值
                                        btarr[5] = arr[0];
                                        btarr[6] = arr[1];
                                        string mpstr = "";
                                        foreach (byte a in btarr)
                                        {
                                            // Each byte becomes two lowercase hex digits and a
                                            // space, e.g. 10 gives "0a ", so the 8 bytes make 24
                                            // characters.
                                            mpstr += Convert.ToString(a, 16).PadLeft(2, '0') + " ";
                                        }
                                        hCommand.ActionText = mpstr;

                                        // The second value goes through the same substitution, and
                                        // its text is appended right after the first, giving 16
                                        // hex pairs in one ActionText.
                                        btarr = BitConverter.GetBytes(0x10A0DDD431BL);
                                        arr = BitConverter.GetBytes(cb._Value);
                                        //切换值
                                        btarr[5] = arr[0];
                                        btarr[6] = arr[1];
                                        mpstr = "";
                                        foreach (byte a in btarr)
                                        {
                                            mpstr += Convert.ToString(a, 16).PadLeft(2, '0') + " ";
                                        }

                                        hCommand.ActionText += mpstr;
                                        hAction.Commands.Add(hCommand);
                                    }

                                    // The action is added even when none of its lines produced a
                                    // usable command.
                                    buttonStru.Actions.Add(hAction);
                                }
                            }
                        }
                        HtmlFactory hf = new HtmlFactory();
                        // The element's CSS and body markup are appended in ControlList order,
                        // after its images are on disk.
                        HtmlResult hr = hf.GetHtmlCode(buttonStru);
                        css += hr.LayerCSS + "\r\n";
                        html += hr.HtmlBody + "\r\n";
                    }
                }
                // The hidden iframe is added once at the end of the body, after all element
                // markup.
                html += "\r\n<div style=\"display: none;\"> <iframe name=\"postresult\"  ></iframe></div>\r\n";
                html += "</body>\r\n</html>";
                String resultSource = css + html;
                String path = Path.Combine(StaticVar.PProject.prjPosition, StaticVar.PProject.prjName);
                String file = "";
                if (OperArea._ID == StaticVar.PProject.HomePage)
                    file = "Web\\index.html";
                else
                    file = "Web\\" + OperArea._ID + ".html";
                path = Path.Combine(path, file);
                // File.CreateText replaces an existing file; the Web folder, like Web\Images for
                // the PNGs, must already exist or the write throws.
                StreamWriter sw = File.CreateText(path);
                sw.Write(resultSource);
                sw.Close();
            }
        }
        /// <summary>
        /// Copies page number, attributes, colours, font and background image from another page,
        /// and rebuilds its event list from new EventBase objects. Elements in the source's
        /// ControlList are not copied.
        /// </summary>
        public void Clone(PageWindow sourPage)
        {
            ID = sourPage.ID;
            InitNewPage(sourPage.OperArea.ID, sourPage.OperArea.名称, sourPage.OperArea._Class, sourPage.OperArea.值, sourPage.OperArea.宽度, sourPage.OperArea.高度);
            OperArea.背景色 = sourPage.OperArea.背景色;
            OperArea.前景色 = sourPage.OperArea.前景色;
            OperArea.字体 = sourPage.OperArea.字体;
            OperArea.背景图 = sourPage.OperArea.背景图;

            // The list is cleared first so the events set up by InitNewPage are not kept next to
            // the copied ones.
            OperArea.eventList.Clear();
            foreach (EventBase est in sourPage.OperArea.eventList)
            {
                EventBase newEvent = new EventBase();
                newEvent.ID = est.ID;
                newEvent.eventName = est.eventName;
                newEvent.eventData = est.eventData;
                OperArea.eventList.Add(newEvent);
            }
        }
        /// <summary>
        /// Sets the page number and passes all attributes to OperArea. The title prefix depends on
        /// byClass: 1, 2 and 3 each get their own label, and any other class shows the bare name.
        /// </summary>
        public void InitNewPage(byte iID, String sName, byte byClass, byte byValue, int pWidth, int pHeight)
        {
            ID = iID;
            OperArea.SetPageAttr(iID, sName, byClass, byValue, pWidth, pHeight);
            switch (byClass)
            {
                case 1:
                    this.Text = "页面：" + sName;
                    break;
                case 2:
                    this.Text = "子页：" + sName;
                    break;
                case 3:
                    this.Text = "弹出页：" + sName;
                    break;
                default:
                    this.Text = sName;
                    break;
            }
                
            if (ControlWindow.btn != null)
                ControlWindow.btn.BackColor = Color.Transparent;
        }

        private void PageWindow_VisibleChanged(object sender, EventArgs e)
        {
            // Mono raises no Activated for a docked page; the page brought to front becomes visible.
            if (Visible)
                PageWindow_Activated(sender, e);
        }

        private void PageWindow_Activated(object sender, EventArgs e)
        {
            // Activating a page makes it the project's current page, which the Delete handling
            // relies on, and shows its properties. The old page's elements are deselected, so that
            // no edit command works on a page that is not current.
            foreach (ControlBase cb in StaticVar.PProject.SelectList.FindAll(c => c.OwverPage != this))
            {
                cb.bSelected = false;
                StaticVar.PProject.SelectList.Remove(cb);
            }
            StaticVar.PProject.currPage = this;
            StaticVar.propertyView.propertyGrid1.SelectedObject = OperArea;
        }
        /// <summary>
        /// Deselects every element of this page except NoOperControl and drops it from the
        /// project's SelectList, then repaints the surface; passing null clears all of them.
        /// </summary>
        public void ClearAllSeleted(ControlBase NoOperControl)
        {
            foreach (ControlBase cb in ControlList)
            {
                if (cb != NoOperControl)
                {
                    cb.bSelected = false;
                    StaticVar.PProject.SelectList.Remove(cb);
                }
            }
            OperArea.OperPanel.Refresh();
        }
        /// <summary>
        /// Returns the lowest _ID from 1 upward that no element on this page uses, scanning the
        /// whole list for each candidate, e.g. used IDs {1, 2, 4} give 3.
        /// </summary>
        public byte getVaildControlID()
        {
            bool used = false;
            for (byte i = 1; i <= 255; i++)
            {
                used = false;
                foreach (ControlBase cb in ControlList)
                {
                    if (cb._ID == i)
                    {
                        used = true;
                        break;
                    }
                }
                if (!used)
                {
                    return i;
                }
            }
            return 0;
        }
        /// <summary>
        /// True when no element on this page has this _ID; only this page's ControlList is checked.
        /// </summary>
        public bool CheckVaildControlID(Int16 cId)
        {
            foreach (ControlBase cb in ControlList)
            {
                if (cb._ID == cId)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// True when no element on this page has this exact 名称; the comparison is ordinal and
        /// case-sensitive.
        /// </summary>
        public bool CheckVaildControlName(String sname)
        {
            foreach (ControlBase cb in ControlList)
            {
                if (cb.名称 == sname)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Writes this page alone to fileName as a PageList root holding the page element, under
        /// which a ComponentList gets one entry per element, all tagged "PageImage"; an existing
        /// file is overwritten.
        /// </summary>
        public void SaveXMLpage(String fileName)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement eleList = xmlDoc.CreateElement("PageList");
            XmlElement elePage = OperArea.SavePage(xmlDoc, "PageImage");
            eleList.AppendChild(elePage);

            XmlElement eleCList = xmlDoc.CreateElement("ComponentList");
            elePage.AppendChild(eleCList);

            foreach (ControlBase cb in ControlList)
            {
                cb.SaveXComponent(xmlDoc, eleCList, "PageImage");
            }
            xmlDoc.AppendChild(eleList);
            xmlDoc.Save(fileName);
        }
        private void PageWindow_Deactivate(object sender, EventArgs e)
        {
            // Clearing the grid keeps it from editing a page that is no longer active; Activated
            // sets it again.
            StaticVar.propertyView.propertyGrid1.SelectedObject = null;
        }
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // keyData.ToString() is "Delete" only for the bare key; with a modifier, such as
            // Shift, the text also names the modifier and this branch is skipped.
            if (keyData.ToString() == "Delete" && StaticVar.PProject.SelectList.Count > 0)
            {
                // UndoAdd runs before anything is removed, so whatever it captures still sees the
                // selected elements.
                StaticVar.PProject.pageOperate.UndoAdd();
                StaticVar.PProject.CopyList.Clear();
                foreach (ControlBase cb in StaticVar.PProject.SelectList)
                {
                    // Each element is removed from the current page's list but from its owning
                    // page's surface; Activated keeps SelectList limited to the current page, so
                    // both refer to the same page.
                    StaticVar.PProject.currPage.ControlList.Remove(cb);
                    cb.OwverPage.OperArea.OperPanel.Controls.Remove(cb.pControl);
                    cb.pControl.Dispose();
                    cb.Dispose();
                }
                StaticVar.PProject.SelectList.Clear();
                StaticVar.propertyView.propertyGrid1.SelectedObject = OperArea;
                OperArea.OperPanel.Refresh();
            }
            // The key always goes on to the base handling as well, and this method returns false
            // whatever the base returns.
            base.ProcessCmdKey(ref msg, keyData);
            return false;
        }
        public void CreateResControl()
        {
            OperArea.AddResControl();
        }
    }
}
