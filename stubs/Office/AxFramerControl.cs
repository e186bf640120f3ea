// Stand-in (stubs/) for the ActiveX Office document viewer: shows a plain document's text, opens,
// creates, saves and closes it with the viewer's events.
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using OfficeCtrl;

namespace AxOfficeCtrl
{
    public delegate void _DFramerCtlEvents_OnDocumentOpenedEventHandler(object sender, _DFramerCtlEvents_OnDocumentOpenedEvent e);
    public delegate void _DFramerCtlEvents_BeforeDocumentSavedEventHandler(object sender, _DFramerCtlEvents_BeforeDocumentSavedEvent e);
    public delegate void _DFramerCtlEvents_BeforeDocumentClosedEventHandler(object sender, _DFramerCtlEvents_BeforeDocumentClosedEvent e);
    public delegate void _DFramerCtlEvents_OnFileCommandEventHandler(object sender, _DFramerCtlEvents_OnFileCommandEvent e);

    public class _DFramerCtlEvents_OnDocumentOpenedEvent
    {
        public string file;
        public object document;

        public _DFramerCtlEvents_OnDocumentOpenedEvent(string file, object document)
        {
            this.file = file;
            this.document = document;
        }
    }

    public class _DFramerCtlEvents_BeforeDocumentSavedEvent
    {
        public object document;
        public string location;
        public bool cancel;

        public _DFramerCtlEvents_BeforeDocumentSavedEvent(object document, string location, bool cancel)
        {
            this.document = document;
            this.location = location;
            this.cancel = cancel;
        }
    }

    public class _DFramerCtlEvents_BeforeDocumentClosedEvent
    {
        public object document;
        public bool cancel;

        public _DFramerCtlEvents_BeforeDocumentClosedEvent(object document, bool cancel)
        {
            this.document = document;
            this.cancel = cancel;
        }
    }

    public class _DFramerCtlEvents_OnFileCommandEvent
    {
        public ocFileCommandType item;
        public bool cancel;

        public _DFramerCtlEvents_OnFileCommandEvent(ocFileCommandType item, bool cancel)
        {
            this.item = item;
            this.cancel = cancel;
        }
    }

    /// <summary>
    /// This stub only shows the document's bytes and inserts as read-only text in a TextBox, unlike
    /// the ActiveX viewer, which hosts the Office application and shows the real document inside
    /// the control.
    /// </summary>
    public class AxFramerControl : Control, ISupportInitialize
    {
        private readonly ToolStrip _Toolbar = new ToolStrip();
        private readonly TextBox _View = new TextBox();
        private OfficeDocument _Document;
        private string _Path;

        public AxFramerControl()
        {
            _View.Multiline = true;
            _View.ReadOnly = true;
            _View.ScrollBars = ScrollBars.Vertical;
            _View.Dock = DockStyle.Fill;
            ToolStripButton save = new ToolStripButton("保存");
            save.Click += delegate { FileCommand(ocFileCommandType.ocFileCommandSave); };
            _Toolbar.Items.Add(save);
            Controls.Add(_View);
            Controls.Add(_Toolbar);
        }

        public event _DFramerCtlEvents_OnDocumentOpenedEventHandler OnDocumentOpened;
        public event _DFramerCtlEvents_BeforeDocumentSavedEventHandler BeforeDocumentSaved;
        public event _DFramerCtlEvents_BeforeDocumentClosedEventHandler BeforeDocumentClosed;
        public event _DFramerCtlEvents_OnFileCommandEventHandler OnFileCommand;

        public AxHost.State OcxState { get; set; }
        /// <summary>
        /// Menubar is only stored here and shows or hides nothing, unlike the viewer's switch for
        /// its menu bar.
        /// </summary>
        public bool Menubar { get; set; }

        public bool Toolbars
        {
            get { return _Toolbar.Visible; }
            set { _Toolbar.Visible = value; }
        }

        /// <summary>
        /// A Word document for Word files, a presentation for PowerPoint files, else a plain one.
        /// </summary>
        public object ActiveDocument
        {
            get { return _Document; }
        }

        public bool IsDirty
        {
            get { return _Document != null && _Document.Dirty; }
        }

        /// <summary>
        /// How many times the document was sent to the printer.
        /// </summary>
        public int PrintedCopies { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void Open(object path)
        {
            string file = path.ToString();
            byte[] content = File.ReadAllBytes(file);
            if (_Document != null) Close();
            _Document = NewDocument(Path.GetExtension(file));
            _Document.Content = content;
            _Path = file;
            ShowDocument();
            if (OnDocumentOpened != null) OnDocumentOpened(this, new _DFramerCtlEvents_OnDocumentOpenedEvent(file, _Document));
        }

        public void CreateNew(object progId)
        {
            if (_Document != null) Close();
            // Here only the start of the ProgID picks the document kind and no Office application
            // starts, unlike the viewer, which creates the document in the application the ProgID
            // names.
            _Document = NewDocument(progId.ToString().StartsWith("PowerPoint") ? ".ppt" : progId.ToString().StartsWith("Word") ? ".doc" : "");
            _Path = null;
            ShowDocument();
        }

        public void Save()
        {
            Save(_Path, true, null, null);
        }

        public void Save(object path, object overwrite, object webUsername, object webPassword)
        {
            if (_Document == null) throw new InvalidOperationException("no document is open");
            string file = path == null ? null : path.ToString();
            if (file == null) throw new ArgumentNullException("path");
            if (File.Exists(file) && file != _Path && !Convert.ToBoolean(overwrite)) throw new IOException("file exists: " + file);
            _DFramerCtlEvents_BeforeDocumentSavedEvent e = new _DFramerCtlEvents_BeforeDocumentSavedEvent(_Document, file, false);
            if (BeforeDocumentSaved != null) BeforeDocumentSaved(this, e);
            if (e.cancel) return;
            _Document.SaveTo(file);
            _Path = file;
        }

        public void Close()
        {
            if (_Document == null) return;
            _DFramerCtlEvents_BeforeDocumentClosedEvent e = new _DFramerCtlEvents_BeforeDocumentClosedEvent(_Document, false);
            if (BeforeDocumentClosed != null) BeforeDocumentClosed(this, e);
            if (e.cancel) return;
            _Document = null;
            _Path = null;
            _View.Text = "";
        }

        /// <summary>
        /// This stub only counts calls and sends nothing to a printer, unlike the viewer's
        /// PrintOut, which prints the active document.
        /// </summary>
        public void PrintOut()
        {
            if (_Document != null) PrintedCopies++;
        }

        /// <summary>
        /// A file command from the viewer's toolbar: its handler may cancel it; a save not
        /// cancelled saves the document.
        /// </summary>
        public void FileCommand(ocFileCommandType item)
        {
            _DFramerCtlEvents_OnFileCommandEvent e = new _DFramerCtlEvents_OnFileCommandEvent(item, false);
            if (OnFileCommand != null) OnFileCommand(this, e);
            if (!e.cancel && item == ocFileCommandType.ocFileCommandSave && IsDirty) Save();
        }

        /// <summary>
        /// Shows the document's text with what was inserted since it was opened.
        /// </summary>
        public void ShowDocument()
        {
            _View.Text = _Document == null ? "" : _Document.Text;
        }

        private OfficeDocument NewDocument(string ext)
        {
            OfficeDocument doc;
            switch (ext.ToLower())
            {
                case ".doc":
                case ".docx":
                case ".rtf":
                    doc = new Microsoft.Office.Interop.Word.Document();
                    break;
                case ".ppt":
                case ".pptx":
                    doc = new Microsoft.Office.Interop.PowerPoint.Presentation();
                    break;
                default:
                    doc = new OfficeDocument();
                    break;
            }
            doc.Changed += delegate { ShowDocument(); };
            return doc;
        }
    }
}
