/*
 * A form that moves with the cursor while the left mouse button is held over its surface, and that
 * allows a transparent back color. A press stores the form's location and the cursor's screen
 * point; each later move offsets that stored location by the cursor's travel.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Prirelin.EldaRo
{
    /// <summary>
    /// 基本窗口重写Form，处理界面的透明.
    /// </summary>
    public class BaseFrom : Form
    {
        //鼠标的或者窗口的坐标
        private Point m_MousePoint, m_LastPoint;
        /// <summary>
        /// 构造函数，启用透明背景色
        /// </summary>
        public BaseFrom()
        {
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            this.m_LastPoint = base.Location;
            this.m_MousePoint = base.PointToScreen(e.Location);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            Point location;
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left)
            {
                location = base.PointToScreen(e.Location);
                // Example: form at (100,100), press at screen (150,120), drag to (160,125):
                // (160-150+100, 125-120+100) gives the new location (110,105).
                location.X -= this.m_MousePoint.X;
                location.Y -= this.m_MousePoint.Y;
                location.X += this.m_LastPoint.X;
                location.Y += this.m_LastPoint.Y;
                base.Location = location;

            }
        }
    }
}
