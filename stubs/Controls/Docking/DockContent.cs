// Stand-in (stubs/) for the docking framework's content window: a Form shown, not top-level, in a
// tab of its DockPanel.
using System;
using System.Windows.Forms;

namespace Prirelin.EldaRo.Controls.Docking
{
    public class DockContent : Form, IDockContent
    {
        private string _TabText;
        private DockContentHandler _DockHandler;

        public DockContent()
        {
            _DockHandler = new DockContentHandler(this);
            DockAreas = DockAreas.Document | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom | DockAreas.Float;
        }

        public DockContentHandler DockHandler
        {
            get { return _DockHandler; }
        }

        /// <summary>
        /// The tab's caption; the window text when not set.
        /// </summary>
        public string TabText
        {
            get { return string.IsNullOrEmpty(_TabText) ? Text : _TabText; }
            set
            {
                _TabText = value;
                if (DockPanel != null) DockPanel.UpdateTab(this);
            }
        }

        public string ToolTipText { get; set; }
        public DockAreas DockAreas { get; set; }
        public DockState ShowHint { get; set; }
        public bool CloseButton { get; set; }
        public bool CloseButtonVisible { get; set; }
        public bool AllowEndUserDocking { get; set; }
        public bool HideOnClose { get; set; }

        /// <summary>
        /// Where the content is laid out; it keeps its place while hidden.
        /// </summary>
        public DockState DockState { get; set; }

        public bool IsHidden { get; private set; }

        public DockPanel DockPanel { get; internal set; }

        /// <summary>
        /// True when this is the panel's active content.
        /// </summary>
        public bool IsActivated
        {
            get { return DockPanel != null && DockPanel.ActiveContent == this; }
        }

        public void Show(DockPanel panel)
        {
            if (DockPanel != panel)
            {
                if (DockPanel != null) DockPanel.Remove(this);
                panel.Add(this);
            }
            Show();
        }

        public new void Show()
        {
            if (DockPanel == null)
            {
                base.Show();
                return;
            }
            if (DockState == DockState.Unknown)
            {
                DockState = DockPanel.StateFor(this);
            }
            IsHidden = false;
            DockPanel.Place(this);
            Activate();
        }

        public new void Hide()
        {
            if (DockPanel == null)
            {
                base.Hide();
                return;
            }
            DockPanel.Unplace(this);
            IsHidden = true;
        }

        /// <summary>
        /// Selects the content's tab; does not activate a window.
        /// </summary>
        public new void Activate()
        {
            if (DockPanel != null && !IsHidden) DockPanel.Select(this);
        }

        protected virtual string GetPersistString()
        {
            return GetType().ToString();
        }

        internal string PersistString
        {
            get { return GetPersistString(); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (DockPanel != null) DockPanel.UpdateTab(this);
        }
    }
}
