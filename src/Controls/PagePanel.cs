/*
 * Holds one editable page of a project: a WinForms Panel (OperPanel) serves as the design surface,
 * the Browsable properties expose page settings to a property grid, and SavePage and SaveHtmlPage
 * write the page out as XML or as an HTML fragment. Mouse handlers on OperPanel record a drag
 * anchor, draw a rubber band, select controls inside it, and, when the toolbox has an item chosen,
 * create that control at the anchor. The context menu runs clipboard, z-order, alignment and
 * toggle commands over StaticVar.PProject.SelectList and CopyList, state shared with the rest of
 * the project. Callers put OperPanel on a window with InitPanel and set the page identity with
 * SetPageAttr or InitPageAttr before renaming or saving.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Xml;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using ZenviTo.DockWindow;
using ZenviTo.SystemPara;

namespace ZenviTo.Controls
{
    /// <summary>
    /// Derives from Component, so it can be registered with a container and edited in a property
    /// grid; the Browsable properties below are what the grid lists when this object is selected.
    /// </summary>
    public class PagePanel : Component
    {
        #region  MemberVariables

        /// <summary>
        /// Stays empty unless the page class is 2, because the 特效方向 setter and SavePage both test
        /// that class.
        /// </summary>
        private string _EffectDirection = "";
        /// <summary>
        /// Set by SetPageAttr or the 名称 setter; SavePage writes it as an attribute and SaveHtmlPage
        /// substitutes it for a template token.
        /// </summary>
        private string _Name;
        /// <summary>
        /// _ID 0 is the page that alone may hold the class 201–206 components and offer ReArrange,
        /// and SaveHtmlPage returns nothing for it. _Class picks the window title prefix, the 类别
        /// text, and whether the icon and effect direction are kept.
        /// </summary>
        public byte _ID, _Class;
        /// <summary>
        /// Free value exposed as 值 and saved as an attribute; nothing in this class interprets it.
        /// </summary>
        private byte _Value;
        private bool stateEnable;
        /// <summary>
        /// The design surface: it is the parent of every placed control, carries the size, colors,
        /// font and background image that the properties read through, and raises all the mouse
        /// events handled below.
        /// </summary>
        public System.Windows.Forms.Panel OperPanel;
        /// <summary>
        /// Filled from Components.xml by InitEvent; SavePage writes one ActionList item per entry.
        /// </summary>
        public List<EventBase> eventList = new List<EventBase>();
        /// <summary>
        /// Mouse-down anchor in OperPanel coordinates, shared by the drag rectangle, the
        /// rubber-band selection and the drop point for new controls.
        /// </summary>
        private int bX, bY;
        /// <summary>
        /// Backing store for 图标; only written while _Class is 1.
        /// </summary>
        private Image pIcon;
        #endregion

        #region  ContextMenu
        /// <summary>
        /// Owns ppMenu, so Dispose releases the menu through it.
        /// </summary>
        private  IContainer components;

        /// <summary>
        /// One menu item per command handler below; ppMenu_Opening recomputes which of them are
        /// enabled each time the menu opens.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem CopyItems;
        private System.Windows.Forms.ToolStripMenuItem CutItems;
        private System.Windows.Forms.ToolStripMenuItem PasteItems;
        private System.Windows.Forms.ToolStripMenuItem DeleteItems;
        private System.Windows.Forms.ToolStripMenuItem SelectAll;
        private System.Windows.Forms.ToolStripMenuItem LeftSame;
        private System.Windows.Forms.ToolStripMenuItem RightSame;
        private System.Windows.Forms.ToolStripMenuItem TopSame;
        private System.Windows.Forms.ToolStripMenuItem BottomSame;
        private System.Windows.Forms.ToolStripMenuItem LockItems;
        private System.Windows.Forms.ToolStripMenuItem ShowID;
        private System.Windows.Forms.ToolStripMenuItem ShowValue;
        private System.Windows.Forms.ToolStripMenuItem BringFront;
        private System.Windows.Forms.ToolStripMenuItem SendBack;
        /// <summary>
        /// Attached as OperPanel's ContextMenuStrip in InitializeComponent.
        /// </summary>
        public System.Windows.Forms.ContextMenuStrip ppMenu;
        private System.Windows.Forms.ToolStripMenuItem ReArrange;

        /// <summary>
        /// Builds OperPanel and the context menu; the caller still has to call InitPanel to place
        /// OperPanel on a window.
        /// </summary>
        public PagePanel()
        {
            InitializeComponent();
        }
        #endregion
        /// <summary>
        /// Adds this component to the container before building the UI, so disposing the container
        /// also disposes this page.
        /// </summary>
        public PagePanel(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        
        #region Method

        /// <summary>
        /// Returns an HTML fragment for this page built from the HtmlPage.txt template in
        /// StaticVar.XmlFolder, or an empty string for page 0.
        /// </summary>
        public string SaveHtmlPage()
        {
            string fileHtm = "";

            // Page 0 produces no HTML, so the caller gets "" back.
            if (this._ID != 0)
            {
                // The whole template is read as GB2312 text and the reader closed before any
                // substitution.
                StreamReader sr = new StreamReader(System.IO.Path.Combine(SystemPara.StaticVar.XmlFolder, "HtmlPage.txt"), Encoding.GetEncoding("GB2312"));
                fileHtm = sr.ReadToEnd();
		        sr.Close();
        		
		        // Every occurrence of the literal 1024 in the template becomes the page width:
		        // with a width of 800 each "1024" turns into "800", wherever it appears.
		        fileHtm = fileHtm.Replace("1024", this.宽度.ToString());
        		
                if (this.背景图 != null)
                {
                    // path is relative to the project folder and uses the OS separator for writing
                    // the file, while pathName uses forward slashes because it goes into the HTML;
                    // for ID 3 they are Web\Images\Page3.jpg and Images/Page3.jpg.
                    string path = System.IO.Path.Combine("Web", "Images", "Page" + this._ID + ".jpg");
                    string pathName = "Images/Page" + this._ID + ".jpg";
                    string prjPath = System.IO.Path.Combine(SystemPara.StaticVar.PProject.prjPosition, SystemPara.StaticVar.PProject.prjName);
                    prjPath = System.IO.Path.Combine(prjPath, path);
                    // The background is scaled to the panel's current size, matching the stretched
                    // layout OperPanel uses, then saved as JPEG; the Web/Images folder must
                    // already exist under the project folder, or Save throws.
                    Bitmap bmp = new Bitmap(this.背景图, new Size(this.OperPanel.Width, this.OperPanel.Height));
                    bmp.Save(prjPath, System.Drawing.Imaging.ImageFormat.Jpeg);
                    bmp.Dispose();
                    fileHtm = fileHtm.Replace("BeiJingTu", pathName);
                }
                else
                {
                    // With no background image the token is removed instead of being left in the
                    // output.
                    fileHtm = fileHtm.Replace("BeiJingTu", "");
                }
                fileHtm = fileHtm.Replace("YeBiaoTi", this._Name);
            }

            return fileHtm;
        }
        
        /// <summary>
        /// 数据保存函数
        /// </summary>
        /// <param name="xmlDoc">XmlDocument 文档</param>
        /// <param name="ImagePath">存储当前页面的图片存储路径</param>
        /// <returns>XmlElement代表页面</returns>
        public XmlElement SavePage(XmlDocument xmlDoc, string ImagePath)
        {
            // The Page element stores _Class, _Name, _ID and _Value as text attributes; the nested
            // PropertyList holds one Item per saved property, each tagged with a fixed PropertyID.
            XmlElement xmlElePage = xmlDoc.CreateElement("Page");
                xmlElePage.SetAttribute("类别", _Class.ToString());
                xmlElePage.SetAttribute("名称", _Name);
                xmlElePage.SetAttribute("ID", _ID.ToString());
                xmlElePage.SetAttribute("值", _Value.ToString());

                // Width, height, font and both colors are always written; the background image,
                // icon and effect direction items only when they apply.
                XmlElement xmlEleFmt = xmlDoc.CreateElement("PropertyList");                
                    xmlElePage.AppendChild(xmlEleFmt);

                    XmlElement xmlItem = xmlDoc.CreateElement("Item");
                    xmlItem.SetAttribute("Name", "宽度");
                    xmlItem.SetAttribute("PropertyID", "3");
                    xmlItem.InnerText = this.宽度.ToString();
                    xmlEleFmt.AppendChild(xmlItem);

                    xmlItem = xmlDoc.CreateElement("Item");
                    xmlItem.SetAttribute("Name", "高度");
                    xmlItem.SetAttribute("PropertyID", "4");
                    xmlItem.InnerText = this.高度.ToString();
                    xmlEleFmt.AppendChild(xmlItem);

                    xmlItem = xmlDoc.CreateElement("Item");
                    xmlItem.SetAttribute("Name", "字体");
                    xmlItem.SetAttribute("PropertyID", "5");
                    // The font is written as Font.ToString() followed by a space and the style
                    // flags, e.g. a bold italic font ends with " Bold, Italic".
                    xmlItem.InnerText = this.字体.ToString() + " " + this.字体.Style.ToString();
                    xmlEleFmt.AppendChild(xmlItem);

                    xmlItem = xmlDoc.CreateElement("Item");
                    xmlItem.SetAttribute("Name", "前景色");
                    xmlItem.SetAttribute("PropertyID", "6");
                    // Colors are stored as signed ARGB integers; opaque white, OperPanel's initial
                    // back color, becomes -1.
                    xmlItem.InnerText = this.前景色.ToArgb().ToString();
                    xmlEleFmt.AppendChild(xmlItem);

                    xmlItem = xmlDoc.CreateElement("Item");
                    xmlItem.SetAttribute("Name", "背景色");
                    xmlItem.SetAttribute("PropertyID", "7");
                    xmlItem.InnerText = this.背景色.ToArgb().ToString();
                    xmlEleFmt.AppendChild(xmlItem);

                    // The background image is written as "<ID>.Image" in its own RawFormat under
                    // project position / project name / ImagePath, and only the file name goes
                    // into the XML; for ID 3 and ImagePath "Image" the file is
                    // <project>\Image\3.Image.
                    if (this.背景图 != null)
                    {
                        xmlItem = xmlDoc.CreateElement("Item");
                        xmlItem.SetAttribute("Name", "背景图");
                        xmlItem.SetAttribute("PropertyID", "8");
                        xmlItem.InnerText = this._ID.ToString() + ".Image";
                        string sImagePath = Path.Combine(SystemPara.StaticVar.PProject.prjPosition, SystemPara.StaticVar.PProject.prjName);
                        sImagePath = Path.Combine(sImagePath, ImagePath);
                        sImagePath = Path.Combine(sImagePath, xmlItem.InnerText);
                        this.背景图.Save(sImagePath, this.背景图.RawFormat);
                        xmlEleFmt.AppendChild(xmlItem);
                    }

                    // Only class 1 pages can return a non-null 图标, so only they get this item; the
                    // icon is always re-encoded as PNG and named "<ID>.PNG".
                    if (this.图标 != null)
                    {
                        xmlItem = xmlDoc.CreateElement("Item");
                        xmlItem.SetAttribute("Name", "图标");
                        xmlItem.SetAttribute("PropertyID", "9");
                        xmlItem.InnerText = this._ID.ToString() + ".PNG";
                        string sImagePath = Path.Combine(SystemPara.StaticVar.PProject.prjPosition, SystemPara.StaticVar.PProject.prjName);
                        sImagePath = Path.Combine(sImagePath, ImagePath);
                        sImagePath = Path.Combine(sImagePath, xmlItem.InnerText);
                        this.图标.Save(sImagePath, System.Drawing.Imaging.ImageFormat.Png);
                        xmlEleFmt.AppendChild(xmlItem);
                    }

                    // Saved only for class 2, the one class whose 特效方向 setter keeps a value.
                    if (this._Class == 2)
                    {
                        xmlItem = xmlDoc.CreateElement("Item");
                        xmlItem.SetAttribute("Name", "特效方向");
                        xmlItem.SetAttribute("PropertyID", "10");
                        xmlItem.InnerText = this._EffectDirection.ToString();
                        xmlEleFmt.AppendChild(xmlItem);
                    }

                // Each event becomes an Item carrying its name, its ActionID and its eventData as
                // inner text; with no events the ActionList element is left out entirely.
                if (this.eventList.Count > 0)
                {
                    XmlElement xmlActList = xmlDoc.CreateElement("ActionList");
                    foreach (EventBase evtTemp in eventList)
                    {
                        xmlItem = xmlDoc.CreateElement("Item");
                        xmlItem.SetAttribute("Name", evtTemp.eventName);
                        xmlItem.SetAttribute("ActionID", evtTemp.ID.ToString());
                        xmlItem.InnerText = evtTemp.eventData;
                        xmlActList.AppendChild(xmlItem);
                    }
                    xmlElePage.AppendChild(xmlActList);
                }

            // Only when ImagePath is exactly "Image" is the element attached under
            // Project/PageList; for any other path it stays detached and the caller must place the
            // returned element. The document must already contain Project/PageList, or root is
            // null and AppendChild throws.
            if (ImagePath == "Image")
            {
                XmlNode root = xmlDoc.SelectSingleNode("Project/PageList");
                    root.AppendChild(xmlElePage);                
            }

            return xmlElePage;
        }

        /// <summary>
        /// 初始化Panel函数
        /// </summary>
        /// <param name="page">PageWindow代表窗体</param>
        public void InitPanel(PageWindow page)
        {
            this.OperPanel.Top = this.OperPanel.Left = 0;
            this.OperPanel.Width = this.OperPanel.Height = 200;
            this.OperPanel.Parent = page;            
            this.OperPanel.Visible = true;            
            this.OperPanel.Show();
            this.OperPanel.MouseUp += new MouseEventHandler(OperPanel_MouseUp);
        }

        /// <summary>
        /// 初始化Event事件函数
        /// </summary>
        /// <param name="byClass">byte代表类型</param>
        private void InitEvent(byte byClass)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // Folder and file name are joined by plain concatenation, so XmlFolder must end with a
            // separator.
            xmlDoc.Load(SystemPara.StaticVar.XmlFolder + "Components.xml");

            // Selects every child of ActionList under the Component whose ClassID attribute equals
            // the class number, e.g. ClassID="1" for a class 1 page; no match gives an empty list
            // and no events.
            XmlNodeList nodeList = xmlDoc.SelectNodes("ComponentList/Component[@ClassID=\"" + byClass.ToString() + "\"]/ActionList/*");
            foreach (XmlNode node in nodeList)
            {
                EventBase evtTemp = new EventBase();
                // Each node must carry ActionID and Name attributes: a missing one makes
                // GetNamedItem return null and the read throw, and an ActionID outside 0–255 makes
                // Convert.ToByte throw.
                evtTemp.ID = Convert.ToByte(node.Attributes.GetNamedItem("ActionID").InnerText);
                evtTemp.eventName = node.Attributes.GetNamedItem("Name").InnerText;
                eventList.Add(evtTemp);
            }
        }

        /// <summary>
        /// 页面属性设置函数
        /// </summary>
        /// <param name="iID">byte页面ID值</param>
        /// <param name="sName">string页面名</param>
        /// <param name="byClass">byte类型</param>
        /// <param name="byValue">byte用户使用</param>
        /// <param name="pWidth">int宽度</param>
        /// <param name="pHeight">int高度</param>
        public void SetPageAttr(byte iID, string sName, byte byClass, byte byValue, int pWidth, int pHeight)
        {
            this._Name = sName;
            this._ID = iID;
            this._Class = byClass;
            this._Value = byValue;
            this.OperPanel.Width = pWidth;
            this.OperPanel.Height = pHeight;
            InitEvent(byClass);
        }

        /// <summary>
        /// 页面属性初始化函数
        /// </summary>
        /// <param name="iID">byte页面ID</param>
        /// <param name="byClass">byte类型</param>
        /// <param name="byValue">byte使用值</param>
        public void InitPageAttr(byte iID, byte byClass, byte byValue)
        {
            this._ID = iID;
            this._Class = byClass;
            this._Value = byValue;            
        }
        #endregion

        #region Property

        [Browsable(true),Description("页面名称，使用唯一名称！"),Category("基本属性")]
        public string 名称
        {
            get
            {
                return this._Name;
            }
            set
            {
                // When FindPageName returns true the name is refused with a message box and _Name
                // is unchanged; otherwise it is stored, even when null.
                if (!SystemPara.StaticVar.PProject.FindPageName(value))
                {
                    this._Name = value;
                    // A non-null name also retitles the parent window set by InitPanel with a
                    // prefix chosen by class: class 0 shows the bare name, 1 and 2 have their own
                    // prefixes, and every higher class falls to the default one.
                    if (value != null)
                    {
                        switch (this._Class)
                        {
                            case 0:
                                this.OperPanel.Parent.Text = value;
                                break;
                            case 1:
                                this.OperPanel.Parent.Text = "页面：" + value;
                                break;
                            case 2:
                                this.OperPanel.Parent.Text = "子页：" + value;
                                break;
                            default:
                                this.OperPanel.Parent.Text = "弹出页：" + value;
                                break;
                        }
                    }
                }
                else
                {
                    MessageBox.Show("页名称重复，请重新输入。");
                }
            }
        }

        /// <summary>
        /// Read-only label for _Class: 0, 1 and 2 map to their own texts and any other value to the
        /// last one, the same grouping the 名称 setter uses.
        /// </summary>
        [Browsable(true), Category("基本属性"), Description("页类别，分别是：系统页，页面，子页，弹出页")]        
        public string 类别
        {
            get
            {
                switch (this._Class)
                {
                    case 0:
                        return "系统页";
                    case 1:
                        return "页面";
                    case 2:
                        return "子页";
                    default:
                        return "弹出页";
                }
            }
        }       

        /// <summary>
        /// Has no setter, so the grid can show but not change the ID; only SetPageAttr and
        /// InitPageAttr assign it.
        /// </summary>
        [Browsable(true), Description("页面唯一的标识"), Category("基本属性")]        
        public byte ID
        {
            get
            {
                return this._ID;
            }            
        }

        [Browsable(true), Category("基本属性"), Description("可由用户使用值")]        
        public byte 值
        {
            get
            {
                return this._Value;
            }
            set
            {
                this._Value = value;
            }
        }        

        /// <summary>
        /// Free text with no format check; SavePage writes it for class 2 pages.
        /// </summary>
        [Browsable(true), Category("特效"), Description("页面可操作区域的宽度")]
        public string 特效方向
        {
            get
            {
                return this._EffectDirection;
            }
            set
            {
                // Other classes drop the value, so _EffectDirection keeps "" on those pages.
                if (this._Class == 2)
                {
                    this._EffectDirection = value;
                }
            }
        }

        /// <summary>
        /// 宽度 and 高度 pass straight through to OperPanel, so they report the panel's live size,
        /// which SetPageAttr and InitPanel also change.
        /// </summary>
        [Browsable(true), ReadOnly(false), Category("外观"), Description("页面可操作区域的宽度")]
        public int 宽度
        {
            get
            {
                return this.OperPanel.Width;
            }
            set
            {
                this.OperPanel.Width = value;
            }
        }

        [Browsable(true), ReadOnly(false), Category("外观"), Description("页面可操作区域的高度")]
        public int 高度
        {
            get
            {
                return this.OperPanel.Height;
            }
            set
            {
                this.OperPanel.Height = value;
            }
        }

        /// <summary>
        /// Font, colors and background image are likewise kept only on OperPanel, which is where
        /// SavePage and SaveHtmlPage read them.
        /// </summary>
        [Browsable(true), Category("外观"), Description("控件字体")]
        public Font 字体
        {
            get
            {
                return this.OperPanel.Font;
            }
            set
            {
                this.OperPanel.Font = value;
            }
        }

        [Browsable(true), Category("外观"), Description("页面无背景图形时使用的背景颜色")]
        public Color 背景色
        {
            get
            {
                return this.OperPanel.BackColor;
            }
            set
            {
                this.OperPanel.BackColor = value;
            }
        }

        [Browsable(true), Category("外观"), Description("页面字体使用的默认颜色")]
        public Color 前景色
        {
            get
            {
                return this.OperPanel.ForeColor;
            }
            set
            {
                this.OperPanel.ForeColor = value;
            }
        }

        /// <summary>
        /// OperPanel stretches this image to fill itself, which is why SaveHtmlPage rescales it to
        /// the panel size before exporting.
        /// </summary>
        [Browsable(true), Category("图片"), Description("页面背景填充图")]
        public System.Drawing.Image 背景图
        {
            get
            {
                return this.OperPanel.BackgroundImage;
            }
            set
            {
                this.OperPanel.BackgroundImage = value;
            }
        }

        /// <summary>
        /// Only class 1 pages keep an icon: for other classes the getter returns null and the
        /// setter discards the value.
        /// </summary>
        [Browsable(true), Category("图片"), Description("最小化图，尺寸：70*70")]
        public System.Drawing.Image 图标
        {
            get
            {
                if (this._Class == 1)
                {
                    return this.pIcon;
                }

                return null;
            }
            set
            {
                if (this._Class == 1)
                {
                    this.pIcon = value;
                }
            }
        }        
        #endregion

        #region Operator OperPanel

        /// <summary>
        /// Records where a left drag starts; other buttons leave the previous anchor unchanged, so
        /// opening the context menu does not move the drop point.
        /// </summary>
        private void OperPanel_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.bX = e.X;
				this.bY = e.Y;
            }
        }

        private void OperPanel_MouseMove(object sender, MouseEventArgs e)
        {
            // A chosen toolbox item (siSelected not -1) turns the cursor into a cross;
            // OperPanel_Click sets it back to Default after placing the control.
            if (StaticVar.controlView.siSelected != -1)
            {
                this.OperPanel.Cursor = System.Windows.Forms.Cursors.Cross;
            }

            // While the left button is held, Refresh erases the previous frame and a red rectangle
            // is drawn straight onto the panel between anchor and pointer; it is not part of
            // normal painting, so any later repaint clears it.
            if (e.Button == MouseButtons.Left)
            {
                this.OperPanel.Refresh();
                Graphics g = this.OperPanel.CreateGraphics();
                // Left and top come from the smaller coordinates and the size from the distance
                // plus one, so dragging from x 10 to x 4 gives x 4 and width 7, and a drag of zero
                // size still draws a one-pixel box.
                g.DrawRectangle(Pens.Red, Math.Min(this.bX, e.X), Math.Min(this.bY, e.Y), Math.Abs(this.bX - e.X) + 1, Math.Abs(e.Y - this.bY) + 1);
                g.Dispose();
            }
            
        }

        private void OperPanel_MouseUp(object sender, MouseEventArgs e)
        {
            // A left release replaces the selection with every control of the current page whose
            // top-left corner lies strictly inside the dragged rectangle; all others are marked
            // unselected.
            if (e.Button == MouseButtons.Left)
            {
            	StaticVar.PProject.SelectList.Clear();
            	
                foreach (ControlBase item in StaticVar.PProject.currPage.ControlList)
                {
                	Control ctrl = item.pControl;
                	// Only Left and Top are tested, each with strict bounds: dragging from (10,10)
                	// to (100,80) picks a control at (50,20) but not one at (10,20) or (50,80),
                	// however large the control is.
                	if (ctrl.Left > Math.Min(e.X, this.bX) && ctrl.Left < Math.Max(e.X, this.bX) && ctrl.Top > Math.Min(e.Y, this.bY) && ctrl.Top < Math.Max(e.Y, this.bY))
                    {
                    	StaticVar.PProject.SelectList.Add(item);                                            
					    item.bSelected = true;
                	}
                    else
                    {
                        item.bSelected = false;
                    }
                }
                
                this.OperPanel.Refresh();
                // With at least one pick the grid edits all of them together; with none, a plain
                // click included, it shows the current page's OperArea.
                if (StaticVar.PProject.SelectList.Count > 0)
                {
                    StaticVar.propertyView.propertyGrid1.SelectedObjects = StaticVar.PProject.SelectList.ToArray();
                }
                else
                {
                    StaticVar.propertyView.propertyGrid1.SelectedObject = StaticVar.PProject.currPage.OperArea;
                }

            }
            // Repaints for every button, so releasing any button also wipes a leftover drag
            // rectangle.
            this.OperPanel.Refresh();
        }

        /// <summary>
        /// Clears every selection and shows this page component itself in the property grid, which
        /// is how the page properties above become editable.
        /// </summary>
        private void OperPanel_DoubleClick(object sender, EventArgs e)
        {
            StaticVar.PProject.currPage.ClearAllSeleted(null);
            StaticVar.PProject.SelectList.Clear();
            StaticVar.propertyView.propertyGrid1.SelectedObject = this;
            OperPanel.Focus();
            return;
        }

        /// <summary>
        /// Places the toolbox's chosen control at (0,0) by resetting the anchor and running the
        /// click path; OperPanel_Click never reads its arguments, so passing null is fine.
        /// </summary>
        public void AddResControl()
        {
            bX = 0;
            bY = 0;
            OperPanel_Click(null, null);
        }

        private void OperPanel_Click(object sender, EventArgs e)
        {
            // With no toolbox item chosen the click only gives the panel focus.
            if (StaticVar.controlView.siSelected != -1)//只要选中控件就可以了;
            {
                this.OperPanel.Cursor = System.Windows.Forms.Cursors.Default;//恢复原有形状.
                // An undo snapshot is taken before any change, even when no control ends up being
                // created.
                StaticVar.PProject.pageOperate.UndoAdd();

                StaticVar.PProject.currPage.ClearAllSeleted(null);
                // Pages of class 0 to 3 may receive controls; a higher class creates nothing but
                // still runs SetArrow below.
                if ((_Class >= 0) && (_Class <= 3))
                {
                    // The toolbox index doubles as the component class passed to InitContorlAttr
                    // and InitEvent, so it must fit in a byte.
                    byte byClass = Convert.ToByte(StaticVar.controlView.siSelected);
                    // An ID of 0 from getVaildControlID counts as no free ID, and every case then
                    // skips creation.
                    byte ID = StaticVar.PProject.currPage.getVaildControlID();

                    // Each case builds one control kind at the anchor (bX, bY), names it with a
                    // fixed prefix plus its ID (ID 7 gives the prefix followed by "7"), loads its
                    // events, adds it to ControlList and raises it above existing controls.
                    // Classes 4 to 32 need a page ID above 0.
                    switch (StaticVar.controlView.siSelected)
                    {
                        case 4:
                            if ((ID != 0) && (StaticVar.PProject.currPage.ID > 0))
                            {
                                ECPanel panel = new ECPanel();
                                panel.InitContorlAttr(StaticVar.PProject.currPage, ID, "页容器" + ID.ToString(), byClass, this.bX, this.bY);
                                panel.InitEvent(byClass);
                                StaticVar.PProject.currPage.ControlList.Add(panel);                                
                                panel.pControl.BringToFront();
                                OperPanel.Refresh();
                            }
                            break;
                        case 10:
                            if ((ID != 0) && (StaticVar.PProject.currPage.ID > 0))
                            {
                                ECGButton panel = new ECGButton();
                                panel.InitContorlAttr(StaticVar.PProject.currPage, ID, "图形按钮" + ID.ToString(), byClass, this.bX, this.bY);
                                panel.InitEvent(byClass);
                                StaticVar.PProject.currPage.ControlList.Add(panel);
                                panel.pControl.BringToFront();
                                OperPanel.Refresh();
                            }
                            break;
                        case 11:
                            if ((ID != 0) && (StaticVar.PProject.currPage.ID > 0))
                            {
                                ECGSwitch panel = new ECGSwitch();
                                panel.InitContorlAttr(StaticVar.PProject.currPage, ID, "开关按钮" + ID.ToString(), byClass, this.bX, this.bY);
                                panel.InitEvent(byClass);
                                StaticVar.PProject.currPage.ControlList.Add(panel);
                                panel.pControl.BringToFront();
                                OperPanel.Refresh();
                            }
                            break;
                        case 12:
                            if ((ID != 0) && (StaticVar.PProject.currPage.ID > 0))
                            {
                                ECImage panel = new ECImage();
                                panel.InitContorlAttr(StaticVar.PProject.currPage, ID, "图片" + ID.ToString(), byClass, this.bX, this.bY);
                                panel.InitEvent(byClass);
                                StaticVar.PProject.currPage.ControlList.Add(panel);
                                panel.pControl.BringToFront();
                                OperPanel.Refresh();
                            }
                            break;
                        case 13:
                            if ((ID != 0) && (StaticVar.PProject.currPage.ID > 0))
                            {
                                ECLabel panel = new ECLabel();
                                panel.InitContorlAttr(StaticVar.PProject.currPage, ID, "标签" + ID.ToString(), byClass, this.bX, this.bY);
                                panel.InitEvent(byClass);
                                StaticVar.PProject.currPage.ControlList.Add(panel);
                                panel.pControl.BringToFront();
                                OperPanel.Refresh();
                            }

                            break;
                        case 14:
                            if ((ID != 0) && (StaticVar.PProject.currPage.ID > 0))
                            {
                                ECText panel = new ECText();
                                panel.InitContorlAttr(StaticVar.PProject.currPage, ID, "输入框" + ID.ToString(), byClass, this.bX, this.bY);
                                panel.InitEvent(byClass);
                                StaticVar.PProject.currPage.ControlList.Add(panel);
                                panel.pControl.BringToFront();
                                OperPanel.Refresh();
                            }
                            break;
                        case 15:
                            if ((ID != 0) && (StaticVar.PProject.currPage.ID > 0))
                            {
                                ECTrackbar panel = new ECTrackbar();
                                panel.InitContorlAttr(StaticVar.PProject.currPage, ID, "滑动条" + ID.ToString(), byClass, this.bX, this.bY);
                                panel.InitEvent(byClass);
                                StaticVar.PProject.currPage.ControlList.Add(panel);
                                panel.pControl.BringToFront();
                                OperPanel.Refresh();
                            }
                            break;
                        case 16:
                            if ((ID != 0) && (StaticVar.PProject.currPage.ID > 0))
                            {
                                ECButton panel = new ECButton();
                                panel.InitContorlAttr(StaticVar.PProject.currPage, ID, "普通按钮" + ID.ToString(), byClass, this.bX, this.bY);
                                panel.InitEvent(byClass);
                                StaticVar.PProject.currPage.ControlList.Add(panel);
                                panel.pControl.BringToFront();
                                OperPanel.Refresh();
                            }
                            break;
                        case 17:
                            if ((ID != 0) && (StaticVar.PProject.currPage.ID > 0))
                            {
                                ECCheckBox panel = new ECCheckBox();
                                panel.InitContorlAttr(StaticVar.PProject.currPage, ID, "选择开关" + ID.ToString(), byClass, this.bX, this.bY);
                                panel.InitEvent(byClass);
                                StaticVar.PProject.currPage.ControlList.Add(panel);
                                panel.pControl.BringToFront();
                                OperPanel.Refresh();
                            }
                            break;
                        case 18:
                            if ((ID != 0) && (StaticVar.PProject.currPage.ID > 0))
                            {
                                ECListBox panel = new ECListBox();
                                panel.InitContorlAttr(StaticVar.PProject.currPage, ID, "列表框" + ID.ToString(), byClass, this.bX, this.bY);
                                panel.InitEvent(byClass);
                                StaticVar.PProject.currPage.ControlList.Add(panel);
                                panel.pControl.BringToFront();
                                OperPanel.Refresh();
                            }
                            break;
                        case 19:
                            if ((ID != 0) && (StaticVar.PProject.currPage.ID > 0))
                            {
                                ECComboBox panel = new ECComboBox();
                                panel.InitContorlAttr(StaticVar.PProject.currPage, ID, "下拉框" + ID.ToString(), byClass, this.bX, this.bY);
                                panel.InitEvent(byClass);
                                StaticVar.PProject.currPage.ControlList.Add(panel);
                                panel.pControl.BringToFront();
                                OperPanel.Refresh();
                            }
                            break;
                        case 20:
                            if ((ID != 0) && (StaticVar.PProject.currPage.ID > 0))
                            {
                                ECRadio panel = new ECRadio();
                                panel.InitContorlAttr(StaticVar.PProject.currPage, ID, "单选开关" + ID.ToString(), byClass, this.bX, this.bY);
                                panel.InitEvent(byClass);
                                StaticVar.PProject.currPage.ControlList.Add(panel);
                                panel.pControl.BringToFront();
                                OperPanel.Refresh();
                            }
                            break;
                        case 21:
                            if ((ID != 0) && (StaticVar.PProject.currPage.ID > 0))
                            {
                                ECNText panel = new ECNText();
                                panel.InitContorlAttr(StaticVar.PProject.currPage, ID, "数字输入" + ID.ToString(), byClass, this.bX, this.bY);
                                panel.InitEvent(byClass);
                                StaticVar.PProject.currPage.ControlList.Add(panel);
                                panel.pControl.BringToFront();
                                OperPanel.Refresh();
                            }
                            break;
                        case 31:
                            if ((ID != 0) && (StaticVar.PProject.currPage.ID > 0))
                            {
                                ECMedia panel = new ECMedia();
                                panel.InitContorlAttr(StaticVar.PProject.currPage, ID, "媒体" + ID.ToString(), byClass, this.bX, this.bY);
                                panel.InitEvent(byClass);
                                StaticVar.PProject.currPage.ControlList.Add(panel);
                                panel.pControl.BringToFront();
                                OperPanel.Refresh();
                            }
                            break;
                        case 32:
                            if ((ID != 0) && (StaticVar.PProject.currPage.ID > 0))
                            {
                                ECBrowser panel = new ECBrowser();
                                panel.InitContorlAttr(StaticVar.PProject.currPage, ID, "网页" + ID.ToString(), byClass, this.bX, this.bY);
                                panel.InitEvent(byClass);
                                StaticVar.PProject.currPage.ControlList.Add(panel);
                                panel.pControl.BringToFront();
                                OperPanel.Refresh();
                            }
                            break;
                        case 201:
                            // From here on the page test is reversed: classes 201 to 206 may only
                            // be placed on page 0.
                            if ((ID != 0) && (StaticVar.PProject.currPage.ID == 0))
                            {
                                ECTimer panel = new ECTimer();
                                panel.InitContorlAttr(StaticVar.PProject.currPage, ID, "定时" + ID.ToString(), byClass, this.bX, this.bY);
                                panel.InitEvent(byClass);
                                StaticVar.PProject.currPage.ControlList.Add(panel);
                                panel.pControl.BringToFront();
                                OperPanel.Refresh();
                            }
                            break;
                        case 202:
                            if ((ID != 0) && (StaticVar.PProject.currPage.ID == 0))
                            {
                                ECImageList panel = new ECImageList();
                                panel.InitContorlAttr(StaticVar.PProject.currPage, ID, "图集" + ID.ToString(), byClass, this.bX, this.bY);
                                panel.InitEvent(byClass);
                                StaticVar.PProject.currPage.ControlList.Add(panel);
                                panel.pControl.BringToFront();
                                OperPanel.Refresh();
                            }
                            break;
                        case 203:
                            if ((ID != 0) && (StaticVar.PProject.currPage.ID == 0))
                            {
                                ECNumber panel = new ECNumber();
                                panel.InitContorlAttr(StaticVar.PProject.currPage, ID, "数字" + ID.ToString(), byClass, this.bX, this.bY);
                                panel.InitEvent(byClass);
                                StaticVar.PProject.currPage.ControlList.Add(panel);
                                panel.pControl.BringToFront();
                                OperPanel.Refresh();
                            }
                            break;
                        case 204:
                            if ((ID != 0) && (StaticVar.PProject.currPage.ID == 0))
                            {
                                ECString panel = new ECString();
                                panel.InitContorlAttr(StaticVar.PProject.currPage, ID, "文本"+ID.ToString(), byClass, this.bX, this.bY);
                                panel.InitEvent(byClass);
                                StaticVar.PProject.currPage.ControlList.Add(panel);
                                panel.pControl.BringToFront();
                                OperPanel.Refresh();
                            }
                            break;
                        case 205:
                            if ((ID != 0) && (StaticVar.PProject.currPage.ID == 0))
                            {
                                ECFunction panel = new ECFunction();
                                panel.InitContorlAttr(StaticVar.PProject.currPage, ID, "事件" + ID.ToString(), byClass, this.bX, this.bY);
                                panel.InitEvent(byClass);
                                StaticVar.PProject.currPage.ControlList.Add(panel);
                                panel.pControl.BringToFront();
                                OperPanel.Refresh();
                            }
                            break;
                        case 206:
                            if ((ID != 0) && (StaticVar.PProject.currPage.ID == 0))
                            {
                                ECTask panel = new ECTask();
                                panel.InitContorlAttr(StaticVar.PProject.currPage, ID, "任务" + ID.ToString(), byClass, this.bX, this.bY);
                                panel.InitEvent(byClass);
                                StaticVar.PProject.currPage.ControlList.Add(panel);
                                panel.pControl.BringToFront();
                                OperPanel.Refresh();
                            }
                            break;
                        // Any other toolbox index creates nothing.
                        default:
                            break;
                    }
                }
                // SetArrow runs whether or not a control was created.
                StaticVar.controlView.SetArrow();//键盘光标返回.
            }
            // Runs on every click, chosen item or not.
            OperPanel.Focus();
        }
        #endregion

        #region  List ToolStripMenu

        private void ppMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // With no selection only SelectAll stays enabled, plus PasteItems when CopyList has
            // entries.
            if (StaticVar.PProject.SelectList.Count == 0)
            {
                // The loop casts every item to ToolStripMenuItem; all fifteen entries added in
                // InitializeComponent are of that type, and adding a separator or any other item
                // type to ppMenu would make the cast throw.
                foreach (ToolStripMenuItem m1 in ppMenu.Items)
                {
                    m1.Enabled = false;
                }
                SelectAll.Enabled = true;
                if (StaticVar.PProject.CopyList.Count > 0)
                {
                    PasteItems.Enabled = true;
                }
                else
                {
                    PasteItems.Enabled = false;
                }
            }
            else
            {
                foreach (ToolStripMenuItem m1 in ppMenu.Items)
                {
                    m1.Enabled = true;
                }

                if (StaticVar.PProject.SelectList.Count > 0)
                {
                    // Alignment needs at least two controls, so a single selection disables all
                    // four align commands.
                    if (StaticVar.PProject.SelectList.Count < 2)
                    {
                        LeftSame.Enabled = false;
                        RightSame.Enabled = false;
                        TopSame.Enabled = false;
                        BottomSame.Enabled = false;
                    }
                    if (StaticVar.PProject.CopyList.Count > 0)
                    {
                        PasteItems.Enabled = true;
                    }
                    else
                    {
                        PasteItems.Enabled = false;
                    }
                }
            }

            // ReArrange is offered only on page 0, whatever the selection.
            if (StaticVar.PProject.currPage.ID == 0)
            {
                ReArrange.Enabled = true;
            }
            else
            {
                ReArrange.Enabled = false;
            }
        }

        private void CopyItems_Click(object sender, EventArgs e)
        {
        	// Entries still hidden and disabled were cut and never pasted; they are no longer in
        	// ControlList, so they are disposed here before CopyList is reused.
        	foreach (ControlBase item in StaticVar.PProject.CopyList)
            {
                if ((item.pControl.Visible == false) && (item.pControl.Enabled == false))
                {
                    item.pControl.Dispose();
                    item.Dispose();
                }
            }

        	// Copy stores references to the selected controls, not duplicates; PasteItems_Click
        	// clones them at paste time, so edits made to a copied control before pasting show up
        	// in the pasted copy.
        	StaticVar.PProject.CopyList.Clear();
        	foreach (ControlBase tempControl in StaticVar.PProject.SelectList)
            {
            	StaticVar.PProject.CopyList.Add(tempControl);                        
				tempControl.bSelected = false;
            }

        	// The selection is dropped after copying and the grid returns to OperArea.
        	StaticVar.PProject.SelectList.Clear();
			StaticVar.propertyView.propertyGrid1.SelectedObject = StaticVar.PProject.currPage.OperArea;
			// Disabled only until the next Opening, which recomputes every item's state.
			CopyItems.Enabled = false;
			if (StaticVar.PProject.CopyList.Count > 0)
			{
				PasteItems.Enabled = true;
			}						
			OperPanel.Refresh();
			
		}

		private void CutItems_Click(object sender, EventArgs e)
		{
            StaticVar.PProject.pageOperate.UndoAdd();

            foreach (ControlBase item in StaticVar.PProject.CopyList)
            {
                if ((item.pControl.Visible == false) && (item.pControl.Enabled == false))
                {
                    item.pControl.Dispose();
                    item.Dispose();
                }
            }

			StaticVar.PProject.CopyList.Clear();
			// A cut control stays on the panel but is hidden and disabled; that pair of flags is
			// what Copy, Cut and Paste test to tell a cut source from a copied one. It leaves
			// ControlList at once, so selection, alignment and ReArrange no longer see it.
			foreach (ControlBase tempControl in StaticVar.PProject.SelectList)
			{
				tempControl.pControl.Visible = false;
				tempControl.pControl.Enabled = false;
				tempControl.bSelected = false;
				StaticVar.PProject.CopyList.Add(tempControl);
				StaticVar.PProject.currPage.ControlList.Remove(tempControl);
			}
			
			StaticVar.PProject.SelectList.Clear();
			StaticVar.propertyView.propertyGrid1.SelectedObject = StaticVar.PProject.currPage.OperArea;
			CutItems.Enabled = false;
			if (StaticVar.PProject.CopyList.Count > 0)
			{
				PasteItems.Enabled = true;
			}	
			OperPanel.Refresh();
		}

		private void PasteItems_Click(object sender, EventArgs e)
		{
            StaticVar.PProject.pageOperate.UndoAdd();

			// SelectList then gains one entry per clone made below, so the pasted set ends up
			// selected.
			StaticVar.PProject.currPage.ClearAllSeleted(null);
			
			// Iterates a snapshot because the loop may overwrite CopyList entries with their
			// clones.
			foreach (ControlBase tempControl in StaticVar.PProject.CopyList.ToArray())
			{
				// A fresh ID is asked for per entry; 0 means none is free, and the entry is then
				// skipped by every case.
				byte ID = StaticVar.PProject.currPage.getVaildControlID();
				// SelectList size before this entry; if it has grown after the switch, a clone was
				// made.
				int pasted = StaticVar.PProject.SelectList.Count;
				// Dispatches on the source's class with the same page rules as placement: 4 to 32
				// only on pages with ID above 0, 201 to 206 only on page 0, other classes skipped.
				// Each clone is built on the current page from the source, marked selected and
				// raised to the front.
				switch (tempControl._Class)
				{
				     case 4:
						{
							if ((ID != 0) && (StaticVar.PProject.currPage.ID > 0))
							{
								ECPanel panel = new ECPanel();
								panel.Clone(StaticVar.PProject.currPage, tempControl);
								panel.bSelected = true;
								panel.pControl.BringToFront();
								StaticVar.PProject.SelectList.Add(panel);
							}
							break;
						}
				    case 10:
						{
							if ((ID != 0) && (StaticVar.PProject.currPage.ID > 0))
							{
								ECGButton button = new ECGButton();
								button.Clone(StaticVar.PProject.currPage, tempControl);
								button.bSelected = true;
								button.pControl.BringToFront();
								StaticVar.PProject.SelectList.Add(button);
							}
							break;
						}
				     case 11:
						{
							if ((ID != 0) && (StaticVar.PProject.currPage.ID > 0))
							{
								ECGSwitch button = new ECGSwitch();
								button.Clone(StaticVar.PProject.currPage, tempControl);
								button.bSelected = true;
								button.pControl.BringToFront();
								StaticVar.PProject.SelectList.Add(button);
							}
							break;
						}
				     case 12:
						{
							if ((ID != 0) && (StaticVar.PProject.currPage.ID > 0))
							{
								ECImage img = new ECImage();
								img.Clone(StaticVar.PProject.currPage, tempControl);
								img.bSelected = true;
								img.pControl.BringToFront();
								StaticVar.PProject.SelectList.Add(img);
							}
							break;
						}
				     case 13:
						{
							if ((ID != 0) && (StaticVar.PProject.currPage.ID > 0))
							{
								ECLabel label = new ECLabel();
				                label.Clone(StaticVar.PProject.currPage, tempControl);
								label.bSelected = true;
								label.pControl.BringToFront();
								StaticVar.PProject.SelectList.Add(label);
							}
							break;
						}
				    case 14:
						{
							if ((ID != 0) && (StaticVar.PProject.currPage.ID > 0))
							{
								ECText label = new ECText();
				                label.Clone(StaticVar.PProject.currPage, tempControl);
								label.bSelected = true;
								label.pControl.BringToFront();
								StaticVar.PProject.SelectList.Add(label);
							}
							break;
						}
				     case 15:
						{
							if ((ID != 0) && (StaticVar.PProject.currPage.ID > 0))
							{
								ECTrackbar label = new ECTrackbar();
				                label.Clone(StaticVar.PProject.currPage, tempControl);
								label.bSelected = true;
								label.pControl.BringToFront();
								StaticVar.PProject.SelectList.Add(label);
							}
							break;
						}
				     case 16:
						{
							if ((ID != 0) && (StaticVar.PProject.currPage.ID > 0))
							{
								ECButton label = new ECButton();
				                label.Clone(StaticVar.PProject.currPage, tempControl);
								label.bSelected = true;
								label.pControl.BringToFront();
								StaticVar.PProject.SelectList.Add(label);
							}
							break;
						}
				     case 17:
						{
							if ((ID != 0) && (StaticVar.PProject.currPage.ID > 0))
							{
								ECCheckBox label = new ECCheckBox();
				                label.Clone(StaticVar.PProject.currPage, tempControl);
								label.bSelected = true;
								label.pControl.BringToFront();
								StaticVar.PProject.SelectList.Add(label);
							}
							break;
						}
				     case 18:
						{
							if ((ID != 0) && (StaticVar.PProject.currPage.ID > 0))
							{
								ECListBox label = new ECListBox();
				                label.Clone(StaticVar.PProject.currPage, tempControl);
								label.bSelected = true;
								label.pControl.BringToFront();
								StaticVar.PProject.SelectList.Add(label);
							}
							break;
						}
				     case 19:
						{
							if ((ID != 0) && (StaticVar.PProject.currPage.ID > 0))
							{
								ECComboBox label = new ECComboBox();
				                label.Clone(StaticVar.PProject.currPage, tempControl);
								label.bSelected = true;
								label.pControl.BringToFront();
								StaticVar.PProject.SelectList.Add(label);
							}
							break;
						}
				     case 20:
						{
							if ((ID != 0) && (StaticVar.PProject.currPage.ID > 0))
							{
								ECRadio label = new ECRadio();
				                label.Clone(StaticVar.PProject.currPage, tempControl);
								label.bSelected = true;
								label.pControl.BringToFront();
								StaticVar.PProject.SelectList.Add(label);
							}
							break;
						}
				     case 21:
						{
							if ((ID != 0) && (StaticVar.PProject.currPage.ID > 0))
							{
								ECNText label = new ECNText();
				                label.Clone(StaticVar.PProject.currPage, tempControl);
								label.bSelected = true;
								label.pControl.BringToFront();
								StaticVar.PProject.SelectList.Add(label);
							}
							break;
						}
				     case 31:
						{
							if ((ID != 0) && (StaticVar.PProject.currPage.ID > 0))
							{
								ECMedia label = new ECMedia();
				                label.Clone(StaticVar.PProject.currPage, tempControl);
								label.bSelected = true;
								label.pControl.BringToFront();
								StaticVar.PProject.SelectList.Add(label);
							}
							break;
						}
				     case 32:
						{
							if ((ID != 0) && (StaticVar.PProject.currPage.ID > 0))
							{
								ECBrowser label = new ECBrowser();
				                label.Clone(StaticVar.PProject.currPage, tempControl);
								label.bSelected = true;
								label.pControl.BringToFront();
								StaticVar.PProject.SelectList.Add(label);
							}
							break;
						}
                    case 201:
                        {
                            if ((ID != 0) && (StaticVar.PProject.currPage.ID == 0))
                            {
                                ECTimer label = new ECTimer();
                                label.Clone(StaticVar.PProject.currPage, tempControl);
                                label.bSelected = true;
                                label.pControl.BringToFront();
                                StaticVar.PProject.SelectList.Add(label);
                            }
                            break;
                        }
                    case 202:
                        {
                            if ((ID != 0) && (StaticVar.PProject.currPage.ID == 0))
                            {
                                ECImageList label = new ECImageList();
                                label.Clone(StaticVar.PProject.currPage, tempControl);
                                label.bSelected = true;
                                label.pControl.BringToFront();
                                StaticVar.PProject.SelectList.Add(label);
                            }
                            break;
                        }
                    case 203:
                        {
                            if ((ID != 0) && (StaticVar.PProject.currPage.ID == 0))
                            {
                                ECNumber label = new ECNumber();
                                label.Clone(StaticVar.PProject.currPage, tempControl);
                                label.bSelected = true;
                                label.pControl.BringToFront();
                                StaticVar.PProject.SelectList.Add(label);
                            }
                            break;
                        }
                    case 204:
                        {
                            if ((ID != 0) && (StaticVar.PProject.currPage.ID == 0))
                            {
                                ECString label = new ECString();
                                label.Clone(StaticVar.PProject.currPage, tempControl);
                                label.bSelected = true;
                                label.pControl.BringToFront();
                                StaticVar.PProject.SelectList.Add(label);
                            }
                            break;
                        }
					case 205:
						{
							if ((ID != 0) && (StaticVar.PProject.currPage.ID == 0))
							{
								ECFunction label = new ECFunction();
				                label.Clone(StaticVar.PProject.currPage, tempControl);
								label.bSelected = true;
								label.pControl.BringToFront();
								StaticVar.PProject.SelectList.Add(label);
							}
							break;
						}
					case 206:
						{
							if ((ID != 0) && (StaticVar.PProject.currPage.ID == 0))
							{
								ECTask label = new ECTask();
				                label.Clone(StaticVar.PProject.currPage, tempControl);
								label.bSelected = true;
								label.pControl.BringToFront();
								StaticVar.PProject.SelectList.Add(label);
							}
							break;
						}
                    default:
                        break;
				}
				
				// A source that is still hidden and disabled was cut rather than copied. It is
				// removed and disposed only after its clone exists, because Clone reads from it.
				// Moving this block above the switch would clone a disposed widget. A cut source
				// that got no clone (no free ID, or the wrong page kind) stays cut; one that got a
				// clone is replaced by it in CopyList, so the next paste copies the clone.
				if ((tempControl.pControl.Visible == false) && (tempControl.pControl.Enabled == false) && (StaticVar.PProject.SelectList.Count > pasted))
				{
					// The newest clone takes the source's slot in CopyList, found by IndexOf
					// before the source is disposed.
					StaticVar.PProject.CopyList[StaticVar.PProject.CopyList.IndexOf(tempControl)] = StaticVar.PProject.SelectList[StaticVar.PProject.SelectList.Count - 1];
					StaticVar.PProject.currPage.ControlList.Remove(tempControl);
					// The widget is taken off the panel of the source's OwverPage before disposal.
					tempControl.OwverPage.OperArea.OperPanel.Controls.Remove(tempControl.pControl);
					tempControl.pControl.Dispose();
					tempControl.Dispose();
				}
			}
		}

		/// <summary>
		/// Removes each selected control from the page list and from its owning page's panel, then
		/// disposes it. CopyList is emptied first, so nothing is left to paste after a delete, and
		/// the grid shows this page component.
		/// </summary>
		private void DeleteItems_Click(object sender, EventArgs e)
		{
            StaticVar.PProject.pageOperate.UndoAdd();

			StaticVar.PProject.CopyList.Clear();
			foreach (ControlBase tempControl in StaticVar.PProject.SelectList)
			{
				StaticVar.PProject.currPage.ControlList.Remove(tempControl);
				tempControl.OwverPage.OperArea.OperPanel.Controls.Remove(tempControl.pControl);
				tempControl.pControl.Dispose();
				tempControl.Dispose();
			}
			
			StaticVar.PProject.SelectList.Clear();
			StaticVar.propertyView.propertyGrid1.SelectedObject = this;			
			OperPanel.Refresh();
		}

		/// <summary>
		/// Selects every control of the current page and edits them all together in the grid.
		/// </summary>
		private void SelectAll_Click(object sender, EventArgs e)
		{
			StaticVar.PProject.SelectList.Clear();
			foreach (ControlBase tempControl in StaticVar.PProject.currPage.ControlList)
			{
				tempControl.bSelected = true;
				StaticVar.PProject.SelectList.Add(tempControl);
			}
			StaticVar.propertyView.propertyGrid1.SelectedObjects = StaticVar.PProject.SelectList.ToArray();	
            OperPanel.Refresh();
		}

		/// <summary>
		/// For each selected control, raises its widget to the top and rebuilds ControlList with
		/// that control moved to the end, keeping the list order in step with the z-order. With
		/// several selected they end the list in selection order, the last one topmost.
		/// </summary>
		private void BringFront_Click(object sender, EventArgs e)
		{
            StaticVar.PProject.pageOperate.UndoAdd();

			foreach (ControlBase item in StaticVar.PProject.SelectList)
			{
				item.pControl.BringToFront();
				List<ControlBase> tem = new List<ControlBase>();
				foreach (ControlBase control in StaticVar.PProject.currPage.ControlList)
				{
					if (control != item)
					{
						tem.Add(control);
					}
				}
                tem.Add(item);
                StaticVar.PProject.currPage.ControlList.Clear();
                foreach (ControlBase control in tem)
                {
                    StaticVar.PProject.currPage.ControlList.Add(control);
                }
			}
		}

		/// <summary>
		/// Mirror of BringFront: each widget goes to the bottom and its control to the start of
		/// ControlList, so with several selected the last one processed ends both lowest and first.
		/// </summary>
		private void SendBack_Click(object sender, EventArgs e)
		{
            StaticVar.PProject.pageOperate.UndoAdd();

			foreach (ControlBase item in StaticVar.PProject.SelectList)
			{
				item.pControl.SendToBack();
                List<ControlBase> tem = new List<ControlBase>();
                tem.Add(item);
				foreach (ControlBase control in StaticVar.PProject.currPage.ControlList)
				{
					if (control != item)
					{
						tem.Add(control);
					}
				}
                StaticVar.PProject.currPage.ControlList.Clear();
                foreach (ControlBase control in tem)
                {
                    StaticVar.PProject.currPage.ControlList.Add(control);
                }
			}
		}

		/// <summary>
		/// Toggles each control separately, so a mixed selection swaps states: locked ones unlock
		/// and unlocked ones lock.
		/// </summary>
		private void LockItems_Click(object sender, EventArgs e)
		{
			foreach (ControlBase item in StaticVar.PProject.SelectList)
			{
				item.bLocked = !item.bLocked;
			}
			OperPanel.Refresh();
		}

		/// <summary>
		/// Same per-control toggle, applied to bShowID, followed by a repaint.
		/// </summary>
		private void ShowID_Click(object sender, EventArgs e)
		{
			foreach (ControlBase item in StaticVar.PProject.SelectList)
			{
				item.bShowID = !item.bShowID;
			}
			OperPanel.Refresh();
		}

		/// <summary>
		/// Same per-control toggle, applied to bShowValue.
		/// </summary>
		private void ShowValue_Click(object sender, EventArgs e)
		{
			foreach (ControlBase item in StaticVar.PProject.SelectList)
			{
				item.bShowValue = !item.bShowValue;
			}
		}

		/// <summary>
		/// Moves every selected control to the smallest Left among them; lefts 30, 12 and 45 all
		/// become 12. 65536 only serves as the starting minimum.
		/// </summary>
		private void LeftSame_Click(object sender, EventArgs e)
		{
			int left = 65536;
			StaticVar.PProject.pageOperate.UndoAdd();
			
			foreach (ControlBase item in StaticVar.PProject.SelectList)
			{
				if (left > item.pControl.Left)
				{
					left = item.pControl.Left;
				}
			}
			foreach (ControlBase item in StaticVar.PProject.SelectList)
			{
				item.pControl.Left = left;
			}
			
			OperPanel.Refresh();
		}

		/// <summary>
		/// Aligns right edges (Left + Width) to the largest one: a control at 10 with width 50 ends
		/// at 60 and one at 40 with width 30 ends at 70, so the first moves to Left 20 and the
		/// second stays.
		/// </summary>
		private void RightSame_Click(object sender, EventArgs e)
		{
			int right = -65536;
			StaticVar.PProject.pageOperate.UndoAdd();
			
			foreach (ControlBase item in StaticVar.PProject.SelectList)
			{
				if (right < item.pControl.Left + item.pControl.Width)
				{
					right = item.pControl.Left + item.pControl.Width;
				}
			}
			foreach (ControlBase item in StaticVar.PProject.SelectList)
			{
				item.pControl.Left = right - item.pControl.Width;
			}
			
			OperPanel.Refresh();
		}

		/// <summary>
		/// Same scheme as LeftSame applied to Top: every selected control takes the smallest Top.
		/// </summary>
		private void TopSame_Click(object sender, EventArgs e)
		{
			int top = 65536;
			StaticVar.PProject.pageOperate.UndoAdd();
			
			foreach (ControlBase item in StaticVar.PProject.SelectList)
			{
				if (top > item.pControl.Top)
				{
					top = item.pControl.Top;
				}
			}
			foreach (ControlBase item in StaticVar.PProject.SelectList)
			{
				item.pControl.Top = top;
			}
			
			OperPanel.Refresh();
		}

		/// <summary>
		/// Aligns bottom edges (Top + Height) to the lowest: tops 5 and 30 with heights 40 and 20
		/// give bottoms 45 and 50, so the first moves to Top 10.
		/// </summary>
		private void BottomSame_Click(object sender, EventArgs e)
		{
			int bottom = -65536;
			StaticVar.PProject.pageOperate.UndoAdd();
			
			foreach (ControlBase item in StaticVar.PProject.SelectList)
			{
				if (bottom < item.pControl.Top + item.pControl.Height)
				{
					bottom = item.pControl.Top + item.pControl.Height;
				}
			}
			foreach (ControlBase item in StaticVar.PProject.SelectList)
			{
				item.pControl.Top = bottom - item.pControl.Height;
			}
			
			OperPanel.Refresh();
		}

        /// <summary>
        /// Lays out every control of the current page on a grid with 60-pixel steps starting at
        /// (20,20). left wraps once it passes 750, so x positions 20, 80, …, 740 hold 13 controls
        /// per row and the 14th starts a new row at top 80. Sizes are ignored; only the top-left
        /// corners move.
        /// </summary>
        private void ReArrange_Click(object sender, EventArgs e)
        {
            int left = 20;
            int top = 20;
            foreach (ControlBase item in StaticVar.PProject.currPage.ControlList)
            {
                item.pControl.Left = left;
                item.pControl.Top = top;
                left += 60;
                if (left > 750)
                {
                    left = 20;
                    top += 60;
                }
            }
        }
        #endregion

        #region 组件代码
        /// <summary>
        /// With disposing true the components container is released first, and with it ppMenu,
        /// before the base Component cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) 
			{
				components.Dispose();
			}			
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Creates OperPanel (white, background stretched, 200×100 until InitPanel or SetPageAttr
		/// resizes it) and the context menu, and wires the mouse, click and menu handlers. The
		/// order passed to AddRange is the order the menu shows.
		/// </summary>
		private void InitializeComponent()
		{
		    this.components = new System.ComponentModel.Container();
		    this.OperPanel = new System.Windows.Forms.Panel();
		    this.ppMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
		    this.CopyItems = new System.Windows.Forms.ToolStripMenuItem();
		    this.CutItems = new System.Windows.Forms.ToolStripMenuItem();
		    this.PasteItems = new System.Windows.Forms.ToolStripMenuItem();
		    this.DeleteItems = new System.Windows.Forms.ToolStripMenuItem();
		    this.SelectAll = new System.Windows.Forms.ToolStripMenuItem();
		    this.BringFront = new System.Windows.Forms.ToolStripMenuItem();
		    this.SendBack = new System.Windows.Forms.ToolStripMenuItem();
		    this.LeftSame = new System.Windows.Forms.ToolStripMenuItem();
		    this.RightSame = new System.Windows.Forms.ToolStripMenuItem();
		    this.TopSame = new System.Windows.Forms.ToolStripMenuItem();
		    this.BottomSame = new System.Windows.Forms.ToolStripMenuItem();
		    this.LockItems = new System.Windows.Forms.ToolStripMenuItem();
		    this.ShowID = new System.Windows.Forms.ToolStripMenuItem();
		    this.ShowValue = new System.Windows.Forms.ToolStripMenuItem();
		    this.ReArrange = new System.Windows.Forms.ToolStripMenuItem();
		    this.ppMenu.SuspendLayout();
		    // 
		    // OperPanel
		    // 
		    this.OperPanel.BackColor = System.Drawing.Color.White;
		    this.OperPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
		    this.OperPanel.ContextMenuStrip = this.ppMenu;
		    this.OperPanel.Location = new System.Drawing.Point(0, 0);
		    this.OperPanel.Name = "OperPanel";
		    this.OperPanel.Size = new System.Drawing.Size(200, 100);
		    this.OperPanel.TabIndex = 0;
		    this.OperPanel.DoubleClick += new System.EventHandler(this.OperPanel_DoubleClick);
		    this.OperPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OperPanel_MouseMove);
		    this.OperPanel.Click += new System.EventHandler(this.OperPanel_Click);
		    this.OperPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OperPanel_MouseDown);
		    this.OperPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OperPanel_MouseUp);
			// 
			// ppMenu
			// 
			this.ppMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.CopyItems,
			this.CutItems,
			this.PasteItems,
			this.DeleteItems,
			this.SelectAll,
			this.BringFront,
			this.SendBack,
			this.LeftSame,
			this.RightSame,
			this.TopSame,
			this.BottomSame,
			this.LockItems,
			this.ShowID,
			this.ShowValue,
			this.ReArrange});
			this.ppMenu.Name = "ppMenu";
			this.ppMenu.Size = new System.Drawing.Size(151, 334);
			this.ppMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ppMenu_Opening);
			// 
			// CopyItems
			// 
			this.CopyItems.Name = "CopyItems";
			this.CopyItems.Size = new System.Drawing.Size(150, 22);
			this.CopyItems.Text = "复制";
			this.CopyItems.Click += new System.EventHandler(this.CopyItems_Click);
			// 
			// CutItems
			// 
			this.CutItems.Name = "CutItems";
			this.CutItems.Size = new System.Drawing.Size(150, 22);
			this.CutItems.Text = "剪切";
			this.CutItems.Click += new System.EventHandler(this.CutItems_Click);
			// 
			// PasteItems
			// 
			this.PasteItems.Name = "PasteItems";
			this.PasteItems.Size = new System.Drawing.Size(150, 22);
			this.PasteItems.Text = "粘贴";
			this.PasteItems.Click += new System.EventHandler(this.PasteItems_Click);
			// 
			// DeleteItems
			// 
			this.DeleteItems.Name = "DeleteItems";
			this.DeleteItems.Size = new System.Drawing.Size(150, 22);
			this.DeleteItems.Text = "删除";
			this.DeleteItems.Click += new System.EventHandler(this.DeleteItems_Click);
			// 
			// SelectAll
			// 
			this.SelectAll.Name = "SelectAll";
			this.SelectAll.Size = new System.Drawing.Size(150, 22);
			this.SelectAll.Text = "全选";
			this.SelectAll.Click += new System.EventHandler(this.SelectAll_Click);
			// 
			// BringFront
			// 
			this.BringFront.Name = "BringFront";
			this.BringFront.Size = new System.Drawing.Size(150, 22);
			this.BringFront.Text = "移到顶层";
			this.BringFront.Click += new System.EventHandler(this.BringFront_Click);
			// 
			// SendBack
			// 
			this.SendBack.Name = "SendBack";
			this.SendBack.Size = new System.Drawing.Size(150, 22);
			this.SendBack.Text = "移到底层";
			this.SendBack.Click += new System.EventHandler(this.SendBack_Click);
			// 
			// LeftSame
			// 
			this.LeftSame.Name = "LeftSame";
			this.LeftSame.Size = new System.Drawing.Size(150, 22);
			this.LeftSame.Text = "左对齐";
			this.LeftSame.Click += new System.EventHandler(this.LeftSame_Click);
			// 
			// RightSame
			// 
			this.RightSame.Name = "RightSame";
			this.RightSame.Size = new System.Drawing.Size(150, 22);
			this.RightSame.Text = "右对齐";
			this.RightSame.Click += new System.EventHandler(this.RightSame_Click);
			// 
			// TopSame
			// 
			this.TopSame.Name = "TopSame";
			this.TopSame.Size = new System.Drawing.Size(150, 22);
			this.TopSame.Text = "上对齐";
			this.TopSame.Click += new System.EventHandler(this.TopSame_Click);
			// 
			// BottomSame
			// 
			this.BottomSame.Name = "BottomSame";
			this.BottomSame.Size = new System.Drawing.Size(150, 22);
			this.BottomSame.Text = "下对齐";
			this.BottomSame.Click += new System.EventHandler(this.BottomSame_Click);
			// 
			// LockItems
			// 
			this.LockItems.Name = "LockItems";
			this.LockItems.Size = new System.Drawing.Size(150, 22);
			this.LockItems.Text = "锁定/开锁";
			this.LockItems.Click += new System.EventHandler(this.LockItems_Click);
			// 
			// ShowID
			// 
			this.ShowID.Name = "ShowID";
			this.ShowID.Size = new System.Drawing.Size(150, 22);
			this.ShowID.Text = "显示ID/隐藏ID";
			this.ShowID.Click += new System.EventHandler(this.ShowID_Click);
			// 
			// ShowValue
			// 
			this.ShowValue.Name = "ShowValue";
			this.ShowValue.Size = new System.Drawing.Size(150, 22);
			this.ShowValue.Text = "显示值/隐藏值";
			this.ShowValue.Click += new System.EventHandler(this.ShowValue_Click);
			// 
			// ReArrange
			// 
			this.ReArrange.Name = "ReArrange";
			this.ReArrange.Size = new System.Drawing.Size(150, 22);
			this.ReArrange.Text = "系统页整理";
			this.ReArrange.Click += new System.EventHandler(this.ReArrange_Click);
		    this.ppMenu.ResumeLayout(false);
		}
        #endregion
    }
}
