using System;
using System.Drawing;
using System.Windows.Forms;

namespace JalvoDex
{
    /// <summary>
    /// 图层基类: a click on a selectable layer makes it the active one.
    /// </summary>
    public class ImageLayerBase : Control
    {
        public ImageLayerBase(LayerType layerType)
        {
            LayerType = layerType;
        }

        /// <summary>
        /// 图层类型
        /// </summary>
        public LayerType LayerType { get; }

        /// <summary>
        /// 是否可选中
        /// </summary>
        public bool bCanSelect = true;

        /// <summary>
        /// 是否为当前选中图层
        /// </summary>
        public bool isActive = false;

        /// <summary>
        /// The Graphics of the paint in progress, for DrawRectangle.
        /// </summary>
        private Graphics paintGraphics;

        protected override void OnPaint(PaintEventArgs e)
        {
            paintGraphics = e.Graphics;
            base.OnPaint(e);
        }

        /// <summary>
        /// 画选中框
        /// </summary>
        protected void DrawRectangle()
        {
            paintGraphics.DrawRectangle(Pens.Blue, 0, 0, Width - 1, Height - 1);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (!bCanSelect)
            {
                return;
            }
            ImageLayerBase last = PagerSetting.LastActiveLayer;
            if (last != null && last != this)
            {
                last.isActive = false;
                last.Invalidate();
            }
            isActive = true;
            PagerSetting.LastActiveLayer = this;
            Invalidate();
        }
    }
}
