/*
 * Draws a barcode as a layer. The constructor keeps the raw template text in VarContent and stores
 * the text with placeholders expanded by PagerSetting.Translate in Content. Each paint encodes
 * Content with ZXing and stretches the bitmap to the layer's size. CodeType 1 gives a UTF-8 QR
 * code; every other value gives Code 128. Because Content is computed only once, a time or date
 * placeholder keeps the value it had when the layer was built, until Content is set again.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ZXing;
using ZXing.Common;
using ZXing.Rendering;

namespace JalvoDex
{
    public class BarCodeLayer : ImageLayerBase
    {
        public BarCodeLayer(string content, int width, int height, int codetype, bool show)
            : base(LayerType.BarCode)
        {
            this.Width = width;
            this.Height = height;
            VarContent = content;
            CodeType = codetype;
            // Translate runs only here, so changing VarContent later does not update Content.
            Content = PagerSetting.Translate(content);
            IsShowText = show;
        }
        public string VarContent { get; set; }
        /// <summary>
        /// 条码内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        ///条码类型 1-二维码 2-一维码
        /// </summary>
        public int CodeType { get; set; }

        /// <summary>
        /// 是否显示二维码文本
        /// </summary>
        public bool IsShowText { get; set; }



        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            BarcodeFormat format;
            EncodingOptions options;

            // Any CodeType other than 1, including 0 or 2, falls through to Code 128.
            if (CodeType==1)
            {
                format = BarcodeFormat.QR_CODE;
                options = new ZXing.QrCode.QrCodeEncodingOptions
                {
                    Height = this.Height,
                    Width = this.Width,
                    Margin = 0,
                    CharacterSet = "UTF-8",
                    PureBarcode = !IsShowText //设置不上下出现条码含义的数字
                };
            }
            else
            {
                format = BarcodeFormat.CODE_128;
                options = new EncodingOptions
                {
                    Height = this.Height,
                    Width = this.Width,
                    Margin = 0,
                    PureBarcode = !IsShowText //设置不上下出现条码含义的数字
                };
            }

            var wr = new BarcodeWriter();
            wr.Format = format;
            wr.Options = options;
            wr.Renderer = new BitmapRenderer();
            // ZXing throws when Content cannot be encoded, e.g. empty text or Code 128 with
            // characters outside its set; such a layer stays blank.
            try
            {
                // A new bitmap is made on every paint, so the using block disposes it as soon as
                // it has been drawn.
                using (var barcodeBitmap = wr.Write(Content))
                {
                    // Drawing into a Width by Height rectangle scales the bitmap to the layer
                    // bounds whatever size the writer produced.
                    e.Graphics.DrawImage(barcodeBitmap, 0, 0, Width, Height);
                }
            }
            catch (ArgumentException)
            {
            }
        }
    }
}
