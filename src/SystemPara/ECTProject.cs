/*
 * Builds, loads, saves and closes an editor project whose state lives in one object: header
 * fields, a list of PageWindow pages, and each page's own list of controls. CreateNewProject lays
 * out the folder tree, fills a template project file and then calls SaveProject. OpenExistProject
 * reads that file, disposes the current pages and rebuilds each page through OpenOnePage.
 * OpenOnePage passes its ComponentList to XmlCreateControls, which picks one CreateEC builder per
 * 类别 code; each builder reads fixed attributes, then numbered PropertyList entries and ActionList
 * events, and parents the control onto the page panel. SaveProject reloads the file from disk,
 * rewrites its page list from memory and writes it back, so the file has to exist before any save.
 * Several values, such as the server and creator settings and the feedback list, travel through
 * StaticVar rather than through this instance.
 */
using System;
using ZenviTo.Controls;
namespace ZenviTo.SystemPara
{
    using System.Collections.Generic;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;
	using System.Xml;
	
    using ZenviTo;
    using ZenviTo.Controls.Taskjob;
    using ZenviTo.DockWindow;
	/// <summary>
	/// 编辑项目资料信息
	/// </summary>
	public class ECTProject
	{
		
		/// <summary>
		/// Starts as an empty string, while the other text fields stay null until InitProject or
		/// OpenExistProject sets them; CloseProject resets all of them to empty strings. Together
		/// with prjPosition it names the project folder, Path.Combine(prjPosition, prjName), under
		/// which every path in this class is built, including the Image folder that the builders
		/// read pictures from.
		/// </summary>
		public string prjName = "";//项目名称
		/// <summary>
		/// Held in the project file's Device attribute: read by OpenExistProject and set in the
		/// template by CreateNewProject.
		/// </summary>
		public string prjClass;//芯片型号
		/// <summary>
		/// Parent folder of the project folder. It is never written to the project file, so
		/// OpenExistProject leaves it unchanged, and it is only reset by CloseProject.
		/// </summary>
		public string prjPosition;//项目位置
		/// <summary>
		/// Held in the Author attribute of the project root element.
		/// </summary>
		public string prjWriter;//项目编写者
		/// <summary>
		/// Held in the Version attribute of the project root element.
		/// </summary>
		public string prjVersion;//项目版本
		/// <summary>
		/// Defaults to 1. OpenExistProject reads the HomePage attribute into it with
		/// Convert.ToByte, so the stored text must be 0 to 255. SaveProject writes HomeID from
		/// StaticVar.PProject.HomePage rather than from this field.
		/// </summary>
		public int HomePage = 1;
		/// <summary>
		/// DevWidth and DevHeight map to the WidthPoints and HeightPoints attributes and are parsed
		/// with Convert.ToInt16, so each must fit -32768 to 32767. CloseProject sets both to 0.
		/// </summary>
		public short DevWidth;
		public short DevHeight;
        /// <summary>
        /// Set by CreateNewPage and used by DeleCurrPage; CloseProject sets it to null.
        /// OpenExistProject does not assign it, so after opening it keeps whatever it held before.
        /// </summary>
        public PageWindow currPage;
        /// <summary>
        /// Pages owned by the project. OpenExistProject and CloseProject dispose them.
        /// GetVaildPageID and CheckVaildPageID test IDs for uniqueness only against this list, and
        /// SaveProject writes pages back in this order.
        /// </summary>
        public List<PageWindow> pageList = new List<PageWindow>();
		/// <summary>
		/// Emptied when a project is opened or closed; nothing else in this class adds to it.
		/// </summary>
		public List<ControlBase> SelectList = new List<ControlBase>();
		/// <summary>
		/// When a project is opened, entries whose pControl is both hidden and disabled are
		/// disposed, and then the whole list is cleared.
		/// </summary>
		public List<ControlBase> CopyList = new List<ControlBase>();
		/// <summary>
		/// CloseProject calls reInit on it; nothing else here touches it.
		/// </summary>
		public PageOperate pageOperate = new PageOperate();

        /// <summary>
        /// 初始化项目工程文件
        /// </summary>
        /// <param name="pName">项目名称</param>
        /// <param name="pPosition">项目位置</param>
        /// <param name="pClass">芯片型号</param>
        /// <param name="pWriter">项目编写者</param>
        /// <param name="pVersion">项目版本</param>
        /// <param name="iWidth">屏幕显示宽度</param>
        /// <param name="iHeight">屏幕显示高度</param>
        public void InitProject(string pName, string pPosition, string pClass,
			string pWriter, string pVersion, short iWidth, short iHeight)
		{
			
			// Only stores the values and creates nothing on disk. It has to run before
			// CreateNewProject, because that method builds every path from prjPosition and prjName
			// and takes the size of the first page from DevWidth and DevHeight.
			this.prjClass = pClass;
			this.prjName = pName;
			this.prjWriter = pWriter;
			this.prjPosition = pPosition;
			this.prjVersion = pVersion;
			this.DevWidth = iWidth;
			this.DevHeight = iHeight;
		}

		/// <summary>
		/// 开始建立项目文件
		/// </summary>
		public void CreateNewProject()
		{
			// Every folder is created under prjPosition\prjName. Directory.CreateDirectory creates
			// any parent folders it needs and does nothing for folders that already exist, so
			// running this over an existing folder keeps its contents. The backslashes in the
			// subfolder names tie the layout to Windows path separators.
			string path = Path.Combine(this.prjPosition, this.prjName);
			Directory.CreateDirectory(path);
			Directory.CreateDirectory(path + "\\Image");
			Directory.CreateDirectory(path + "\\PrjXML");
			Directory.CreateDirectory(path + "\\Media");
			Directory.CreateDirectory(path + "\\Output");
			Directory.CreateDirectory(path + "\\PageImage");
			Directory.CreateDirectory(path + "\\tmp");
			Directory.CreateDirectory(path + "\\Web");
			Directory.CreateDirectory(path + "\\Web\\Images");
            path = Path.Combine(this.prjPosition, this.prjName);
            // StaticVar.XmlFolder is joined to the template name by plain string concatenation,
            // with no separator added, so it must end with a separator. Overwrite is true, so an
            // existing Web\func.js is replaced.
            path = Path.Combine(path, "Web\\func.js");
            System.IO.File.Copy(StaticVar.XmlFolder + "func.js", path, true);
			path = Path.Combine(this.prjPosition, this.prjName);
			// The project file is always named Prjoect.ECT, spelled exactly as OpenExistProject
			// and SaveProject expect it. It starts as a copy of PrjModle.xml, and overwrite true
			// replaces any project file already in the folder.
			path = Path.Combine(path, "Prjoect.ECT");
			System.IO.File.Copy(StaticVar.XmlFolder + "PrjModle.xml", path, true);
			// The template must have a root element named Project that carries Name, Device,
			// Author, Version, WidthPoints and HeightPoints. SelectSingleNode returns null for an
			// absent root and GetNamedItem returns null for an absent attribute, and either one
			// makes the next assignment throw NullReferenceException.
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.Load(path);
			XmlNode xmlNode = xmlDoc.SelectSingleNode("Project");
			
			// The header values come from StaticVar.PProject and not from this, so they match
			// InitProject's arguments only when that static reference points at this instance.
			xmlNode.Attributes.GetNamedItem("Name").InnerText = StaticVar.PProject.prjName;
			xmlNode.Attributes.GetNamedItem("Device").InnerText = StaticVar.PProject.prjClass;
			xmlNode.Attributes.GetNamedItem("Author").InnerText = StaticVar.PProject.prjWriter;
			xmlNode.Attributes.GetNamedItem("Version").InnerText = StaticVar.PProject.prjVersion;
			// The size in the file and the system page below are the device's, set by InitProject.
			xmlNode.Attributes.GetNamedItem("WidthPoints").InnerText = StaticVar.PProject.DevWidth.ToString();
			xmlNode.Attributes.GetNamedItem("HeightPoints").InnerText = StaticVar.PProject.DevHeight.ToString();
			// The filled template is saved before CreateNewPage and SaveProject because
			// SaveProject reloads Prjoect.ECT from disk and edits that copy. Without this save the
			// header attributes set above would never reach the file.
			xmlDoc.Save(path);
			// Page 0 named 系统页 is added, and saved at once so that the file holds it from the start.
			this.CreateNewPage(0, "系统页", 0, this.DevWidth, this.DevHeight);
			// SaveProject adds the page element for page 0, plus the HomeID, serverIP and creator
			// attributes taken from StaticVar, to the file saved just above.
			this.SaveProject();
			
		}

		/// <summary>
		/// 打开一个工程文件
		/// </summary>
		public void OpenExistProject(string path)
		{
			// XmlResolver is set to null so that loading does not resolve external DTDs or
			// entities the document refers to. The path argument is the project folder and not the
			// file; Prjoect.ECT is appended here, and the same folder string is what goes into the
			// recent-project list further down.
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;
			xmlDoc.Load(Path.Combine(path, "Prjoect.ECT"));
			XmlNode ProjectNode = xmlDoc.SelectSingleNode("Project");
			// These attributes are required. GetNamedItem returns null for an absent one and the
			// InnerText access throws. Because pages are only disposed further down, a failure
			// here leaves the previous project's pages and lists in place, although any header
			// fields read before the failure are already overwritten.
			this.prjName = ProjectNode.Attributes.GetNamedItem("Name").InnerText;
			this.prjWriter = ProjectNode.Attributes.GetNamedItem("Author").InnerText;
			this.prjClass = ProjectNode.Attributes.GetNamedItem("Device").InnerText;
			this.prjWriter = ProjectNode.Attributes.GetNamedItem("Author").InnerText;
			this.prjVersion = ProjectNode.Attributes.GetNamedItem("Version").InnerText;
			// Width and height must fit a short, -32768 to 32767, and HomePage must fit a byte, 0
			// to 255. Convert throws OverflowException for values out of range and FormatException
			// for non-numeric text.
			this.DevWidth = Convert.ToInt16(ProjectNode.Attributes.GetNamedItem("WidthPoints").InnerText);
			this.DevHeight = Convert.ToInt16(ProjectNode.Attributes.GetNamedItem("HeightPoints").InnerText);
			this.HomePage = Convert.ToByte(ProjectNode.Attributes.GetNamedItem("HomePage").InnerText);
			
            // When HomeID is present its value goes into StaticVar.PProject.HomePage, after
            // HomePage has already been read into this.HomePage. SaveProject writes HomeID back
            // from StaticVar.PProject.HomePage, so that value is the one that survives a save.
            if (ProjectNode.Attributes.GetNamedItem("HomeID") != null)
            {
                StaticVar.PProject.HomePage = Convert.ToInt32(ProjectNode.Attributes.GetNamedItem("HomeID").InnerText);
            }

            // serverIP is optional. When it is absent, StaticVar.serverIP keeps whatever it held
            // before, which may be the value of a project opened earlier.
            if (ProjectNode.Attributes.GetNamedItem("serverIP") != null)
            {
                StaticVar.serverIP = ProjectNode.Attributes.GetNamedItem("serverIP").InnerText;
            }

            // Only Creator is tested for presence. Once it exists, CreatorIP and CreatorPort must
            // exist too, or the read throws. Convert.ToBoolean accepts True or False in any letter
            // case and throws for other text. SaveProject always writes all three attributes, so
            // files it produced meet this rule.
            if (ProjectNode.Attributes.GetNamedItem("Creator") != null)
            {
                StaticVar.creatorValue = Convert.ToBoolean(ProjectNode.Attributes.GetNamedItem("Creator").InnerText);
                StaticVar.creatorIP = ProjectNode.Attributes.GetNamedItem("CreatorIP").InnerText;
                StaticVar.creatorPort = ProjectNode.Attributes.GetNamedItem("CreatorPort").InnerText;
            }

			// The feedback list is rebuilt from the same document before the pages are loaded.
			// SaveProject later clears the feedback entries in the file and writes them again from
			// StaticVar.datList.
			this.SelectList.Clear();
			StaticVar.datList = XmlOperate.getFeedBackFunct(xmlDoc);

			#region --// 清空控件，并更新列表

			// Only copies whose pControl is both hidden and disabled are disposed. Every other
			// entry is dropped from the list by the Clear below without being disposed.
			foreach (ControlBase c in this.CopyList)
			{
				if (!(c.pControl.Visible) && !(c.pControl.Enabled))
				{
					c.pControl.Dispose();
					c.Dispose();
				}
			}
			this.CopyList.Clear();

			// Each existing page is closed and disposed before the list is cleared. Any reference
			// to an old page still held elsewhere, currPage included, then points at a disposed
			// window.
			foreach (PageWindow pw in this.pageList)
			{
				pw.Close();
				pw.Dispose();
			}
			this.pageList.Clear();
			#endregion

			#region 打开页面

			//最新打开的工程
			XmlNodeList nodelist = xmlDoc.SelectNodes("Project/PageList/*");
			// Pages are rebuilt in document order from every child element of Project/PageList,
			// whatever the element's name. An empty PageList leaves pageList empty, and a throw
			// while reading one page stops the loading of the pages after it.
			foreach (XmlElement nd in nodelist)
			{
				this.OpenOnePage(nd);
			}

			// Reusing xmlDoc discards the project document, so everything that reads the project
			// file has to run before this load. The number of LastestPrj children is fixed by
			// SysPara.xml and never changes here.
			xmlDoc.Load(StaticVar.XmlFolder + "SysPara.xml");
			// Each child of SystemPara/LastestPrj holds one folder path. The loop below moves path
			// to the first slot and shifts the entries that stood above its old place down by one,
			// so the list keeps its length. With path P: [A, B, P, C] becomes [P, A, B, C]; [A, B,
			// C], which lacks P, becomes [P, A, B] and C falls off; [P, A, B] stays as it is.
			XmlNodeList nodelist1 = xmlDoc.SelectNodes("SystemPara/LastestPrj/*");
			// old carries the value pushed out of the previous slot, and an empty old means
			// nothing is being shifted. bAdd becomes true as soon as path is placed or found,
			// whichever comes first.
			String old = "", tmp;
			bool bAdd = false;
			foreach (XmlNode nd in nodelist1)
			{
				// The first slot that differs from path takes path, and that slot's previous value
				// starts moving down. Each later differing slot swaps with old while old is not
				// empty, pushing the chain one step further. With new path P and [A, "", B], slot
				// 1 takes A and old becomes empty, so B stays and the result is [P, A, B].
				if (nd.InnerText != path)
				{
					if (!bAdd)
					{
						old = nd.InnerText;
						nd.InnerText = path;
						bAdd = true;
					}
					else
					{
						if (old != "")
						{
							tmp = nd.InnerText;
							nd.InnerText = old;
							old = tmp;
						}
					}
				}
				else
				{
					// This slot already holds path. If no earlier slot took path, nothing was
					// displaced and the list stays unchanged. Otherwise the slot takes the shifted
					// value; tmp here always equals path, so old becomes empty and the shifting
					// stops, leaving the later slots as they were.
					if (!bAdd)
					{
						bAdd = true;
					}
					if(old != "")
					{
						tmp = nd.InnerText;
						nd.InnerText = old;
						if (tmp != path)
						{
							old = tmp;
						}
						else
						{
							old = "";
						}
					}
				}

			}
			// The reordered list is written back to SysPara.xml in the template folder, the same
			// file loaded above.
			xmlDoc.Save(StaticVar.XmlFolder + "SysPara.xml");

            #endregion
		}

		/// <summary>
		/// 获取一个可用页面ID,如果没有找到合适的ID，则返回-1
		/// </summary>
		public short GetVaildPageID()
		{
            // Returns the lowest ID from 1 to 200 that no page in pageList uses, so 0 is never
            // returned. For each candidate the inner loop scans every page, so the work grows with
            // IDs times pages. Pages with IDs 0, 1, 2 and 4 give 3, and an empty pageList gives 1.
            // If 1 to 200 are all taken, i ends at 201 with bHave true and the method returns -1.
            bool bHave = false;
            // i is a byte. Because IDMax is 200, the last increment reaches 201 and the loop ends.
            // With IDMax at 255, i <= IDMax would always be true, since a byte wraps from 255 to
            // 0.
            byte IDMax = 200;
            byte i = 1;
            for (; i <= IDMax; i++)
            {
                bHave = false;
                foreach (PageWindow page in this.pageList)
                {
                    if (page.ID == i)
                    {
                        bHave = true;
                        break;
                    }
                }
                if (!bHave)
                {
                    break;
                }
            }
            // The i <= IDMax test tells a free ID found by the break apart from the loop running
            // out. The short return type leaves room for -1 as the failure value.
            if ((!bHave) && (i <= IDMax))
            {
                return i;
            }
		    return -1;
		}

        /// <summary>
        /// 检查页面ID是否在可用范围之内
        /// </summary>
        /// <param name="ID">页面索引ID</param>
        /// <returns>返回页面索引ID是否可用</returns>
        public bool CheckVaildPageID(short ID)
		{
            // Returns true when no page in pageList has this ID, including when the list is empty.
            // It only tests for duplicates and not for a range, so 0, 255 or a negative number
            // pass when unused.
            foreach (PageWindow page in pageList)
            {
                if (page.ID == ID)
                {
                    return false;
                }
            }

            return true;
		}

        /// <summary>
        /// 创建一个新页面
        /// </summary>
        /// <param name="iID">页面编号</param>
		public void CreateNewPage(byte iID, string sName, byte byClass, Int16 pWidth, Int16 pHeight)
		{
			// The ID is not checked against pageList here; callers pick it through GetVaildPageID
			// or CheckVaildPageID. The new page becomes currPage and also gets an entry in
			// StaticVar.solutionView, with byClass and sName passed to both the page and the tree.
			PageWindow NewPage = new PageWindow();
			NewPage.InitNewPage(iID, sName, byClass, 0, pWidth, pHeight);
			this.pageList.Add(NewPage);
			
			this.currPage = NewPage;
			StaticVar.solutionView.AddOnePage(iID, byClass, sName);
		}

        /// <summary>
        /// 从XML打开已建页面
        /// </summary>
        public void OpenOnePage(XmlNode XRoot)
        {
            // Builds one PageWindow from a page element. ID, 类别 and 值 are required attributes
            // parsed with Convert.ToByte, so each must be 0 to 255, and 名称 is stored before
            // InitPageAttr receives the three numbers. Unlike CreateNewPage, this method neither
            // makes the page currPage nor adds it to StaticVar.solutionView. The page joins
            // pageList only after all its children are read, so a throw part way through leaves it
            // out.
            PageWindow newPage = new PageWindow();

            newPage.ID = Convert.ToByte(XRoot.Attributes.GetNamedItem("ID").InnerText);
            byte _Class = Convert.ToByte(XRoot.Attributes.GetNamedItem("类别").InnerText);
            byte _Value = Convert.ToByte(XRoot.Attributes.GetNamedItem("值").InnerText);

            newPage.OperArea.名称 = XRoot.Attributes.GetNamedItem("名称").InnerText;
            newPage.OperArea.InitPageAttr(newPage.ID, _Class, _Value);

            // Child elements are chosen by name. Any other name, and any property code not listed
            // below, is skipped. Every child has to be an element, because foreach casts each node
            // to XmlElement.
            foreach (XmlElement nodes in XRoot.ChildNodes)
            {
                switch (nodes.Name)
                {
                    case "PropertyList":
                        foreach (XmlElement item in nodes)
                        {
                            // PropertyID tells which page setting the element text holds. Codes 3
                            // and 4 go straight to the OperPanel size as shorts, and code 5 goes
                            // through SetFontFromString. Codes 6 and 7 are packed ARGB integers:
                            // -16777216 is 0xFF000000, opaque black, and -1 is opaque white.
                            switch (Convert.ToByte(item.Attributes.GetNamedItem("PropertyID").InnerText))
                            {
                                case 3:
                                    newPage.OperArea.OperPanel.Width = Convert.ToInt16(item.InnerText);
                                    break;
                                case 4:
                                    newPage.OperArea.OperPanel.Height = Convert.ToInt16(item.InnerText);
                                    break;
                                case 5:
                                    newPage.OperArea.字体 = SetFontFromString(item.InnerText);
                                    break;
                                case 6:
                                    newPage.OperArea.前景色 = Color.FromArgb(Convert.ToInt32(item.InnerText));
                                    break;
                                case 7:
                                    newPage.OperArea.背景色 = Color.FromArgb(Convert.ToInt32(item.InnerText));
                                    break;
                                // Pictures are looked up by their stored name under the project's
                                // Image folder. If no file exists at that path, the property keeps
                                // its value. An empty name combines to the Image folder itself,
                                // for which File.Exists is false. Image.FromFile keeps its file
                                // locked while the image lives, so the pixels are copied into a
                                // new Bitmap and the original is disposed, which frees the file.
                                case 8:
                                    {
                                        string stringPicture = Path.Combine(this.prjPosition, prjName);
                                        stringPicture = Path.Combine(stringPicture, "Image");
                                        stringPicture = Path.Combine(stringPicture, item.InnerText);
                                        if (File.Exists(stringPicture))
                                        {
                                            Image imageNew = Image.FromFile(stringPicture);
                                            Bitmap bm = new Bitmap(imageNew);
                                            newPage.OperArea.背景图 = bm;
                                            imageNew.Dispose();
                                        }
                                    }
                                    break;
                                // Uses the same Image-folder lookup and copy as code 8, but the
                                // result goes to 图标; each of the two pictures loads independently.
                                case 9:
                                    {
                                        string stringPicture = Path.Combine(this.prjPosition, prjName);
                                        stringPicture = Path.Combine(stringPicture, "Image");
                                        stringPicture = Path.Combine(stringPicture, item.InnerText);
                                        if (File.Exists(stringPicture))
                                        {
                                            Image imageNew = Image.FromFile(stringPicture);
                                            Bitmap bm = new Bitmap(imageNew);
                                            newPage.OperArea.图标 = bm;
                                            imageNew.Dispose();
                                        }
                                    }
                                    break;
                                case 10:
                                    // The text is stored as it stands, with no parsing or check.
                                    newPage.OperArea.特效方向 = item.InnerText;
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    case "ActionList":
                        // Each action element becomes one EventBase. ActionID must fit a byte,
                        // Name is required, and the element's whole inner text is kept as
                        // eventData. Events are appended in document order.
                        foreach (XmlElement item in nodes)
                        {
                            EventBase newEvent = new EventBase();
                            newEvent.ID = Convert.ToByte(item.Attributes.GetNamedItem("ActionID").InnerText);
                            newEvent.eventName = item.Attributes.GetNamedItem("Name").InnerText;
                            newEvent.eventData = item.InnerText;

                            newPage.OperArea.eventList.Add(newEvent);
                        }
                        break;
                    case "ComponentList":
                        // Controls are built while the page is still outside pageList, so they
                        // already belong to the page when it joins the list.
                        XmlCreateControls(newPage, nodes);
                        break;
                    default:
                        break;
                }
            }
            this.pageList.Add(newPage);
        }

        /// <summary>
        /// 从XML中载入控件
        /// </summary>
        public void XmlCreateControls(PageWindow page, XmlElement XRoot)
        {
            // Passes each child of ComponentList to a builder chosen by its 类别 code, read with
            // Convert.ToByte. Codes 4, 10 to 21, 31, 32 and 201 to 206 each select one builder.
            // Any other code is skipped without error; such a component is not in
            // page.ControlList, so the next SaveProject, which rebuilds ComponentList from that
            // list, does not write it.
            foreach (XmlElement nodes in XRoot.ChildNodes)
            {
                byte _class = Convert.ToByte(nodes.Attributes.GetNamedItem("类别").InnerText);
                switch (_class)
                {
                    case 4:
                        CreateECPanel(_class, page, nodes);
                        break;
                    case 10:
                        CreateECImageBtn(_class, page, nodes);
                        break;
                    case 11:
                        CreateECSwitch(_class, page, nodes);
                        break;
                    case 12:
                        CreateECImage(_class, page, nodes);
                        break;
                    case 13:
                        CreateECLabel(_class, page, nodes);
                        break;
                    case 14:
                        CreateECText(_class, page, nodes);
                        break;
                    case 15:
                        CreateECTrack(_class, page, nodes);
                        break;
                    case 16:
                        CreateECButton(_class, page, nodes);
                        break;
                    case 17:
                        CreateECCheckBox(_class, page, nodes);
                        break;
                    case 18:
                        CreateECListBox(_class, page, nodes);
                        break;
                    case 19:
                        CreateECComboBox(_class, page, nodes);
                        break;
                    case 20:
                        CreateECRadio(_class, page, nodes);
                        break;
                    case 21:
                        CreateECNText(_class, page, nodes);
                        break;
                    case 31:
                        CreateECMedia(_class, page, nodes);
                        break;
                    case 32:
                        CreateECBrowser(_class, page, nodes);
                        break;
                    case 201:
                        CreateECTimer(_class, page, nodes);
                        break;
                    case 202:
                        CreateECImageList(_class, page, nodes);
                        break;
                    case 203:
                        CreateECNumber(_class, page, nodes);
                        break;
                    case 204:
                        CreateECString(_class, page, nodes);
                        break;
                    case 205:
                        CreateECFunction(_class, page, nodes);
						break;
					case 206:
                        CreateECTask(_class, page, nodes);
						break;
					default:
						break;
				}
			}
            
		}
        /// <summary>
        /// 动态文本
        /// </summary>
        private void CreateECNText(byte byClass, PageWindow page, System.Xml.XmlElement XRoot)
        {
            // Builds an ECNText. Like every builder below, it first sets the owning page and class
            // code, reads the 名称, ID and 值 attributes, and parents pControl to the page's
            // OperPanel with the page's context menu. Only then does it apply the numbered
            // properties and events.
            ECNText newCtrl = new ECNText();
            newCtrl.OwverPage = page;
            newCtrl._Class = byClass;
            newCtrl._Name = XRoot.Attributes.GetNamedItem("名称").InnerText;
            newCtrl._ID = Convert.ToByte(XRoot.Attributes.GetNamedItem("ID").InnerText);
            // ID and 值 go through Convert.ToByte, so values outside 0 to 255 throw
            // OverflowException, and that aborts the whole project open.
            newCtrl._Value = Convert.ToByte(XRoot.Attributes.GetNamedItem("值").InnerText);
            newCtrl.pControl.Parent = page.OperArea.OperPanel;
            newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;
            foreach (XmlElement nodes in XRoot.ChildNodes)
            {
                switch (nodes.Name)
                {
                    case "PropertyList":
                        foreach (XmlElement item in nodes)
                        {
                            switch (Convert.ToByte(item.Attributes.GetNamedItem("PropertyID").InnerText))
                            {
                                case 3:
                                    newCtrl.宽度 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 4:
                                    newCtrl.高度 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 5:
                                    newCtrl.横坐标 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 6:
                                    newCtrl.纵坐标 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 7:
                                    // Boolean properties accept only True or False, in any letter
                                    // case; other text throws FormatException.
                                    newCtrl.使能 = Convert.ToBoolean(item.InnerText);
                                    break;
                                case 8:
                                    newCtrl.可视 = Convert.ToBoolean(item.InnerText);
                                    break;
                                case 9:
                                    newCtrl.背景色 = Color.FromArgb(Convert.ToInt32(item.InnerText));
                                    break;
                                case 10:
                                    // 最小值 and 最大值 are parsed with decimal.Parse in the current
                                    // culture, so whether text such as 1.5 reads as intended
                                    // depends on the machine's decimal separator.
                                    newCtrl.最小值 = decimal.Parse(item.InnerText);
                                    break;
                                case 11:
                                    newCtrl.最大值 = decimal.Parse(item.InnerText);
                                    break;
                                case 12:
                                    newCtrl.字体 = SetFontFromString(item.InnerText);
                                    break;
                                case 13:
                                    newCtrl.状态 = Convert.ToInt32(item.InnerText);
                                    break;
                                case 14:
                                    newCtrl.前景色 = Color.FromArgb(Convert.ToInt32(item.InnerText));
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    case "ActionList":
                        // Events come from nodes.ChildNodes. For element-only children this gives
                        // the same sequence as iterating nodes directly, which is how the
                        // PropertyList loop reads.
                        foreach (XmlElement item in nodes.ChildNodes)
                        {
                            EventBase newEvent = new EventBase();
                            newEvent.ID = Convert.ToByte(item.Attributes.GetNamedItem("ActionID").InnerText);
                            newEvent.eventName = item.Attributes.GetNamedItem("Name").InnerText;
                            newEvent.eventData = item.InnerText;
                            newCtrl.eventList.Add(newEvent);
                        }
                        break;
                    default:
                        break;
                }
            }
            // Adding the control to ControlList is what makes SaveProject write it back.
            // BringToFront then moves pControl to the top of the panel's z-order; since every
            // builder does this, a component later in ComponentList is drawn over earlier ones.
            page.ControlList.Add(newCtrl);
            newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;
            newCtrl.pControl.BringToFront();
        }
        /// <summary>
        /// 视频
        /// </summary>
        private void CreateECMedia(byte byClass, PageWindow page, System.Xml.XmlElement XRoot)
        {
            // Builds an ECMedia. Its property codes stop at 9, and it has no 使能 entry.
            ECMedia newCtrl = new ECMedia();
            newCtrl.OwverPage = page;
            newCtrl._Class = byClass;
            newCtrl._Name = XRoot.Attributes.GetNamedItem("名称").InnerText;
            newCtrl._ID = Convert.ToByte(XRoot.Attributes.GetNamedItem("ID").InnerText);
            newCtrl._Value = Convert.ToByte(XRoot.Attributes.GetNamedItem("值").InnerText);
            newCtrl.pControl.Parent = page.OperArea.OperPanel;
            newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;
            foreach (XmlElement nodes in XRoot.ChildNodes)
            {
                switch (nodes.Name)
                {
                    case "PropertyList":
                        foreach (XmlElement item in nodes)
                        {
                            switch (Convert.ToByte(item.Attributes.GetNamedItem("PropertyID").InnerText))
                            {
                                case 3:
                                    newCtrl.宽度 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 4:
                                    newCtrl.高度 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 5:
                                    newCtrl.横坐标 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 6:
                                    newCtrl.纵坐标 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 7:
                                    // 内容 keeps the raw text. Unlike the browser's address at code
                                    // 9 of CreateECBrowser, it is not turned into a Uri here.
                                    newCtrl.内容 = item.InnerText;
                                    break;
                                case 8:
                                    newCtrl.可视 = Convert.ToBoolean(item.InnerText);
                                    break;
                                case 9:
                                    // 循环 follows the same True or False rule as the other Boolean
                                    // properties.
                                    newCtrl.循环 = Convert.ToBoolean(item.InnerText);
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    case "ActionList":
                        foreach (XmlElement item in nodes.ChildNodes)
                        {
                            EventBase newEvent = new EventBase();
                            newEvent.ID = Convert.ToByte(item.Attributes.GetNamedItem("ActionID").InnerText);
                            newEvent.eventName = item.Attributes.GetNamedItem("Name").InnerText;
                            newEvent.eventData = item.InnerText;
                            newCtrl.eventList.Add(newEvent);
                        }
                        break;
                    default:
                        break;
                }
            }
            page.ControlList.Add(newCtrl);
            newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;
            newCtrl.pControl.BringToFront();
        }
        /// <summary>
        /// WEB浏览器
        /// </summary>
        private void CreateECBrowser(byte byClass, PageWindow page, System.Xml.XmlElement XRoot)
        {
            // Builds an ECBrowser. Codes 3 to 8 match those of the other visible controls, and
            // codes 9 to 11 carry the address and the two 验证 values.
            ECBrowser newCtrl = new ECBrowser();
            newCtrl.OwverPage = page;
            newCtrl._Class = byClass;
            newCtrl._Name = XRoot.Attributes.GetNamedItem("名称").InnerText;
            newCtrl._ID = Convert.ToByte(XRoot.Attributes.GetNamedItem("ID").InnerText);
            newCtrl._Value = Convert.ToByte(XRoot.Attributes.GetNamedItem("值").InnerText);
            newCtrl.pControl.Parent = page.OperArea.OperPanel;
            newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;
            foreach (XmlElement nodes in XRoot.ChildNodes)
            {
                switch (nodes.Name)
                {
                    case "PropertyList":
                        foreach (XmlElement item in nodes)
                        {
                            switch (Convert.ToByte(item.Attributes.GetNamedItem("PropertyID").InnerText))
                            {
                                case 3:
                                    newCtrl.宽度 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 4:
                                    newCtrl.高度 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 5:
                                    newCtrl.横坐标 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 6:
                                    newCtrl.纵坐标 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 7:
                                    newCtrl.使能 = Convert.ToBoolean(item.InnerText);
                                    break;
                                case 8:
                                    newCtrl.可视 = Convert.ToBoolean(item.InnerText);
                                    break;
                                case 9:
                                    // An element saved with no address (empty text) keeps none;
                                    // new Uri throws for an empty or relative string.
                                    if (item.InnerText != "")
                                        newCtrl.内容 = new Uri(item.InnerText);
                                    break;
                                case 10:
                                    // 验证帐号 and 验证密码 are copied as plain element text, with no
                                    // transformation.
                                    newCtrl.验证帐号 = item.InnerText;
                                    break;
                                case 11:
                                    newCtrl.验证密码 = item.InnerText;
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    case "ActionList":
                        foreach (XmlElement item in nodes.ChildNodes)
                        {
                            EventBase newEvent = new EventBase();
                            newEvent.ID = Convert.ToByte(item.Attributes.GetNamedItem("ActionID").InnerText);
                            newEvent.eventName = item.Attributes.GetNamedItem("Name").InnerText;
                            newEvent.eventData = item.InnerText;
                            newCtrl.eventList.Add(newEvent);
                        }
                        break;
                    default:
                        break;
                }
            }
            page.ControlList.Add(newCtrl);
            newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;
            newCtrl.pControl.BringToFront();
        }

        /// <summary>
        /// 增加图片控件
        /// </summary>
		private void CreateECImageBtn(byte byClass, PageWindow page, XmlElement XRoot)
		{
			// Builds an ECGButton. It carries two pictures, a caption with its own font, colour
			// and offsets, and a background colour at code 17.
			ECGButton newCtrl = new ECGButton();

			newCtrl.OwverPage = page;
			newCtrl._Class = byClass;
			newCtrl._Name = XRoot.Attributes.GetNamedItem("名称").InnerText;
			newCtrl._ID = Convert.ToByte(XRoot.Attributes.GetNamedItem("ID").InnerText);
			// 值 is read here with Convert.ToInt16, so this control accepts -32768 to 32767, while
			// the other builders limit 值 to a byte.
			newCtrl._Value = Convert.ToInt16(XRoot.Attributes.GetNamedItem("值").InnerText);
			newCtrl.pControl.Parent = page.OperArea.OperPanel;
			newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;

			foreach (XmlElement nodes in XRoot.ChildNodes)
			{
				switch (nodes.Name)
				{
					case "PropertyList":
						foreach (XmlElement item in nodes)
						{
							switch (Convert.ToByte(item.Attributes.GetNamedItem("PropertyID").InnerText))
							{
								case 3:
									newCtrl.宽度 = Convert.ToInt16(item.InnerText);
									break;
								case 4:
									newCtrl.高度 = Convert.ToInt16(item.InnerText);
									break;
                                case 5:
                                    newCtrl.横坐标 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 6:
                                    newCtrl.纵坐标 = Convert.ToInt16(item.InnerText);
                                    break;
								case 7:
									newCtrl.使能 = Convert.ToBoolean(item.InnerText);
									break;
								case 8:
									newCtrl.可视 = Convert.ToBoolean(item.InnerText);
									break;
								case 9:
									// 边框 matches the three BorderStyle names exactly, letter case
									// included. Any other text leaves the control's default
									// border.
									switch (item.InnerText)
									{
										case "None":
											newCtrl.边框 = BorderStyle.None;
											break;
										case "Fixed3D":
											newCtrl.边框 = BorderStyle.Fixed3D;
											break;
										case "FixedSingle":
											newCtrl.边框 = BorderStyle.FixedSingle;
											break;
										default:
											break;
									}
									break;
								case 10:
									{
										string stringPicture = Path.Combine(this.prjPosition, prjName);
										stringPicture = Path.Combine(stringPicture, "Image");
										stringPicture = Path.Combine(stringPicture, item.InnerText);
										if (File.Exists(stringPicture))
										{
											Image imageNew = Image.FromFile(stringPicture);
											Bitmap bm = new Bitmap(imageNew);
											newCtrl.图片 = bm;
											imageNew.Dispose();
										}
									}
									break;
								case 11:
									{
										string stringPicture = Path.Combine(this.prjPosition, prjName);
										stringPicture = Path.Combine(stringPicture, "Image");
										stringPicture = Path.Combine(stringPicture, item.InnerText);
										if (File.Exists(stringPicture))
										{
											Image imageNew = Image.FromFile(stringPicture);
											Bitmap bm = new Bitmap(imageNew);
											newCtrl.按下图片 = bm;
											imageNew.Dispose();
										}
									}
									break;
                                case 12:
                                    newCtrl.标题 = item.InnerText;
                                    break;
                                case 13:
                                    newCtrl.字体 = SetFontFromString(item.InnerText);
                                    break;
                                case 14:
                                    newCtrl.前景色 = Color.FromArgb(Convert.ToInt32(item.InnerText));
                                    break;
                                case 15:
                                    // 标题横坐标 and 标题纵坐标 are shorts kept apart from the control's own
                                    // 横坐标 and 纵坐标 at codes 5 and 6.
                                    newCtrl.标题横坐标 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 16:
                                    newCtrl.标题纵坐标 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 17:
                                    newCtrl.背景色 = Color.FromArgb(Convert.ToInt32(item.InnerText));
                                    break;
								default:
									break;
							}
						}
						break;
                    case "ActionList":
                        foreach (XmlElement item in nodes.ChildNodes)
                        {
                            EventBase newEvent = new EventBase();
                            newEvent.ID = Convert.ToByte(item.Attributes.GetNamedItem("ActionID").InnerText);
                            newEvent.eventName = item.Attributes.GetNamedItem("Name").InnerText;
                            newEvent.eventData = item.InnerText;

                            newCtrl.eventList.Add(newEvent);
                        }
                        break;
					default:
						break;
				}
			}
			page.ControlList.Add(newCtrl);
			newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;
			newCtrl.pControl.BringToFront();
		}
        /// <summary>
        /// 开关控件控件
        /// </summary>
		private void CreateECSwitch(byte byClass, PageWindow page, XmlElement XRoot)
		{
			// Builds an ECGSwitch. It follows the ECGButton codes up to 17 and adds 状态 at 18 and
			// groupName at 19.
			ECGSwitch newCtrl = new ECGSwitch();

			newCtrl.OwverPage = page;
			newCtrl._Class = byClass;
			newCtrl._Name = XRoot.Attributes.GetNamedItem("名称").InnerText;
			newCtrl._ID = Convert.ToByte(XRoot.Attributes.GetNamedItem("ID").InnerText);
			newCtrl._Value = Convert.ToByte(XRoot.Attributes.GetNamedItem("值").InnerText);
			newCtrl.pControl.Parent = page.OperArea.OperPanel;
			newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;
			foreach (XmlElement nodes in XRoot.ChildNodes)
			{
				switch (nodes.Name)
				{
					case "PropertyList":
						foreach (XmlElement item in nodes)
						{
							switch (Convert.ToByte(item.Attributes.GetNamedItem("PropertyID").InnerText))
							{
								case 3:
									newCtrl.宽度 = Convert.ToInt16(item.InnerText);
									break;
								case 4:
									newCtrl.高度 = Convert.ToInt16(item.InnerText);
									break;
                                case 5:
                                    newCtrl.横坐标 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 6:
                                    newCtrl.纵坐标 = Convert.ToInt16(item.InnerText);
                                    break;
								case 7:
									newCtrl.使能 = Convert.ToBoolean(item.InnerText);
									break;
								case 8:
									newCtrl.可视 = Convert.ToBoolean(item.InnerText);
									break;
								case 9:
									switch (item.InnerText)
									{
										case "None":
											newCtrl.边框 = BorderStyle.None;
											break;
										case "Fixed3D":
											newCtrl.边框 = BorderStyle.Fixed3D;
											break;
										case "FixedSingle":
											newCtrl.边框 = BorderStyle.FixedSingle;
											break;
										default:
											break;
									}
									break;
								case 10:
									{
										string stringPicture = Path.Combine(this.prjPosition, prjName);
										stringPicture = Path.Combine(stringPicture, "Image");
										stringPicture = Path.Combine(stringPicture, item.InnerText);
										if (File.Exists(stringPicture))
										{
											Image imageNew = Image.FromFile(stringPicture);
											Bitmap bm = new Bitmap(imageNew);
											newCtrl.开的图片 = bm;
											imageNew.Dispose();
										}
									}
									break;
								case 11:
									{
										string stringPicture = Path.Combine(this.prjPosition, prjName);
										stringPicture = Path.Combine(stringPicture, "Image");
										stringPicture = Path.Combine(stringPicture, item.InnerText);
										if (File.Exists(stringPicture))
										{
											Image imageNew = Image.FromFile(stringPicture);
											Bitmap bm = new Bitmap(imageNew);
											newCtrl.关的图片 = bm;
											imageNew.Dispose();
										}
									}
									break;
                                case 12:
                                    newCtrl.标题 = item.InnerText;
                                    break;
                                case 13:
                                    newCtrl.字体 = SetFontFromString(item.InnerText);
                                    break;
                                case 14:
                                    newCtrl.前景色 = Color.FromArgb(Convert.ToInt32(item.InnerText));
                                    break;
                                case 15:
                                    newCtrl.标题横坐标 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 16:
                                    newCtrl.标题纵坐标 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 17:
                                    newCtrl.背景色 = Color.FromArgb(Convert.ToInt32(item.InnerText));
                                    break;
								case 18:
									// 状态 is a Boolean here, unlike the Int32 状态 of ECNText and
									// ECTrackbar.
									newCtrl.状态 = Convert.ToBoolean(item.InnerText);
									break;
								case 19:
									// groupName is copied as raw text, so empty text stores an
									// empty name.
									newCtrl.groupName = item.InnerText;
									break;
								default:
									break;
							}
						}
						break;
                    case "ActionList":
                        foreach (XmlElement item in nodes.ChildNodes)
                        {
                            EventBase newEvent = new EventBase();
                            newEvent.ID = Convert.ToByte(item.Attributes.GetNamedItem("ActionID").InnerText);
                            newEvent.eventName = item.Attributes.GetNamedItem("Name").InnerText;
                            newEvent.eventData = item.InnerText;

                            newCtrl.eventList.Add(newEvent);
                        }
                        break;
					default:
						break;
				}
			}
			page.ControlList.Add(newCtrl);
			newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;
			newCtrl.pControl.BringToFront();
		}
        /// <summary>
        /// 图片控件
        /// </summary>
		private void CreateECImage(byte byClass, PageWindow page, XmlElement XRoot)
		{
			// Builds an ECImage, which reads only codes 3 to 11 and ignores any higher ones.
			ECImage newCtrl = new ECImage();

			newCtrl.OwverPage = page;
			newCtrl._Class = byClass;
			newCtrl._Name = XRoot.Attributes.GetNamedItem("名称").InnerText;
			newCtrl._ID = Convert.ToByte(XRoot.Attributes.GetNamedItem("ID").InnerText);
			newCtrl._Value = Convert.ToByte(XRoot.Attributes.GetNamedItem("值").InnerText);
			newCtrl.pControl.Parent = page.OperArea.OperPanel;
			newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;

			foreach (XmlElement nodes in XRoot.ChildNodes)
			{
				switch (nodes.Name)
				{ 
					case "PropertyList":
						foreach (XmlElement item in nodes)
						{
							switch (Convert.ToByte(item.Attributes.GetNamedItem("PropertyID").InnerText))
							{
								case 3:
									newCtrl.宽度 = Convert.ToInt16(item.InnerText);
									break;
								case 4:
									newCtrl.高度 = Convert.ToInt16(item.InnerText);
									break;
                                case 5:
                                    newCtrl.横坐标 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 6:
                                    newCtrl.纵坐标 = Convert.ToInt16(item.InnerText);
                                    break;
								case 7:
									newCtrl.使能 = Convert.ToBoolean(item.InnerText);
									break;
								case 8:
									newCtrl.可视 = Convert.ToBoolean(item.InnerText);
									break;
								case 9:
									switch (item.InnerText)
									{
										case "None":
											newCtrl.边框 = BorderStyle.None;
											break;
										case "Fixed3D":
											newCtrl.边框 = BorderStyle.Fixed3D;
											break;
										case "FixedSingle":
											newCtrl.边框 = BorderStyle.FixedSingle;
											break;
										default:
											break;
									}
									break;
								case 10:
									{
										string stringPicture = Path.Combine(this.prjPosition, prjName);
										stringPicture = Path.Combine(stringPicture, "Image");
										stringPicture = Path.Combine(stringPicture, item.InnerText);
										if (File.Exists(stringPicture))
										{
											// The bitmap reads from a memory copy of the file that
											// lives as long as it does, and the file is not held open.
											Bitmap bm = new Bitmap(new MemoryStream(File.ReadAllBytes(stringPicture)));
											newCtrl.图片 = bm;
										}
										else
										{
											// When no file exists at the path, 图片 is set to null
											// here, while the other builders leave a picture
											// property untouched in that case.
											newCtrl.图片 = null;
										}
									}
									break;
                                case 11:
                                    // Code 11 means 背景色 for this control, while ECGButton keeps
                                    // that colour at 17. Codes belong to each control kind and are
                                    // not shared across kinds.
                                    newCtrl.背景色 = Color.FromArgb(Convert.ToInt32(item.InnerText));
                                    break;
									
								default:
									break;
							}
						}
						break;
                    case "ActionList":
                        foreach (XmlElement item in nodes.ChildNodes)
                        {
                            EventBase newEvent = new EventBase();
                            newEvent.ID = Convert.ToByte(item.Attributes.GetNamedItem("ActionID").InnerText);
                            newEvent.eventName = item.Attributes.GetNamedItem("Name").InnerText;
                            newEvent.eventData = item.InnerText;

                            newCtrl.eventList.Add(newEvent);
                        }
                        break;
					default:
						break;
				}
			}
			page.ControlList.Add(newCtrl);
			newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;
			newCtrl.pControl.BringToFront();
		}
        /// <summary>
        /// 容器控件
        /// </summary>
		private void CreateECPanel(byte byClass, PageWindow page, XmlElement XRoot)
		{
			// Builds an ECPanel, which has no 使能 property: code 7 holds 子页 instead.
			ECPanel newCtrl = new ECPanel();

			newCtrl.OwverPage = page;
			newCtrl._Class = byClass;
			newCtrl._Name = XRoot.Attributes.GetNamedItem("名称").InnerText;
			newCtrl._ID = Convert.ToByte(XRoot.Attributes.GetNamedItem("ID").InnerText);
			newCtrl._Value = Convert.ToByte(XRoot.Attributes.GetNamedItem("值").InnerText);
			newCtrl.pControl.Parent = page.OperArea.OperPanel;
			newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;
			foreach (XmlElement nodes in XRoot.ChildNodes)
			{ 
				switch (nodes.Name)
				{
					case "PropertyList":
						foreach (XmlElement item in nodes)
						{
							switch (Convert.ToByte(item.Attributes.GetNamedItem("PropertyID").InnerText))
							{
								case 3:
									newCtrl.宽度 = Convert.ToInt16(item.InnerText);
									break;
								case 4:
									newCtrl.高度 = Convert.ToInt16(item.InnerText);
									break;
                                case 5:
                                    newCtrl.横坐标 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 6:
                                    newCtrl.纵坐标 = Convert.ToInt16(item.InnerText);
                                    break;
								case 7:
									// 子页 is a byte read from the text, 0 to 255. No page with that
									// number is looked up here.
									newCtrl.子页 = Convert.ToByte(item.InnerText);
									break;
								case 8:
									newCtrl.可视 = Convert.ToBoolean(item.InnerText);
									break;
								case 9:
									switch (item.InnerText)
									{
										case "None":
											newCtrl.边框 = BorderStyle.None;
											break;
										case "Fixed3D":
											newCtrl.边框 = BorderStyle.Fixed3D;
											break;
										case "FixedSingle":
											newCtrl.边框 = BorderStyle.FixedSingle;
											break;
										default:
											break;
									}
									break;
                                case 10:
                                    // 子页集合 is kept as the raw string, with no splitting.
                                    newCtrl.子页集合 = item.InnerText;
                                    break;
								default:
									break;
							}
						}
						break;
                    case "ActionList":
                        foreach (XmlElement item in nodes.ChildNodes)
                        {
                            EventBase newEvent = new EventBase();
							newEvent.ID = Convert.ToByte(item.Attributes.GetNamedItem("ActionID").InnerText);
                            newEvent.eventName = item.Attributes.GetNamedItem("Name").InnerText;
                            newEvent.eventData = item.InnerText;

							newCtrl.eventList.Add(newEvent);
						}
						break;
					default:
						break;
				}
			}
			page.ControlList.Add(newCtrl);
			newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;
			newCtrl.pControl.BringToFront();
		}

        /// <summary>
        /// 标签控件
        /// </summary>
        private void CreateECLabel(byte byClass, PageWindow page, XmlElement XRoot)
        {
            // Builds an ECLabel. Its property codes stop at 12, so any element with a higher code
            // is ignored.
            ECLabel newCtrl = new ECLabel();

            newCtrl.OwverPage = page;
            newCtrl._Class = byClass;
            newCtrl._Name = XRoot.Attributes.GetNamedItem("名称").InnerText;
            newCtrl._ID = Convert.ToByte(XRoot.Attributes.GetNamedItem("ID").InnerText);
            newCtrl._Value = Convert.ToByte(XRoot.Attributes.GetNamedItem("值").InnerText);
            newCtrl.pControl.Parent = page.OperArea.OperPanel;
            newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;

            foreach (XmlElement nodes in XRoot.ChildNodes)
            {
                switch (nodes.Name)
                {
                    case "PropertyList":
                        foreach (XmlElement item in nodes)
                        {
                            switch (Convert.ToByte(item.Attributes.GetNamedItem("PropertyID").InnerText))
                            {
                                case 3:
                                    newCtrl.宽度 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 4:
                                    newCtrl.高度 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 5:
                                    newCtrl.横坐标 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 6:
                                    newCtrl.纵坐标 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 7:
                                    newCtrl.使能 = Convert.ToBoolean(item.InnerText);
                                    break;
                                case 8:
                                    newCtrl.可视 = Convert.ToBoolean(item.InnerText);
                                    break;
                                case 9:
                                    switch (item.InnerText)
                                    {
                                        case "None":
                                            newCtrl.边框 = BorderStyle.None;
                                            break;
                                        case "Fixed3D":
                                            newCtrl.边框 = BorderStyle.Fixed3D;
                                            break;
                                        case "FixedSingle":
                                            newCtrl.边框 = BorderStyle.FixedSingle;
                                            break;
                                        default:
                                            break;
                                    }
                                    break;
                                case 10:
                                    // 标题 takes the element text unchanged.
                                    newCtrl.标题 = item.InnerText;
                                    break;
                                case 11:
                                    newCtrl.字体 = SetFontFromString(item.InnerText);
                                    break;
                                case 12:
                                    newCtrl.前景色 = Color.FromArgb(Convert.ToInt32(item.InnerText));
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    case "ActionList":
                        foreach (XmlElement item in nodes.ChildNodes)
                        {
                            EventBase newEvent = new EventBase();
                            newEvent.ID = Convert.ToByte(item.Attributes.GetNamedItem("ActionID").InnerText);
                            newEvent.eventName = item.Attributes.GetNamedItem("Name").InnerText;
                            newEvent.eventData = item.InnerText;

                            newCtrl.eventList.Add(newEvent);
                        }
                        break;
                    default:
                        break;
                }
            }
            page.ControlList.Add(newCtrl);

            newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;
            newCtrl.pControl.BringToFront();

        }
        /// <summary>
        /// 文本框控件
        /// </summary>
        private void CreateECText(byte byClass, PageWindow page, XmlElement XRoot)
        {
            // Builds an ECText, whose code 10 bypasses the control's properties.
            ECText newCtrl = new ECText();

            newCtrl.OwverPage = page;
            newCtrl._Class = byClass;
            newCtrl._Name = XRoot.Attributes.GetNamedItem("名称").InnerText;
            newCtrl._ID = Convert.ToByte(XRoot.Attributes.GetNamedItem("ID").InnerText);
            newCtrl._Value = Convert.ToByte(XRoot.Attributes.GetNamedItem("值").InnerText);
            newCtrl.pControl.Parent = page.OperArea.OperPanel;
            newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;

            foreach (XmlElement nodes in XRoot.ChildNodes)
            {
                switch (nodes.Name)
                {
                    case "PropertyList":
                        foreach (XmlElement item in nodes)
                        {
                            switch (Convert.ToByte(item.Attributes.GetNamedItem("PropertyID").InnerText))
                            {
                                case 3:
                                    newCtrl.宽度 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 4:
                                    newCtrl.高度 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 5:
                                    newCtrl.横坐标 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 6:
                                    newCtrl.纵坐标 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 7:
                                    newCtrl.使能 = Convert.ToBoolean(item.InnerText);
                                    break;
                                case 8:
                                    newCtrl.可视 = Convert.ToBoolean(item.InnerText);
                                    break;
                                case 9:
                                    switch (item.InnerText)
                                    {
                                        case "None":
                                            newCtrl.边框 = BorderStyle.None;
                                            break;
                                        case "Fixed3D":
                                            newCtrl.边框 = BorderStyle.Fixed3D;
                                            break;
                                        case "FixedSingle":
                                            newCtrl.边框 = BorderStyle.FixedSingle;
                                            break;
                                        default:
                                            break;
                                    }
                                    break;
                                case 10:
                                    // Code 10 writes straight into textBox1 on ppControl instead
                                    // of going through a property of newCtrl.
                                    newCtrl.ppControl.textBox1.Text = item.InnerText;
                                    break;
                                case 11:
                                    newCtrl.字体 = SetFontFromString(item.InnerText);
                                    break;
                                case 12:
                                    newCtrl.前景色 = Color.FromArgb(Convert.ToInt32(item.InnerText));
                                    break;
                                case 13:
                                    newCtrl.背景色 = Color.FromArgb(Convert.ToInt32(item.InnerText));
                                    break;
                                case 14:
                                    // 密码显示 is a Boolean, following the usual True or False rule.
                                    newCtrl.密码显示 = Convert.ToBoolean(item.InnerText);
                                    break;
								default:
									break;
                            }
                        }
                        break;
                    case "ActionList":
                        foreach (XmlElement item in nodes.ChildNodes)
                        {
                            EventBase newEvent = new EventBase();
                            newEvent.ID = Convert.ToByte(item.Attributes.GetNamedItem("ActionID").InnerText);
                            newEvent.eventName = item.Attributes.GetNamedItem("Name").InnerText;
                            newEvent.eventData = item.InnerText;

                            newCtrl.eventList.Add(newEvent);
                        }
                        break;
                    default:
                        break;
                }
            }
            page.ControlList.Add(newCtrl);
            newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;
            newCtrl.pControl.BringToFront();

        }
        /// <summary>
        /// 按钮控件
        /// </summary>
        private void CreateECButton(byte byClass, PageWindow page, XmlElement XRoot)
        {
            // Builds an ECButton, whose code 11 positions the picture with a ContentAlignment.
            ECButton newCtrl = new ECButton();

            newCtrl.OwverPage = page;
            newCtrl._Class = byClass;
            newCtrl._Name = XRoot.Attributes.GetNamedItem("名称").InnerText;
            newCtrl._ID = Convert.ToByte(XRoot.Attributes.GetNamedItem("ID").InnerText);
            newCtrl._Value = Convert.ToByte(XRoot.Attributes.GetNamedItem("值").InnerText);
            newCtrl.pControl.Parent = page.OperArea.OperPanel;
            newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;

            foreach (XmlElement nodes in XRoot.ChildNodes)
            {
                switch (nodes.Name)
                {
                    case "PropertyList":
                        foreach (XmlElement item in nodes)
                        {
                            switch (Convert.ToByte(item.Attributes.GetNamedItem("PropertyID").InnerText))
                            {
                                case 3:
                                    newCtrl.宽度 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 4:
                                    newCtrl.高度 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 5:
                                    newCtrl.横坐标 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 6:
                                    newCtrl.纵坐标 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 7:
                                    newCtrl.使能 = Convert.ToBoolean(item.InnerText);
                                    break;
                                case 8:
                                    newCtrl.可视 = Convert.ToBoolean(item.InnerText);
                                    break;
                                case 9:
                                    newCtrl.背景色 = Color.FromArgb(Convert.ToInt32(item.InnerText));
                                    break;
                                case 10:
                                    {
                                        string stringPicture = Path.Combine(this.prjPosition, prjName);
                                        stringPicture = Path.Combine(stringPicture, "Image");
                                        stringPicture = Path.Combine(stringPicture, item.InnerText);
                                        if (File.Exists(stringPicture))
                                        {
                                            Image imageNew = Image.FromFile(stringPicture);
                                            Bitmap bm = new Bitmap(imageNew);
                                            newCtrl.图片 = bm;
                                            imageNew.Dispose();
                                        }
                                        break;
                                    }
                                case 13:
                                    newCtrl.字体 = SetFontFromString(item.InnerText);
                                    break;
                                case 14:
                                    newCtrl.前景色 = Color.FromArgb(Convert.ToInt32(item.InnerText));
                                    break;
                                case 12:
                                    newCtrl.标题 = item.InnerText;
                                    break;
                                case 11:
                                    // 图片位置 matches the nine ContentAlignment names exactly, and
                                    // unmatched text leaves the default. The cases are listed out
                                    // of numeric order, which has no effect on the switch.
                                    switch (item.InnerText)
                                    {
                                        case "BottomCenter":
                                            newCtrl.图片位置 = ContentAlignment.BottomCenter;
                                            break;
                                        case "BottomLeft":
                                            newCtrl.图片位置 = ContentAlignment.BottomLeft;
                                            break;
                                        case "BottomRight":
                                            newCtrl.图片位置 = ContentAlignment.BottomRight;
                                            break;
                                        case "MiddleCenter":
                                            newCtrl.图片位置 = ContentAlignment.MiddleCenter;
                                            break;
                                        case "MiddleLeft":
                                            newCtrl.图片位置 = ContentAlignment.MiddleLeft;
                                            break;
                                        case "MiddleRight":
                                            newCtrl.图片位置 = ContentAlignment.MiddleRight;
                                            break;
                                        case "TopCenter":
                                            newCtrl.图片位置 = ContentAlignment.TopCenter;
                                            break;
                                        case "TopLeft":
                                            newCtrl.图片位置 = ContentAlignment.TopLeft;
                                            break;
                                        case "TopRight":
                                            newCtrl.图片位置 = ContentAlignment.TopRight;
                                            break;
                                        default:
                                            break;
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    case "ActionList":
                        foreach (XmlElement item in nodes.ChildNodes)
                        {
                            EventBase newEvent = new EventBase();
                            newEvent.ID = Convert.ToByte(item.Attributes.GetNamedItem("ActionID").InnerText);
                            newEvent.eventName = item.Attributes.GetNamedItem("Name").InnerText;
                            newEvent.eventData = item.InnerText;

                            newCtrl.eventList.Add(newEvent);
                        }
                        break;
                    default:
                        break;
                }
            }
            page.ControlList.Add(newCtrl);
            newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;
            newCtrl.pControl.BringToFront();

        }
        /// <summary>
        /// 进度条控件
        /// </summary>
        private void CreateECTrack(byte byClass, PageWindow page, XmlElement XRoot)
        {
            // Builds an ECTrackbar, with its range, direction and 状态 at codes 10 to 13.
            ECTrackbar newCtrl = new ECTrackbar();

            newCtrl.OwverPage = page;
            newCtrl._Class = byClass;
            newCtrl._Name = XRoot.Attributes.GetNamedItem("名称").InnerText;
            newCtrl._ID = Convert.ToByte(XRoot.Attributes.GetNamedItem("ID").InnerText);
            newCtrl._Value = Convert.ToByte(XRoot.Attributes.GetNamedItem("值").InnerText);
            newCtrl.pControl.Parent = page.OperArea.OperPanel;
            newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;

            foreach (XmlElement nodes in XRoot.ChildNodes)
            {
                switch (nodes.Name)
                {
                    case "PropertyList":
                        foreach (XmlElement item in nodes)
                        {
                            switch (Convert.ToByte(item.Attributes.GetNamedItem("PropertyID").InnerText))
                            {
                                case 3:
                                    newCtrl.宽度 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 4:
                                    newCtrl.高度 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 5:
                                    newCtrl.横坐标 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 6:
                                    newCtrl.纵坐标 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 7:
                                    newCtrl.使能 = Convert.ToBoolean(item.InnerText);
                                    break;
                                case 8:
                                    newCtrl.可视 = Convert.ToBoolean(item.InnerText);
                                    break;
                                case 9:
                                    newCtrl.背景色 = Color.FromArgb(Convert.ToInt32(item.InnerText));
                                    break;
                                case 10:
                                    // 最小值 and 最大值 are Int32 here, but decimal in CreateECNText.
                                    newCtrl.最小值 = Convert.ToInt32(item.InnerText);
                                    break;
                                case 11:
                                    newCtrl.最大值 = Convert.ToInt32(item.InnerText);
                                    break;
                                case 12:
                                    // Only the exact text Horizontal gives a horizontal bar. Any
                                    // other text, empty included, gives Vertical.
                                    if (item.InnerText == "Horizontal")
                                    {
                                        newCtrl.方向 = Orientation.Horizontal;
                                    }
                                    else
                                    {
                                        newCtrl.方向 = Orientation.Vertical;
                                    }
                                    break;
                                case 13:
                                    newCtrl.状态 = Convert.ToInt32(item.InnerText);
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    case "ActionList":
                        foreach (XmlElement item in nodes.ChildNodes)
                        {
                            EventBase newEvent = new EventBase();
                            newEvent.ID = Convert.ToByte(item.Attributes.GetNamedItem("ActionID").InnerText);
                            newEvent.eventName = item.Attributes.GetNamedItem("Name").InnerText;
                            newEvent.eventData = item.InnerText;

                            newCtrl.eventList.Add(newEvent);
                        }
                        break;
                    default:
                        break;
                }
            }
            page.ControlList.Add(newCtrl);
            newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;
            newCtrl.pControl.BringToFront();

        }
        /// <summary>
        /// 单选按钮
        /// </summary>
        private void CreateECRadio(byte byClass, PageWindow page, XmlElement XRoot)
        {
            // Builds an ECRadio. 状态 is at code 9, code 11 is not read, and 开关位置 is at 15.
            ECRadio newCtrl = new ECRadio();

            newCtrl.OwverPage = page;
            newCtrl._Class = byClass;
            newCtrl._Name = XRoot.Attributes.GetNamedItem("名称").InnerText;
            newCtrl._ID = Convert.ToByte(XRoot.Attributes.GetNamedItem("ID").InnerText);
            newCtrl._Value = Convert.ToByte(XRoot.Attributes.GetNamedItem("值").InnerText);
            newCtrl.pControl.Parent = page.OperArea.OperPanel;
            newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;

            foreach (XmlElement nodes in XRoot.ChildNodes)
            {
                switch (nodes.Name)
                {
                    case "PropertyList":
                        foreach (XmlElement item in nodes)
                        {
                            switch (Convert.ToByte(item.Attributes.GetNamedItem("PropertyID").InnerText))
                            {
                                case 3:
                                    newCtrl.宽度 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 4:
                                    newCtrl.高度 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 5:
                                    newCtrl.横坐标 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 6:
                                    newCtrl.纵坐标 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 7:
                                    newCtrl.使能 = Convert.ToBoolean(item.InnerText);
                                    break;
                                case 8:
                                    newCtrl.可视 = Convert.ToBoolean(item.InnerText);
                                    break;
                                case 15:
                                    // 开关位置 matches the nine ContentAlignment names exactly;
                                    // unmatched text leaves it unchanged.
                                    switch (item.InnerText)
                                    {
                                        case "BottomCenter":
                                            newCtrl.开关位置 = ContentAlignment.BottomCenter;
                                            break;
                                        case "BottomLeft":
                                            newCtrl.开关位置 = ContentAlignment.BottomLeft;
                                            break;
                                        case "BottomRight":
                                            newCtrl.开关位置 = ContentAlignment.BottomRight;
                                            break;
                                        case "MiddleCenter":
                                            newCtrl.开关位置 = ContentAlignment.MiddleCenter;
                                            break;
                                        case "MiddleLeft":
                                            newCtrl.开关位置 = ContentAlignment.MiddleLeft;
                                            break;
                                        case "MiddleRight":
                                            newCtrl.开关位置 = ContentAlignment.MiddleRight;
                                            break;
                                        case "TopCenter":
                                            newCtrl.开关位置 = ContentAlignment.TopCenter;
                                            break;
                                        case "TopLeft":
                                            newCtrl.开关位置 = ContentAlignment.TopLeft;
                                            break;
                                        case "TopRight":
                                            newCtrl.开关位置 = ContentAlignment.TopRight;
                                            break;
                                        default:
                                            break;
                                    }
                                    break;
                                case 10:
                                    {
                                        string stringPicture = Path.Combine(this.prjPosition, prjName);
                                        stringPicture = Path.Combine(stringPicture, "Image");
                                        stringPicture = Path.Combine(stringPicture, item.InnerText);
                                        if (File.Exists(stringPicture))
                                        {
                                            Image imageNew = Image.FromFile(stringPicture);
                                            Bitmap bm = new Bitmap(imageNew);
                                            newCtrl.图片 = bm;
                                            imageNew.Dispose();
                                        }
                                    }
                                    break;
                                case 13:
                                    newCtrl.字体 = SetFontFromString(item.InnerText);
                                    break;
                                case 14:
                                    newCtrl.前景色 = Color.FromArgb(Convert.ToInt32(item.InnerText));
                                    break;
                                case 12:
                                    newCtrl.标题 = item.InnerText;
                                    break;
                                case 9:
                                    // 状态 is a Boolean and follows the True or False rule.
                                    newCtrl.状态 = Convert.ToBoolean(item.InnerText);
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    case "ActionList":
                        foreach (XmlElement item in nodes.ChildNodes)
                        {
                            EventBase newEvent = new EventBase();
                            newEvent.ID = Convert.ToByte(item.Attributes.GetNamedItem("ActionID").InnerText);
                            newEvent.eventName = item.Attributes.GetNamedItem("Name").InnerText;
                            newEvent.eventData = item.InnerText;

                            newCtrl.eventList.Add(newEvent);
                        }
                        break;
                    default:
                        break;
                }
            }
            page.ControlList.Add(newCtrl);
            newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;
            newCtrl.pControl.BringToFront();

        }
        /// <summary>
        /// 复选框
        /// </summary>
        private void CreateECCheckBox(byte byClass, PageWindow page, XmlElement XRoot)
        {
            // Builds an ECCheckBox, reading the same property codes as CreateECRadio with the same
            // meanings.
            ECCheckBox newCtrl = new ECCheckBox();

            newCtrl.OwverPage = page;
            newCtrl._Class = byClass;
            newCtrl._Name = XRoot.Attributes.GetNamedItem("名称").InnerText;
            newCtrl._ID = Convert.ToByte(XRoot.Attributes.GetNamedItem("ID").InnerText);
            newCtrl._Value = Convert.ToByte(XRoot.Attributes.GetNamedItem("值").InnerText);
            newCtrl.pControl.Parent = page.OperArea.OperPanel;
            newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;

            foreach (XmlElement nodes in XRoot.ChildNodes)
            {
                switch (nodes.Name)
                {
                    case "PropertyList":
                        foreach (XmlElement item in nodes)
                        {
                            switch (Convert.ToByte(item.Attributes.GetNamedItem("PropertyID").InnerText))
                            {
                                case 3:
                                    newCtrl.宽度 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 4:
                                    newCtrl.高度 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 5:
                                    newCtrl.横坐标 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 6:
                                    newCtrl.纵坐标 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 7:
                                    newCtrl.使能 = Convert.ToBoolean(item.InnerText);
                                    break;
                                case 8:
                                    newCtrl.可视 = Convert.ToBoolean(item.InnerText);
                                    break;
                                case 15:
                                    switch (item.InnerText)
                                    {
                                        case "BottomCenter":
                                            newCtrl.开关位置 = ContentAlignment.BottomCenter;
                                            break;
                                        case "BottomLeft":
                                            newCtrl.开关位置 = ContentAlignment.BottomLeft;
                                            break;
                                        case "BottomRight":
                                            newCtrl.开关位置 = ContentAlignment.BottomRight;
                                            break;
                                        case "MiddleCenter":
                                            newCtrl.开关位置 = ContentAlignment.MiddleCenter;
                                            break;
                                        case "MiddleLeft":
                                            newCtrl.开关位置 = ContentAlignment.MiddleLeft;
                                            break;
                                        case "MiddleRight":
                                            newCtrl.开关位置 = ContentAlignment.MiddleRight;
                                            break;
                                        case "TopCenter":
                                            newCtrl.开关位置 = ContentAlignment.TopCenter;
                                            break;
                                        case "TopLeft":
                                            newCtrl.开关位置 = ContentAlignment.TopLeft;
                                            break;
                                        case "TopRight":
                                            newCtrl.开关位置 = ContentAlignment.TopRight;
                                            break;
                                        default:
                                            break;
                                    }
                                    break;
                                case 10:
                                    {
                                        string stringPicture = Path.Combine(this.prjPosition, prjName);
                                        stringPicture = Path.Combine(stringPicture, "Image");
                                        stringPicture = Path.Combine(stringPicture, item.InnerText);
                                        if (File.Exists(stringPicture))
                                        {
                                            Image imageNew = Image.FromFile(stringPicture);
                                            Bitmap bm = new Bitmap(imageNew);
                                            newCtrl.图片 = bm;
                                            imageNew.Dispose();
                                        }
                                    }
                                    break;
                                case 13:
                                    newCtrl.字体 = SetFontFromString(item.InnerText);
                                    break;
                                case 14:
                                    newCtrl.前景色 = Color.FromArgb(Convert.ToInt32(item.InnerText));
                                    break;
                                case 12:
                                    newCtrl.标题 = item.InnerText;
                                    break;
                                case 9:
                                    newCtrl.状态 = Convert.ToBoolean(item.InnerText);
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    case "ActionList":
                        foreach (XmlElement item in nodes.ChildNodes)
                        {
                            EventBase newEvent = new EventBase();
                            newEvent.ID = Convert.ToByte(item.Attributes.GetNamedItem("ActionID").InnerText);
                            newEvent.eventName = item.Attributes.GetNamedItem("Name").InnerText;
                            newEvent.eventData = item.InnerText;

                            newCtrl.eventList.Add(newEvent);
                        }
                        break;
                    default:
                        break;
                }
            }
            page.ControlList.Add(newCtrl);
            newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;
            newCtrl.pControl.BringToFront();
        }
        /// <summary>
        /// 下拉框
        /// </summary>
        private void CreateECComboBox(byte byClass, PageWindow page, XmlElement XRoot)
        {
            // Builds an ECComboBox, whose items come from one multi-line text at code 10.
            ECComboBox newCtrl = new ECComboBox();

            newCtrl.OwverPage = page;
            newCtrl._Class = byClass;
            newCtrl._Name = XRoot.Attributes.GetNamedItem("名称").InnerText;
            newCtrl._ID = Convert.ToByte(XRoot.Attributes.GetNamedItem("ID").InnerText);
            newCtrl._Value = Convert.ToByte(XRoot.Attributes.GetNamedItem("值").InnerText);
            newCtrl.pControl.Parent = page.OperArea.OperPanel;
            newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;

            foreach (XmlElement nodes in XRoot.ChildNodes)
            {
                switch (nodes.Name)
                {
                    case "PropertyList":
                        foreach (XmlElement item in nodes)
                        {
                            switch (Convert.ToByte(item.Attributes.GetNamedItem("PropertyID").InnerText))
                            {
                                case 3:
                                    newCtrl.宽度 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 4:
                                    newCtrl.高度 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 5:
                                    newCtrl.横坐标 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 6:
                                    newCtrl.纵坐标 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 7:
                                    newCtrl.使能 = Convert.ToBoolean(item.InnerText);
                                    break;
                                case 8:
                                    newCtrl.可视 = Convert.ToBoolean(item.InnerText);
                                    break;
                                case 10:
                                    // 列表集合 splits on CRLF and drops empty entries, so the text a
                                    // CRLF CRLF b CRLF gives two items, a and b. Blank lines
                                    // therefore cannot be stored as items, and a bare LF does not
                                    // split.
                                    newCtrl.列表集合 = item.InnerText.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                                    break;
                                case 11:
                                    newCtrl.字体 = SetFontFromString(item.InnerText);
                                    break;
                                case 12:
                                    newCtrl.前景色 = Color.FromArgb(Convert.ToInt32(item.InnerText));
                                    break;
                                case 13:
                                    newCtrl.背景色 = Color.FromArgb(Convert.ToInt32(item.InnerText));
                                    break;
                                case 14:
                                    // 选择 is a short, and it is not compared with the number of
                                    // items here.
                                    newCtrl.选择 = Convert.ToInt16(item.InnerText);
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    case "ActionList":
                        foreach (XmlElement item in nodes.ChildNodes)
                        {
                            EventBase newEvent = new EventBase();
                            newEvent.ID = Convert.ToByte(item.Attributes.GetNamedItem("ActionID").InnerText);
                            newEvent.eventName = item.Attributes.GetNamedItem("Name").InnerText;
                            newEvent.eventData = item.InnerText;

                            newCtrl.eventList.Add(newEvent);
                        }
                        break;
                    default:
                        break;
                }
            }
            page.ControlList.Add(newCtrl);
            newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;
            newCtrl.pControl.BringToFront();
        }
        /// <summary>
        /// 列表控件
        /// </summary>
        private void CreateECListBox(byte byClass, PageWindow page, XmlElement XRoot)
        {
            // Builds an ECListBox. It shares the CRLF item splitting and the 选择 code with
            // CreateECComboBox and adds 边框 at code 9.
            ECListBox newCtrl = new ECListBox();

            newCtrl.OwverPage = page;
            newCtrl._Class = byClass;
            newCtrl._Name = XRoot.Attributes.GetNamedItem("名称").InnerText;
            newCtrl._ID = Convert.ToByte(XRoot.Attributes.GetNamedItem("ID").InnerText);
            newCtrl._Value = Convert.ToByte(XRoot.Attributes.GetNamedItem("值").InnerText);
            newCtrl.pControl.Parent = page.OperArea.OperPanel;
            newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;

            foreach (XmlElement nodes in XRoot.ChildNodes)
            {
                switch (nodes.Name)
                {
                    case "PropertyList":
                        foreach (XmlElement item in nodes)
                        {
                            switch (Convert.ToByte(item.Attributes.GetNamedItem("PropertyID").InnerText))
                            {
                                case 3:
                                    newCtrl.宽度 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 4:
                                    newCtrl.高度 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 5:
                                    newCtrl.横坐标 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 6:
                                    newCtrl.纵坐标 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 7:
                                    newCtrl.使能 = Convert.ToBoolean(item.InnerText);
                                    break;
                                case 8:
                                    newCtrl.可视 = Convert.ToBoolean(item.InnerText);
                                    break;
                                case 9:
                                    switch (item.InnerText)
                                    {
                                        case "None":
                                            newCtrl.边框 = BorderStyle.None;
                                            break;
                                        case "Fixed3D":
                                            newCtrl.边框 = BorderStyle.Fixed3D;
                                            break;
                                        case "FixedSingle":
                                            newCtrl.边框 = BorderStyle.FixedSingle;
                                            break;
                                        default:
                                            break;
                                    }
                                    break;
                                case 10:
                                    newCtrl.列表集合 = item.InnerText.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                                    break;
                                case 11:
                                    newCtrl.字体 = SetFontFromString(item.InnerText);
                                    break;
                                case 12:
                                    newCtrl.前景色 = Color.FromArgb(Convert.ToInt32(item.InnerText));
                                    break;
                                case 13:
                                    newCtrl.背景色 = Color.FromArgb(Convert.ToInt32(item.InnerText));
                                    break;
                                case 14:
                                    newCtrl.选择 = Convert.ToInt16(item.InnerText);
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    case "ActionList":
                        foreach (XmlElement item in nodes.ChildNodes)
                        {
                            EventBase newEvent = new EventBase();
                            newEvent.ID = Convert.ToByte(item.Attributes.GetNamedItem("ActionID").InnerText);
                            newEvent.eventName = item.Attributes.GetNamedItem("Name").InnerText;
                            newEvent.eventData = item.InnerText;

                            newCtrl.eventList.Add(newEvent);
                        }
                        break;
                    default:
                        break;
                }
            }
            page.ControlList.Add(newCtrl);
            newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;
            newCtrl.pControl.BringToFront();

        }
        /// <summary>
        /// 定时器组件
        /// </summary>
        private void CreateECTimer(byte byClass, PageWindow page, XmlElement XRoot)
        {
            // Builds an ECTimer. 间隔 is at code 3 and 使能 at code 4, rather than at 7 as for visible
            // controls, and there is no size.
            ECTimer newCtrl = new ECTimer();

            newCtrl.OwverPage = page;
            newCtrl._Class = byClass;
            newCtrl._Name = XRoot.Attributes.GetNamedItem("名称").InnerText;
            newCtrl._ID = Convert.ToByte(XRoot.Attributes.GetNamedItem("ID").InnerText);
            newCtrl._Value = Convert.ToByte(XRoot.Attributes.GetNamedItem("值").InnerText);
            newCtrl.pControl.Parent = page.OperArea.OperPanel;
            newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;

            foreach (XmlElement nodes in XRoot.ChildNodes)
            {
                switch (nodes.Name)
                {
                    case "PropertyList":
                        foreach (XmlElement item in nodes)
                        {
                            switch (Convert.ToByte(item.Attributes.GetNamedItem("PropertyID").InnerText))
                            {
                                case 3:
                                    // 间隔 is an Int32 parsed from the text.
                                    newCtrl.间隔 = Convert.ToInt32(item.InnerText);
                                    break;
                                case 4:
                                    newCtrl.使能 = Convert.ToBoolean(item.InnerText);
                                    break;
                                case 5:
                                    newCtrl.横坐标 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 6:
                                    newCtrl.纵坐标 = Convert.ToInt16(item.InnerText);
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    case "ActionList":
                        foreach (XmlElement item in nodes.ChildNodes)
                        {
                            EventBase newEvent = new EventBase();
                            newEvent.ID = Convert.ToByte(item.Attributes.GetNamedItem("ActionID").InnerText);
                            newEvent.eventName = item.Attributes.GetNamedItem("Name").InnerText;
                            newEvent.eventData = item.InnerText;

                            newCtrl.eventList.Add(newEvent);
                        }
                        break;
                    default:
                        break;
                }
            }
            page.ControlList.Add(newCtrl);
            newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;
            newCtrl.pControl.BringToFront();

        }
        /// <summary>
        /// 数值变量控件
        /// </summary>
        private void CreateECNumber(byte byClass, PageWindow page, XmlElement XRoot)
        {
            // Builds an ECNumber. Only codes 3, 5 and 6 are read, and code 4 is not used.
            ECNumber newCtrl = new ECNumber();

            newCtrl.OwverPage = page;
            newCtrl._Class = byClass;
            newCtrl._Name = XRoot.Attributes.GetNamedItem("名称").InnerText;
            newCtrl._ID = Convert.ToByte(XRoot.Attributes.GetNamedItem("ID").InnerText);
            newCtrl._Value = Convert.ToByte(XRoot.Attributes.GetNamedItem("值").InnerText);
            newCtrl.pControl.Parent = page.OperArea.OperPanel;
            newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;

            foreach (XmlElement nodes in XRoot.ChildNodes)
            {
                switch (nodes.Name)
                {
                    case "PropertyList":
                        foreach (XmlElement item in nodes)
                        {
                            switch (Convert.ToByte(item.Attributes.GetNamedItem("PropertyID").InnerText))
                            {
                                case 3:
                                    // Read in the invariant culture it is written in.
                                    newCtrl.数值 = double.Parse(item.InnerText, System.Globalization.CultureInfo.InvariantCulture);
                                    break;
                                case 5:
                                    newCtrl.横坐标 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 6:
                                    newCtrl.纵坐标 = Convert.ToInt16(item.InnerText);
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    case "ActionList":
                        foreach (XmlElement item in nodes.ChildNodes)
                        {
                            EventBase newEvent = new EventBase();
                            newEvent.ID = Convert.ToByte(item.Attributes.GetNamedItem("ActionID").InnerText);
                            newEvent.eventName = item.Attributes.GetNamedItem("Name").InnerText;
                            newEvent.eventData = item.InnerText;

                            newCtrl.eventList.Add(newEvent);
                        }
                        break;
                    default:
                        break;
                }
            }
            page.ControlList.Add(newCtrl);
            newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;
            newCtrl.pControl.BringToFront();

        }
        /// <summary>
        /// 字符串控件
        /// </summary>
        private void CreateECString(byte byClass, PageWindow page, XmlElement XRoot)
        {
            // Builds an ECString from its text value and position.
            ECString newCtrl = new ECString();

            newCtrl.OwverPage = page;
            newCtrl._Class = byClass;
            newCtrl._Name = XRoot.Attributes.GetNamedItem("名称").InnerText;
            newCtrl._ID = Convert.ToByte(XRoot.Attributes.GetNamedItem("ID").InnerText);
            newCtrl._Value = Convert.ToByte(XRoot.Attributes.GetNamedItem("值").InnerText);
            newCtrl.pControl.Parent = page.OperArea.OperPanel;
            newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;

            foreach (XmlElement nodes in XRoot.ChildNodes)
            {
                switch (nodes.Name)
                {
                    case "PropertyList":
                        foreach (XmlElement item in nodes)
                        {
                            switch (Convert.ToByte(item.Attributes.GetNamedItem("PropertyID").InnerText))
                            {
                                case 3:
                                    // 字符串 takes the element's inner text unchanged.
                                    newCtrl.字符串 = item.InnerText;
                                    break;
                                case 5:
                                    newCtrl.横坐标 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 6:
                                    newCtrl.纵坐标 = Convert.ToInt16(item.InnerText);
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    case "ActionList":
                        foreach (XmlElement item in nodes.ChildNodes)
                        {
                            EventBase newEvent = new EventBase();
                            newEvent.ID = Convert.ToByte(item.Attributes.GetNamedItem("ActionID").InnerText);
                            newEvent.eventName = item.Attributes.GetNamedItem("Name").InnerText;
                            newEvent.eventData = item.InnerText;

                            newCtrl.eventList.Add(newEvent);
                        }
                        break;
                    default:
                        break;
                }
            }
            page.ControlList.Add(newCtrl);
            newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;
            newCtrl.pControl.BringToFront();

        }
        /// <summary>
        /// 功能代码控件
        /// </summary>
        private void CreateECFunction(byte byClass, PageWindow page, XmlElement XRoot)
        {
            // Builds an ECFunction. Apart from its position, everything it receives here comes
            // from its ActionList events.
            ECFunction newCtrl = new ECFunction();

            newCtrl.OwverPage = page;
            newCtrl._Class = byClass;
            newCtrl._Name = XRoot.Attributes.GetNamedItem("名称").InnerText;
            newCtrl._ID = Convert.ToByte(XRoot.Attributes.GetNamedItem("ID").InnerText);
            newCtrl._Value = Convert.ToByte(XRoot.Attributes.GetNamedItem("值").InnerText);
            newCtrl.pControl.Parent = page.OperArea.OperPanel;
            newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;

            foreach (XmlElement nodes in XRoot.ChildNodes)
            {
                switch (nodes.Name)
                {
                    case "PropertyList":
                        foreach (XmlElement item in nodes)
                        {
                            switch (Convert.ToByte(item.Attributes.GetNamedItem("PropertyID").InnerText))
                            {
                                case 5:
                                    newCtrl.横坐标 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 6:
                                    newCtrl.纵坐标 = Convert.ToInt16(item.InnerText);
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    case "ActionList":
                        foreach (XmlElement item in nodes.ChildNodes)
                        {
                            EventBase newEvent = new EventBase();
                            newEvent.ID = Convert.ToByte(item.Attributes.GetNamedItem("ActionID").InnerText);
                            newEvent.eventName = item.Attributes.GetNamedItem("Name").InnerText;
                            newEvent.eventData = item.InnerText;

                            newCtrl.eventList.Add(newEvent);
                        }
                        break;
                    default:
                        break;
                }
            }
            page.ControlList.Add(newCtrl);
            newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;
            newCtrl.pControl.BringToFront();

        }

		/// <summary>
		/// 创建一个图片列表组件
		/// </summary>
		private void CreateECImageList(byte byClass, PageWindow page, XmlElement XRoot)
		{
			// Builds an ECImageList. Its pictures are not named in the element but follow from its
			// ID and a count.
			ECImageList newCtrl = new ECImageList();

			newCtrl.OwverPage = page;
			newCtrl._Class = byClass;
			newCtrl._Name = XRoot.Attributes.GetNamedItem("名称").InnerText;
			newCtrl._ID = Convert.ToByte(XRoot.Attributes.GetNamedItem("ID").InnerText);
			newCtrl._Value = Convert.ToByte(XRoot.Attributes.GetNamedItem("值").InnerText);
			newCtrl.pControl.Parent = page.OperArea.OperPanel;
			newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;

			foreach (XmlElement nodes in XRoot.ChildNodes)
			{
				switch (nodes.Name)
				{
					case "PropertyList":
						foreach (XmlElement item in nodes)
						{
							switch (Convert.ToByte(item.Attributes.GetNamedItem("PropertyID").InnerText))
							{
								case 3:
									// Code 3 holds an image count N, and files are named
									// 0_ID_index.Image for index 1 to N. With ID 7 and N 3, the
									// loop looks for 0_7_1.Image, 0_7_2.Image and 0_7_3.Image.
									// Files that do not exist are skipped, so 图集 can end up
									// shorter, with later images at lower positions. The count is
									// parsed again on each pass, and 0 or a negative count loads
									// nothing. The name depends on _ID, so the attributes must be
									// read before the properties.
									for (int index = 1; index <= Convert.ToInt16(item.InnerText); index++)
									{
										string stringPicture = Path.Combine(this.prjPosition, prjName);
										stringPicture = Path.Combine(stringPicture, "Image");
										stringPicture = Path.Combine(stringPicture, "0_" + newCtrl._ID.ToString() + "_" + index.ToString() + ".Image" );
										if (File.Exists(stringPicture))
										{
											// The bitmap reads from a memory copy of the file that
											// lives as long as it does, and the file is not held open.
											Bitmap bm = new Bitmap(new MemoryStream(File.ReadAllBytes(stringPicture)));
											newCtrl.图集.Add(bm);
										}
									}
									break;
                                case 5:
                                    newCtrl.横坐标 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 6:
                                    newCtrl.纵坐标 = Convert.ToInt16(item.InnerText);
                                    break;
								default:
									break;
							}
						}
						break;
                    case "ActionList":
                        foreach (XmlElement item in nodes.ChildNodes)
                        {
                            EventBase newEvent = new EventBase();
                            newEvent.ID = Convert.ToByte(item.Attributes.GetNamedItem("ActionID").InnerText);
                            newEvent.eventName = item.Attributes.GetNamedItem("Name").InnerText;
                            newEvent.eventData = item.InnerText;

                            newCtrl.eventList.Add(newEvent);
                        }
                        break;
					default:
						break;
				}
			}
			page.ControlList.Add(newCtrl);
			newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;
			newCtrl.pControl.BringToFront();

		}

		/// <summary>
		/// 创建一个任务类组件
		/// </summary>
		private void CreateECTask(byte byClass, PageWindow page, XmlElement XRoot)
		{
			// Builds an ECTask, whose trigger is packed into one text at code 3.
			ECTask newCtrl = new ECTask();

			newCtrl.OwverPage = page;
			newCtrl._Class = byClass;
			newCtrl._Name = XRoot.Attributes.GetNamedItem("名称").InnerText;
			newCtrl._ID = Convert.ToByte(XRoot.Attributes.GetNamedItem("ID").InnerText);
			newCtrl._Value = Convert.ToByte(XRoot.Attributes.GetNamedItem("值").InnerText);
            newCtrl.pControl.Parent = page.OperArea.OperPanel;
            newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;

			foreach (XmlElement nodes in XRoot.ChildNodes)
			{
				switch (nodes.Name)
				{
					case "PropertyList":
						foreach (XmlElement item in nodes)
						{
							switch (Convert.ToByte(item.Attributes.GetNamedItem("PropertyID").InnerText))
							{
								case 3:
									// Code 3 holds four fields separated by semicolons: a date for
									// Convert.ToDateTime in the current culture, a time for
									// TimeSpan.Parse such as 08:30:00, and then member names of
									// Days and Times. Fewer than four fields throw
									// IndexOutOfRangeException. Enum.Parse is case-sensitive in
									// this form and also accepts numeric text.
									string[] tmp = item.InnerText.Split(';');
									newCtrl.触发.日期 = Convert.ToDateTime(tmp[0]);
									newCtrl.触发.时间 = TimeSpan.Parse(tmp[1]);
									newCtrl.触发.执行 = (Days)Enum.Parse(typeof(Days), tmp[2]);
                                    newCtrl.触发.次数 = (Times)Enum.Parse(typeof(Times), tmp[3]);
									break;
								case 4:
									// 使能 sits at code 4, as it does for the timer.
									newCtrl.使能 = Convert.ToBoolean(item.InnerText);
									break;
                                case 5:
                                    newCtrl.横坐标 = Convert.ToInt16(item.InnerText);
                                    break;
                                case 6:
                                    newCtrl.纵坐标 = Convert.ToInt16(item.InnerText);
                                    break;
								default:
									break;
							}
						}
						break;
                    case "ActionList":
                        foreach (XmlElement item in nodes.ChildNodes)
                        {
                            EventBase newEvent = new EventBase();
                            newEvent.ID = Convert.ToByte(item.Attributes.GetNamedItem("ActionID").InnerText);
                            newEvent.eventName = item.Attributes.GetNamedItem("Name").InnerText;
                            newEvent.eventData = item.InnerText;

                            newCtrl.eventList.Add(newEvent);
                        }
                        break;
					default:
						break;
				}
			}
			page.ControlList.Add(newCtrl);
			newCtrl.pControl.ContextMenuStrip = page.OperArea.ppMenu;
			newCtrl.pControl.BringToFront();

		}
        /// <summary>
        /// 将字符串字体信息转换成字体
        /// </summary>
        public Font SetFontFromString(string str)
		{
			// Expects text that contains Name= and Size=, each value ending at the next comma; a
			// value with no comma after it makes Substring throw. The text Name=Arial, Size=9.75,
			// Bold gives the name Arial and the size 9.75. Convert.ToInt32 rounds that to 10, and
			// exact halves round to even, so 10.5 becomes 10.
			string stringName = str.Substring(str.IndexOf("Name=") + 5);
			// The name runs from Name= up to the first comma, so a family name that contains a
			// comma would be cut there.
			stringName = stringName.Substring(0, stringName.IndexOf(","));
			string stringTemp = str.Substring(str.IndexOf("Size=") + 5);
			int size = Convert.ToInt32(float.Parse(stringTemp.Substring(0, stringTemp.IndexOf(","))));
			// The font is created with the rounded whole-number size, in points, the default unit
			// of this Font constructor.
			Font newFont = new Font(stringName, size);
			// Each style word is searched for anywhere in the whole text, and any match past the
			// first character adds that flag. Every added flag builds a new Font from the previous
			// one, so Bold and Italic both present give a bold italic font.
			if (str.IndexOf("Bold") > 0)
			{
				newFont = new Font(newFont, newFont.Style | FontStyle.Bold);
			}
			if (str.IndexOf("Italic") > 0)
			{
				newFont = new Font(newFont, newFont.Style | FontStyle.Italic);
			}
			if (str.IndexOf("Strikeout") > 0)
			{
				newFont = new Font(newFont, newFont.Style | FontStyle.Strikeout);
			}
			if (str.IndexOf("Underline") > 0)
			{
				newFont = new Font(newFont, newFont.Style | FontStyle.Underline);
			}

			return newFont;
		}

		/// <summary>
		/// 保存工程文件
		/// </summary>
		public void SaveProject()
		{
			// Saving reloads Prjoect.ECT from disk and edits it in place, so the file must already
			// exist; CreateNewProject copies it from the template first. Header attributes such as
			// Name, Device, Author, Version, WidthPoints, HeightPoints and HomePage are kept as
			// the file holds them and are not rewritten from the fields.
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			string stringName = System.IO.Path.Combine(this.prjPosition, prjName);
			doc.Load(System.IO.Path.Combine(stringName, "Prjoect.ECT"));
			XmlElement PageList = doc.SelectSingleNode("Project/PageList") as XmlElement;
			// RemoveAll drops every child of PageList and also any attributes on it, so nothing
			// from an earlier save is left there.
			PageList.RemoveAll();
			XmlElement ProjectNode = doc.SelectSingleNode("/Project") as XmlElement;
			// SetAttribute adds an attribute when it is absent and replaces it otherwise. After
			// any save, the root therefore carries HomeID, serverIP, Creator, CreatorIP and
			// CreatorPort, the optional attributes that OpenExistProject tests for.
			ProjectNode.SetAttribute("HomeID", StaticVar.PProject.HomePage.ToString());

            ProjectNode.SetAttribute("serverIP", StaticVar.serverIP);
            ProjectNode.SetAttribute("Creator", StaticVar.creatorValue.ToString());
            ProjectNode.SetAttribute("CreatorIP", StaticVar.creatorIP);
            ProjectNode.SetAttribute("CreatorPort", StaticVar.creatorPort);

            foreach (PageWindow page in this.pageList)
            {
                // page.SavePage returns the page element. A new ComponentList is appended to it,
                // and each control of that page writes itself into it through SaveXComponent in
                // ControlList order, which is also the order in which the controls reload and
                // stack.
                XmlElement newPage = page.SavePage(doc);
                XmlElement ControlList = doc.CreateElement("ComponentList");
                newPage.AppendChild(ControlList);
                foreach (ControlBase ctrl in page.ControlList)
                {
                    ctrl.SaveXComponent(doc, ControlList, "Image");
                }
            }
			
            // The feedback entries under the root are cleared and then written again from
            // StaticVar.datList, the list that OpenExistProject filled with getFeedBackFunct.
            XmlElement root = doc.SelectSingleNode("/Project") as XmlElement;
            StaticVar.clearFeedBacks(doc, root);
            StaticVar.addFeedBacks(doc, root, StaticVar.datList, 0);

            // Nothing reaches disk until this single Save, so an exception earlier in the method
            // leaves the stored project as it was.
            doc.Save(System.IO.Path.Combine(stringName, "Prjoect.ECT"));
		}

		/// <summary>
		/// 关闭工程文件
		/// </summary>
		public void CloseProject()
		{
			// Clears the header fields to empty strings and the size to 0, and then releases the
			// pages. Pages are taken from StaticVar.PProject.pageList, while the Clear further
			// down acts on this.pageList. Only pages whose IsActivated is true are closed first,
			// but every page is disposed.
			this.prjName = "";
			this.prjClass = "";
			this.prjName = "";
			this.prjPosition = "";
			this.prjWriter = "";
			this.prjVersion = "";
            this.DevWidth = this.DevHeight = 0;
            foreach (PageWindow page in StaticVar.PProject.pageList)
            {
                if (page.IsActivated)
                {
                    page.Close();
                }

                page.Dispose();
            }
			// Emptying the lists happens after disposal. Then the page operations, the project
			// tree and the property grid are reset, and currPage is set to null, so this object
			// keeps no reference to a disposed page.
			this.SelectList.Clear();

			this.pageList.Clear();
			this.pageOperate.reInit();
			StaticVar.solutionView.ClearProjectTree();
			StaticVar.propertyView.propertyGrid1.SelectedObject = null;
			this.currPage = null;
		}

		/// <summary>
		/// 删除当前页面
		/// </summary>
		public void DeleCurrPage()
		{
			// currPage must not be null. It is removed from pageList first, then its tree entry is
			// removed by ID and class code, then each control's pControl and the control itself
			// are disposed, and the page is disposed last. currPage still points at the disposed
			// page until the caller assigns another, and nothing is written to disk here.
			this.pageList.Remove(this.currPage);
			StaticVar.solutionView.DeleteOnePage(this.currPage.ID, this.currPage.OperArea._Class);
			foreach (ControlBase c in this.currPage.ControlList)
			{
				c.pControl.Dispose();
				c.Dispose();
			}
			this.currPage.Dispose();
		}

        /// <summary>
        /// 检查页面名称
        /// </summary>
		public bool FindPageName(string pagename)
		{
            // Returns true when any page's 名称 equals the given name exactly, with letter case and
            // whitespace counting, and false for an empty pageList. It only checks and changes
            // nothing.
            foreach (PageWindow page in this.pageList)
            {
                if (page.OperArea.名称 == pagename)
                {
                    return true;
                }
            }
            return false;
		}

	}
}
