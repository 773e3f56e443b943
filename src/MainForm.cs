using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace JalvoDex
{
    /// <summary>
    /// 主窗口: shows the label of one template; a click selects a layer.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// Space around the page, in pixels.
        /// </summary>
        private const int pageMargin = 20;

        public MainForm(string templatePath)
        {
            PrintConfig config;
            using (var reader = new StreamReader(templatePath))
            {
                config = (PrintConfig)new XmlSerializer(typeof(PrintConfig)).Deserialize(reader);
            }
            Text = "JalvoDex - " + Path.GetFileName(templatePath);

            // The template's page is in millimetres; the layers' X, Y, Width and Height are pixels.
            PagerSetting.PageWidth = Convert.ToInt32(PagerSetting.MillimeterToPixel(Handle, config.PageWidth, 1));
            PagerSetting.PageHeight = Convert.ToInt32(PagerSetting.MillimeterToPixel(Handle, config.PageHeight, 2));
            PagerSetting.PagePadding = Convert.ToInt32(PagerSetting.MillimeterToPixel(Handle, config.PagePadding, 1));
            var page = new PageLayer(PagerSetting.PageWidth, PagerSetting.PageHeight, PagerSetting.PagePadding);
            page.Location = new Point(pageMargin, pageMargin);
            Controls.Add(page);
            PagerSetting.IsPagerLayerCreated = true;
            ClientSize = new Size(page.Width + pageMargin * 2, page.Height + pageMargin * 2);

            string templateFolder = Path.GetDirectoryName(Path.GetFullPath(templatePath));
            foreach (object entry in config.Layers)
            {
                ImageLayerBase layer;
                if (entry is ImageLayerConfig image)
                {
                    // A relative image path is taken from the template's folder.
                    layer = new ImageLayer(Path.Combine(templateFolder, image.ImageFilePath), image.Width, image.Height);
                    layer.Location = new Point(page.Left + image.X, page.Top + image.Y);
                }
                else if (entry is BarCodeLayerConfig barcode)
                {
                    layer = new BarCodeLayer(barcode.Content, barcode.Width, barcode.Height, barcode.CodeType, barcode.IsShowText);
                    layer.Location = new Point(page.Left + barcode.X, page.Top + barcode.Y);
                }
                else
                {
                    // 线条、文本: read, not drawn; the project has no such layers.
                    continue;
                }
                Controls.Add(layer);
                layer.BringToFront();
            }
        }
    }
}
