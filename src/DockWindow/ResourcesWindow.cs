/*
 * Browses an image library whose groups and entries are described in ImagePackage.xml, and
 * previews, deletes or reloads entries or builds a page control from one. Loading reads the XML
 * into xmldoc and fills groupList with group names. Each selection change runs initListView, which
 * calls InitImageList to fill the ImageList and the parallel reslist, then adds one item per entry
 * with the first file name as Text and the optional second file name as Tag. The mouse-move and
 * hover handlers share the point field to place PreView, and byClass, read from the selected
 * group, decides which control 生成控件_Click builds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZenviTo.浮动窗体;
using System.Xml;
using System.IO;

namespace ZenviTo.DockWindow
{
    public partial class ResourcesWindow : ToolWindow
    {
        public ResourcesWindow()
        {
            InitializeComponent();
        }

        private void ResourcesWindow_Load(object sender, EventArgs e)
        {
            // ImagePackage.xml must be read before InitGroupList, which takes the /GroupList node
            // from xmldoc.
            xmldoc.Load(Path.Combine(SystemPara.StaticVar.XmlFolder, "ImagePackage.xml"));
            InitGroupList();
        }

        /// <summary>
        /// Adds the Name attribute of each child of /GroupList in document order; clearing first
        /// keeps a reload from duplicating names.
        /// </summary>
        public void InitGroupList()
        {
            groupList.Items.Clear();
            XmlElement xeGroup = xmldoc.SelectSingleNode("/GroupList") as XmlElement;
            foreach (XmlElement xe in xeGroup.ChildNodes)
            {
                groupList.Items.Add(xe.GetAttribute("Name"));

            }
        }

        /// <summary>
        /// Works on the selected group, or on the first group when none is selected, and sets
        /// byClass from that group's 类别 attribute parsed as a byte, so it must be 0 to 255.
        /// </summary>
        public void initListView()
        {
            imageListView.Items.Clear();
            XmlElement xe = null;
            if (groupList.SelectedItems.Count > 0)
            {
                xe = xmldoc.SelectSingleNode("/GroupList/Group[@Name='" + groupList.SelectedItems[0].ToString() + "']") as XmlElement;
                byClass = Convert.ToByte(xe.Attributes.GetNamedItem("类别").InnerText);
            }
            else
            {
                xe = xmldoc.SelectSingleNode("/GroupList/Group[@Name='" + groupList.Items[0].ToString() + "']") as XmlElement;
                byClass = Convert.ToByte(xe.Attributes.GetNamedItem("类别").InnerText);
            }
            // InitImageList replaces reslist, so it runs before the loop; ImageIndex i pairs item
            // i with image i because both were added in the same XML order, e.g. the third Image
            // child becomes image 2, reslist[2] and the item with ImageIndex 2.
            ImageList ilist = InitImageList();
            ilist.ImageSize = new Size(30, 30);
            imageListView.LargeImageList = ilist;

            for (int i = 0; i < reslist.Count; i++)
            {
                ListViewItem imgItem = new ListViewItem();
                imgItem.Text = reslist[i].img1;
                imgItem.ImageIndex = i;
                imgItem.Tag = reslist[i].img2;
                imageListView.Items.Add(imgItem);
            }
        }

        /// <summary>
        /// For each child of the chosen group, the first child node's text is a file name read from
        /// workpath/group/filename, and reslist gets a matching entry in the same position as the
        /// image.
        /// </summary>
        public ImageList InitImageList()
        {
            reslist = new List<ResProperty>();
            ImageList iList = new ImageList();
            XmlElement xe = null;
            if (groupList.SelectedItems.Count > 0)
            {
                xe = xmldoc.SelectSingleNode("/GroupList/Group[@Name='" + groupList.SelectedItems[0].ToString() + "']") as XmlElement;
            }
            else
            {
                xe = xmldoc.SelectSingleNode("/GroupList/Group[@Name='" + groupList.Items[0].ToString() + "']") as XmlElement;
            }
            // g follows the same selected-or-first rule as xe, so the folder read matches the
            // group whose XML is walked.
            string g = "";
            if (groupList.SelectedItems.Count > 0)
            {
                g = groupList.SelectedItem.ToString();
            }
            else
            {
                g = groupList.Items[0].ToString();
            }
            
            foreach (XmlElement el in xe.ChildNodes)
            {
                string filename = el.ChildNodes[0].InnerText;
                Image img = Image.FromFile(Path.Combine(workpath, g) + "/" + filename);
                // Copying into a new Bitmap and disposing the loaded image frees the file, which
                // 从组中删除_Click may later delete.
                Image img2 = new Bitmap(img);
                iList.Images.Add(img2);
                img.Dispose();

                ResProperty resPro = new ResProperty();
                resPro.img1 = filename;
                resPro.index = Convert.ToInt32(el.GetAttribute("Index"));

                // Only entries with a second child node get img2; otherwise it stays null, the
                // item's Tag is null, and hovering previews the first image.
                if (el.ChildNodes.Count > 1)
                {
                    resPro.img2 = el.ChildNodes[1].InnerText;
                }
                reslist.Add(resPro);
            }
            return iList;
        }

        private void imageListView_ItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e)
        {
            // Tag holds the optional second image, so it is previewed when present and the first
            // image otherwise. The previous preview is disposed once replaced.
            Image old = PreView.Image;
            if (e.Item.Tag != null)
            {
                PreView.Visible = true;
                Image img = Image.FromFile(Path.Combine(workpath, groupList.SelectedItem.ToString()) + "/" + e.Item.Tag.ToString());
                Image img2 = new Bitmap(img);

                PreView.Image = img2;
                img.Dispose();
            }
            else
            {
                PreView.Visible = true;
                Image img = Image.FromFile(Path.Combine(workpath, groupList.SelectedItem.ToString()) + "/" + e.Item.Text);
                Image img2 = new Bitmap(img);

                PreView.Image = img2;
                img.Dispose();
            }

            if (old != null)
            {
                old.Dispose();
            }
            // point holds the last cursor position recorded by imageListView_MouseMove, so the
            // preview appears just below the pointer.
            PreView.Location = point;
        }

        #region iu

        private void 重载资源库_Click(object sender, EventArgs e)
        {
            // Rereads the file from disk, replacing what xmldoc held in memory.
            xmldoc.Load(Path.Combine(SystemPara.StaticVar.XmlFolder, "ImagePackage.xml"));
            // The lists are only rebuilt when the reloaded file holds groups. With no groups,
            // initListView would fail on Items[0].
            if (xmldoc.SelectSingleNode("/GroupList").ChildNodes.Count > 0)
            {
                InitGroupList();
                initListView();
                // After the clear, nothing is selected, so selecting the first group changes the
                // index and raises groupList_SelectedIndexChanged, which rebuilds the list for it.
                groupList.SelectedItem = groupList.Items[0];
            }
        }

        //从文件中删除
        private void 从组中删除_Click(object sender, EventArgs e)
        {
            if (imageListView.SelectedItems.Count == 0)
            {
                return;
            }
            // The Index value is the file name up to its first '-', e.g. "12-a.png" gives "12",
            // which must equal the Index attribute of the Image element to remove.
            int index = imageListView.SelectedItems[0].Text.IndexOf('-', 0);
            string imageIndex = imageListView.SelectedItems[0].Text.ToString().Substring(0, index);
            // The XML entry is removed and saved before the file is deleted and the item leaves
            // the view.
            deleteXmlImgItem(groupList.SelectedItem.ToString(), imageIndex);

            File.Delete(Path.Combine(workpath, groupList.SelectedItem.ToString()) + "/" + imageListView.SelectedItems[0].Text);
            imageListView.Items.Remove(imageListView.SelectedItems[0]);
        }
        //删除XML
        public void deleteXmlImgItem(string groupName, string index)
        {
            XmlElement xe = xmldoc.SelectSingleNode("/GroupList/Group[@Name='" + groupName + "']") as XmlElement;

            XmlElement xe2 = xmldoc.SelectSingleNode("/GroupList/Group[@Name='" + groupName + "']/Image[@Index='" + index + "']") as XmlElement;
            xe.RemoveChild(xe2);

            xmldoc.Save(Path.Combine(SystemPara.StaticVar.XmlFolder, "ImagePackage.xml"));
            xmldoc.Load(Path.Combine(SystemPara.StaticVar.XmlFolder, "ImagePackage.xml"));
        }
        #endregion

        private void imageListView_MouseMove(object sender, MouseEventArgs e)
        {
            // Converts the list-relative cursor position into form coordinates and adds 20 pixels
            // downward; a cursor at (40, 10) in a list at (186, 2) gives (226, 32).
            point.X = e.X + imageListView.Left;
            point.Y = e.Y + imageListView.Top + 20;
        }

        private void PreView_MouseDown(object sender, MouseEventArgs e)
        {
            PreView.Visible = false; //鼠标按下的时候就让该PictureBox消失，放在这样防止该PictureBox遮住这个ListView
            // The preview sits over the list items, so a right-click on it still opens the list's
            // menu.
            if (e.Button == MouseButtons.Right)
            {
                imageListView.ContextMenuStrip.Show();
            }
        }

        private void rrMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            PreView.Visible = false; //鼠标按下的时候就让该PictureBox消失，放在这样防止该PictureBox遮住这个ListView
        }

        private void groupList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every selection change rebuilds the image list and reloads its files.
            initListView();
        }

        /// <summary>
        /// Sets siSelected to byClass, asks the current page to create a control, and treats the
        /// last entry of ControlList as that control. Both the cast and the images set depend on
        /// byClass: 10 and 11 take the Text and Tag images, 12 and 16 only the Text image, and any
        /// other value sets none. A selected list item is needed, and a non-null Tag for 10 and 11.
        /// </summary>
        private void 生成控件_Click(object sender, EventArgs e)
        {
            SystemPara.StaticVar.controlView.siSelected = byClass;      //选择所以后面的控件类型
            SystemPara.StaticVar.PProject.currPage.CreateResControl();   //根据byClass的值生成相应的控件

            Controls.ControlBase newControl;
            newControl = SystemPara.StaticVar.PProject.currPage.ControlList[SystemPara.StaticVar.PProject.currPage.ControlList.Count - 1];
            System.Drawing.Image img, img2;
            switch (byClass)
            {
                case 10:
                    // Each image is copied into a Bitmap and the loaded one disposed, as in
                    // InitImageList, so the control does not keep the file open.
                    img = Image.FromFile(Path.Combine(workpath, groupList.SelectedItem.ToString()) + "/" + imageListView.SelectedItems[0].Text.ToString());
                    img2 = new Bitmap(img);
                    img.Dispose();
                    ((Controls.ECGButton)newControl).图片 = img2;

                    img = Image.FromFile(Path.Combine(workpath, groupList.SelectedItem.ToString()) + "/" + imageListView.SelectedItems[0].Tag.ToString());
                    img2 = new Bitmap(img);
                    img.Dispose();
                    ((Controls.ECGButton)newControl).按下图片 = img2;
                    break;
                case 11:
                    img = Image.FromFile(Path.Combine(workpath, groupList.SelectedItem.ToString()) + "/" + imageListView.SelectedItems[0].Text.ToString());
                    img2 = new Bitmap(img);
                    img.Dispose();
                    ((Controls.ECGSwitch)newControl).开的图片 = img2;

                    img = Image.FromFile(Path.Combine(workpath, groupList.SelectedItem.ToString()) + "/" + imageListView.SelectedItems[0].Tag.ToString());
                    img2 = new Bitmap(img);
                    img.Dispose();
                    ((Controls.ECGSwitch)newControl).关的图片 = img2;
                    break;
                case 12:
                    img = Image.FromFile(Path.Combine(workpath, groupList.SelectedItem.ToString()) + "/" + imageListView.SelectedItems[0].Text.ToString());
                    img2 = new Bitmap(img);
                    img.Dispose();
                    ((Controls.ECImage)newControl).图片 = img2;
                    break;
                case 13:
                    break;
                case 14:
                    break;
                case 15:
                    break;
                case 16:
                    img = Image.FromFile(Path.Combine(workpath, groupList.SelectedItem.ToString()) + "/" + imageListView.SelectedItems[0].Text.ToString());
                    img2 = new Bitmap(img);
                    img.Dispose();
                    ((Controls.ECButton)newControl).图片 = img2;
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// One record per library image, built by InitImageList in the same order as the images; img1
    /// is the first file name and img2 the optional second one.
    /// </summary>
    public class ResProperty
    {
        public int id;
        public int index;       //索引
        public string name;
        public string img1;
        public string img2;     //图片2
    }
}
