// Stand-in (stubs/) for the docking framework's panel: documents as tabs in the middle, tool
// windows as tabs in left, right, top and bottom areas by their dock state.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Prirelin.EldaRo.Controls.Docking
{
    public class DockPanel : Panel
    {
        private readonly List<IDockContent> _Contents = new List<IDockContent>();
        private readonly Dictionary<DockState, TabControl> _Areas = new Dictionary<DockState, TabControl>();

        /// <summary>
        /// This stub builds only five tabbed areas, with none for floating or auto-hide states,
        /// whereas the docking panel shows floating windows and auto-hide strips.
        /// </summary>
        public DockPanel()
        {
            // Added in reverse docking order: the document area fills what the sides leave.
            AddArea(DockState.Document, DockStyle.Fill);
            AddArea(DockState.DockBottom, DockStyle.Bottom);
            AddArea(DockState.DockTop, DockStyle.Top);
            AddArea(DockState.DockRight, DockStyle.Right);
            AddArea(DockState.DockLeft, DockStyle.Left);
        }

        /// <summary>
        /// Skin, DockBackColor, ActiveAutoHideContent and DocumentStyle are only stored in this
        /// stub and never change how the areas look or behave, unlike the docking panel, where they
        /// set its look and document mode.
        /// </summary>
        public DockPanelSkin Skin { get; set; }
        public Color DockBackColor { get; set; }
        public IDockContent ActiveAutoHideContent { get; set; }
        public DocumentStyle DocumentStyle { get; set; }

        /// <summary>
        /// The content last selected or shown.
        /// </summary>
        public DockContent ActiveContent { get; private set; }

        public IList<IDockContent> Contents
        {
            get { return _Contents; }
        }

        /// <summary>
        /// The selected tab of the document area.
        /// </summary>
        public IDockContent ActiveDocument
        {
            get
            {
                TabPage page = _Areas[DockState.Document].SelectedTab;
                return page == null ? null : (IDockContent)page.Tag;
            }
        }

        /// <summary>
        /// Reads a layout: &lt;DockPanel&gt;&lt;Content PersistString="type" DockState="DockLeft" /&gt;...
        /// and shows each content the callback gives in its area.
        /// </summary>
        public void LoadFromXml(Stream stream, DeserializeDockContent deserializeContent)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(stream);
            foreach (XmlElement e in doc.DocumentElement.SelectNodes("Content"))
            {
                DockContent content = deserializeContent(e.GetAttribute("PersistString")) as DockContent;
                if (content == null) continue;
                content.DockState = (DockState)Enum.Parse(typeof(DockState), e.GetAttribute("DockState"));
                content.Show(this);
            }
        }

        internal void Add(DockContent content)
        {
            content.DockPanel = this;
            _Contents.Add(content);
        }

        internal void Remove(DockContent content)
        {
            Unplace(content);
            _Contents.Remove(content);
            content.DockPanel = null;
            if (ActiveContent == content) ActiveContent = null;
        }

        /// <summary>
        /// The state a content is shown in: its hint, else a document where it may be one, else the
        /// first side it allows.
        /// </summary>
        internal DockState StateFor(DockContent content)
        {
            if (content.ShowHint != DockState.Unknown && _Areas.ContainsKey(content.ShowHint)) return content.ShowHint;
            if ((content.DockAreas & DockAreas.Document) != 0) return DockState.Document;
            if ((content.DockAreas & DockAreas.DockRight) != 0) return DockState.DockRight;
            if ((content.DockAreas & DockAreas.DockBottom) != 0) return DockState.DockBottom;
            if ((content.DockAreas & DockAreas.DockTop) != 0) return DockState.DockTop;
            return DockState.DockLeft;
        }

        internal void Place(DockContent content)
        {
            TabControl area = _Areas[content.DockState];
            if (FindPage(content) == null)
            {
                TabPage page = new TabPage(content.TabText);
                page.Tag = content;
                page.ToolTipText = content.ToolTipText;
                content.TopLevel = false;
                content.FormBorderStyle = FormBorderStyle.None;
                content.Dock = DockStyle.Fill;
                page.Controls.Add(content);
                area.TabPages.Add(page);
                content.Visible = true;
            }
            area.Visible = true;
        }

        internal void Unplace(DockContent content)
        {
            TabPage page = FindPage(content);
            if (page == null) return;
            TabControl area = (TabControl)page.Parent;
            page.Controls.Remove(content);
            area.TabPages.Remove(page);
            page.Dispose();
            content.Visible = false;
            area.Visible = area.TabPages.Count > 0 || area.Dock == DockStyle.Fill;
            if (ActiveContent == content) ActiveContent = null;
        }

        internal void Select(DockContent content)
        {
            TabPage page = FindPage(content);
            if (page == null) return;
            ((TabControl)page.Parent).SelectedTab = page;
            ActiveContent = content;
        }

        internal void UpdateTab(DockContent content)
        {
            TabPage page = FindPage(content);
            if (page == null) return;
            page.Text = content.TabText;
            page.ToolTipText = content.ToolTipText;
        }

        private TabPage FindPage(DockContent content)
        {
            foreach (TabControl area in _Areas.Values)
            {
                foreach (TabPage page in area.TabPages)
                {
                    if (page.Tag == content) return page;
                }
            }
            return null;
        }

        private void AddArea(DockState state, DockStyle dock)
        {
            TabControl area = new TabControl();
            area.Dock = dock;
            area.Visible = dock == DockStyle.Fill;
            if (dock == DockStyle.Left || dock == DockStyle.Right) area.Width = 240;
            if (dock == DockStyle.Top || dock == DockStyle.Bottom) area.Height = 160;
            area.Selected += delegate(object sender, TabControlEventArgs e)
            {
                if (e.TabPage != null) ActiveContent = (DockContent)e.TabPage.Tag;
            };
            _Areas[state] = area;
            Controls.Add(area);
        }
    }
}
