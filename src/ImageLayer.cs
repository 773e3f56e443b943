/*
 * Shows a picture file as a layer. The file is loaded once in the constructor, and each paint
 * clears to transparent and draws the image stretched to the layer size. An outline is added while
 * the layer is active.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace JalvoDex
{
    public class ImageLayer  : ImageLayerBase
    {
        public ImageLayer(string imgPath, int width, int height)
            : base(LayerType.Image)
        {
            this.Width = width;
            this.Height = height;
            // Image.FromFile throws if the path is missing or is not an image, and it keeps the
            // file locked while the Image is alive.
            Image = Image.FromFile(imgPath);
            ImagePath = imgPath;
        }

        public Image Image
        {
            get;
            set;
        }

        public string ImagePath
        {
            get;
            set;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.InterpolationMode = InterpolationMode.High;
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.Clear(Color.Transparent);
            g.DrawImage(Image, 0, 0, this.Width, this.Height);
            if (isActive)
            {
                DrawRectangle();
            }
        }
    }
}
