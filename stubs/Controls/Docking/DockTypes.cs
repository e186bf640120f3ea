// Stand-in (stubs/) for the maker's docking framework: its interface, delegate and enums.
using System;

namespace Prirelin.EldaRo.Controls.Docking
{
    public interface IDockContent
    {
        DockContentHandler DockHandler { get; }
    }

    /// <summary>
    /// Gives the content for a persist string read from a layout, or null to leave it out.
    /// </summary>
    public delegate IDockContent DeserializeDockContent(string persistString);

    [Flags]
    public enum DockAreas
    {
        Float = 1,
        DockLeft = 2,
        DockRight = 4,
        DockTop = 8,
        DockBottom = 16,
        Document = 32
    }

    public enum DockState
    {
        Unknown,
        Float,
        DockTopAutoHide,
        DockLeftAutoHide,
        DockBottomAutoHide,
        DockRightAutoHide,
        Document,
        DockTop,
        DockLeft,
        DockBottom,
        DockRight,
        Hidden
    }

    public enum DocumentStyle
    {
        DockingMdi,
        DockingWindow,
        DockingSdi,
        SystemMdi
    }

    /// <summary>
    /// Closes its content: hides it when the content hides on close, else removes and closes it.
    /// </summary>
    public class DockContentHandler
    {
        private readonly DockContent _Content;

        public DockContentHandler(DockContent content)
        {
            _Content = content;
        }

        public void Close()
        {
            if (_Content.HideOnClose)
            {
                _Content.Hide();
                return;
            }
            if (_Content.DockPanel != null)
            {
                _Content.DockPanel.Remove(_Content);
            }
            _Content.Close();
        }
    }
}
