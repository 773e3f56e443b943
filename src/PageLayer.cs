/*
 * Paints the paper layer: a white fill over the whole control, plus a gray dashed rectangle that
 * marks the area inset by PagePadding on every side. The constructor clears bCanSelect for this
 * layer.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace JalvoDex
{
    public class PageLayer : ImageLayerBase
    {
        public PageLayer(int width, int height, int padding)
            : base(LayerType.Paper)
        {
            this.Width = width;
            this.Height = height;
            PagePadding =padding;
            bCanSelect = false;
        }
        /// <summary>
        /// 内边距
        /// </summary>
        public int PagePadding
        {
            get;
            set;
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle r = new Rectangle(0, 0, this.Width, this.Height);
            // For example, a 400 by 300 page with padding 10 gives an inner rectangle at (10,10)
            // sized 380 by 280. Padding above half a side makes the size negative.
            Rectangle r1 = new Rectangle(PagePadding, PagePadding, this.Width - PagePadding * 2, this.Height - PagePadding * 2);
            using (Brush b = new SolidBrush(Color.White))
            {
                e.Graphics.FillRectangle(b, r);
            }
            using (Pen p = new Pen(Color.Gray, 1f))
            {
                p.DashStyle = DashStyle.Custom;
                // The pattern is in pen-width units, so with a 1-pixel pen it draws 5-pixel dashes
                // with 5-pixel gaps.
                p.DashPattern = new[] { 5f, 5f };
                e.Graphics.DrawRectangle(p, r1);
            }
        }
    }
}
