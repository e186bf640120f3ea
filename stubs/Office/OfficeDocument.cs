// Stand-in (stubs/) for an Office document: the opened file's bytes and a list of what was
// inserted; an insert marks it dirty, and saving writes the bytes and one line per insert.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace OfficeCtrl
{
    public class OfficeDocument
    {
        public byte[] Content = new byte[0];
        public readonly List<string> Inserted = new List<string>();
        public bool Dirty;
        public event System.EventHandler Changed;

        public void Insert(string what)
        {
            Inserted.Add(what);
            Dirty = true;
            if (Changed != null) Changed(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Writes the opened bytes and then one bracketed line per insert, not the Office file
        /// format that Office's own save writes.
        /// </summary>
        public void SaveTo(string path)
        {
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                fs.Write(Content, 0, Content.Length);
                foreach (string item in Inserted)
                {
                    byte[] line = Encoding.UTF8.GetBytes("\n[" + item + "]");
                    fs.Write(line, 0, line.Length);
                }
            }
            Dirty = false;
        }

        public string Text
        {
            get
            {
                StringBuilder sb = new StringBuilder(Encoding.UTF8.GetString(Content));
                foreach (string item in Inserted) sb.Append("\r\n[" + item + "]");
                return sb.ToString();
            }
        }
    }

    public enum ocFileCommandType
    {
        ocFileCommandNew,
        ocFileCommandOpen,
        ocFileCommandClose,
        ocFileCommandSave,
        ocFileCommandSaveAs,
        ocFileCommandPrint
    }
}

namespace Microsoft.Office.Core
{
    public enum MsoTriState
    {
        msoTrue = -1,
        msoFalse = 0,
        msoCTrue = 1
    }
}

namespace Microsoft.Office.Interop.Word
{
    public class Document : OfficeCtrl.OfficeDocument
    {
        public Document()
        {
            Background = new Shape(this);
            Shapes = new Shapes(this);
        }

        public Shape Background { get; private set; }
        public Shapes Shapes { get; private set; }
    }

    public class Shape
    {
        public Shape(OfficeCtrl.OfficeDocument doc)
        {
            Fill = new FillFormat(doc);
        }

        public FillFormat Fill { get; private set; }
    }

    public class FillFormat
    {
        private readonly OfficeCtrl.OfficeDocument _Doc;

        public FillFormat(OfficeCtrl.OfficeDocument doc)
        {
            _Doc = doc;
        }

        public void UserPicture(string pictureFile)
        {
            _Doc.Insert("background " + pictureFile);
        }
    }

    public class Shapes
    {
        private readonly Document _Doc;

        public Shapes(Document doc)
        {
            _Doc = doc;
        }

        /// <summary>
        /// Records only the file name as an insert and returns a new, empty shape; link, position,
        /// size and anchor are ignored, unlike Word, which places the picture by them.
        /// </summary>
        public Shape AddPicture(string fileName, ref object linkToFile, ref object saveWithDocument, ref object left, ref object top, ref object width, ref object height, ref object anchor)
        {
            _Doc.Insert("picture " + fileName);
            return new Shape(_Doc);
        }

        public Shape AddOLEObject(ref object classType, ref object fileName, ref object linkToFile, ref object displayAsIcon, ref object iconFileName, ref object iconIndex, ref object iconLabel, ref object left, ref object top, ref object width, ref object height, ref object anchor)
        {
            _Doc.Insert("object " + fileName);
            return new Shape(_Doc);
        }
    }
}

namespace Microsoft.Office.Interop.PowerPoint
{
    using Microsoft.Office.Core;

    public enum PpSlideLayout
    {
        ppLayoutTitle = 1,
        ppLayoutText = 2,
        ppLayoutBlank = 12
    }

    /// <summary>
    /// A presentation: an opened file with content is one slide, and each added slide one more.
    /// The window's selection is the last slide.
    /// </summary>
    public class Presentation : OfficeCtrl.OfficeDocument
    {
        public Presentation()
        {
            Slides = new Slides(this);
        }

        public Slides Slides { get; private set; }
    }

    public class Slides
    {
        private readonly Presentation _Ppt;
        private int _Added;

        public Slides(Presentation ppt)
        {
            _Ppt = ppt;
            Application = new Application(ppt);
        }

        public int Count
        {
            // Counts one slide for any non-empty opened file plus each added one, whereas
            // PowerPoint counts the slides actually in the presentation.
            get { return (_Ppt.Content.Length > 0 ? 1 : 0) + _Added; }
        }

        public Application Application { get; private set; }

        /// <summary>
        /// Returns null instead of the new slide that PowerPoint returns; index and layout only go
        /// into the insert text.
        /// </summary>
        public object Add(int index, PpSlideLayout layout)
        {
            _Added++;
            _Ppt.Insert("slide " + index + " " + layout);
            return null;
        }
    }

    public class Application
    {
        public Application(Presentation ppt)
        {
            ActiveWindow = new DocumentWindow(ppt);
        }

        public DocumentWindow ActiveWindow { get; private set; }
    }

    public class DocumentWindow
    {
        public DocumentWindow(Presentation ppt)
        {
            Selection = new Selection(ppt);
        }

        public Selection Selection { get; private set; }
    }

    public class Selection
    {
        public Selection(Presentation ppt)
        {
            SlideRange = new SlideRange(ppt);
        }

        public SlideRange SlideRange { get; private set; }
    }

    public class SlideRange
    {
        public SlideRange(Presentation ppt)
        {
            Background = new ShapeRange(ppt);
            Shapes = new Shapes(ppt);
        }

        public ShapeRange Background { get; private set; }
        public Shapes Shapes { get; private set; }
    }

    public class ShapeRange
    {
        public ShapeRange(Presentation ppt)
        {
            Fill = new Microsoft.Office.Interop.Word.FillFormat(ppt);
        }

        public Microsoft.Office.Interop.Word.FillFormat Fill { get; private set; }
    }

    public class Shapes
    {
        private readonly Presentation _Ppt;

        public Shapes(Presentation ppt)
        {
            _Ppt = ppt;
        }

        public object AddPicture(string fileName, MsoTriState linkToFile, MsoTriState saveWithDocument, float left, float top, float width, float height)
        {
            _Ppt.Insert("picture " + fileName);
            return null;
        }

        public object AddOLEObject(float left, float top, float width, float height, string className, string fileName, MsoTriState displayAsIcon, string iconFileName, int iconIndex, string iconLabel, MsoTriState link)
        {
            _Ppt.Insert("object " + fileName);
            return null;
        }
    }
}
