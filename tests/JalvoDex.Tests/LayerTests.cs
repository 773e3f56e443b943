/*
 * Exercises the label code from end to end: placeholder translation, barcode, page and image
 * rendering, click selection, template XML round trips, millimetre conversion, MainForm built from
 * a template, and the PostgreSQL product lookup. Layers are rendered off screen and their pixels
 * are checked, and barcodes are decoded back with ZXing. Each test sets the static productEntity
 * or LastActiveLayer itself before relying on it, because those values carry over from earlier
 * tests.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using Npgsql;
using Xunit;
using ZXing;

// PagerSetting and DatabaseHelper.productEntity are static: no test runs beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JalvoDex.Tests
{
    public class LayerTests
    {
        static Bitmap Draw(Control layer)
        {
            // Renders the control at its own size without showing it, so pixel coordinates match
            // layer coordinates.
            var bitmap = new Bitmap(layer.Width, layer.Height);
            layer.DrawToBitmap(bitmap, new Rectangle(0, 0, layer.Width, layer.Height));
            return bitmap;
        }

        /// <summary>A 4x2 image, red on the left half and green on the right.</summary>
        static string WriteImage(string path)
        {
            using (var bitmap = new Bitmap(4, 2))
            {
                // Columns 0 and 1 are red and columns 2 and 3 are lime, so after any stretch the
                // left half stays red and the right half lime.
                for (int x = 0; x < 4; x++)
                    for (int y = 0; y < 2; y++)
                        bitmap.SetPixel(x, y, x < 2 ? Color.Red : Color.Lime);
                bitmap.Save(path);
            }
            return path;
        }

        /// <summary>
        /// OnClick is protected, so it is invoked by reflection; this runs the same selection logic
        /// as a real click, with no window or mouse.
        /// </summary>
        static void Click(Control layer) =>
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(layer, new object[] { EventArgs.Empty });

        [Fact]
        public void TranslateFillsPlaceholdersFromProductOrFallbacks()
        {
            // Var02 is unset on a product that exists, so it is expected to translate to empty
            // text rather than to its fallback.
            DatabaseHelper.productEntity = new ProductEntity { Var01 = "A1", Var20 = "Z" };
            Assert.Equal("A1-Z-", PagerSetting.Translate("{Var01}-{Var20}-{Var02}"));
            // With no product, the expected fallbacks are the placeholder name for Var01 and Var20
            // and 1234567890 for Var02; unknown braces stay as written.
            DatabaseHelper.productEntity = null;
            Assert.Equal("Var01 1234567890 Var20 {Other}", PagerSetting.Translate("{Var01} {Var02} {Var20} {Other}"));
            Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), PagerSetting.Translate("{当前日期}"));
            // The time is checked only by its HH:mm:ss shape, since its seconds move.
            Assert.Matches(@"^\d\d:\d\d:\d\d$", PagerSetting.Translate("{当前时间}"));
            Assert.Equal("plain text", PagerSetting.Translate("plain text"));
        }

        [Fact]
        public void BarCodeLayerDrawsQrAndCode128()
        {
            // PureBarcode tells ZXing that the bitmap holds nothing but the barcode, so it does
            // not search for one.
            var reader = new BarcodeReader { Options = { PureBarcode = true } };
            DatabaseHelper.productEntity = new ProductEntity { Var01 = "P-0001" };
            // CodeType 1 is expected to give a QR code; {Var01} is translated before encoding, so
            // the code holds P-0001.
            Result qr = reader.Decode(Draw(new BarCodeLayer("{Var01}", 120, 120, 1, false)));
            Assert.Equal(BarcodeFormat.QR_CODE, qr.BarcodeFormat);
            Assert.Equal("P-0001", qr.Text);
            // A product without the value leaves nothing to encode: the layer stays blank.
            DatabaseHelper.productEntity = new ProductEntity();
            Assert.Null(Record.Exception(() => Draw(new BarCodeLayer("{Var01}", 120, 120, 1, false))));
            DatabaseHelper.productEntity = null;
            // CodeType 2 is expected to give Code 128, and the text shown under the bars must not
            // stop the decode.
            Result code128 = reader.Decode(Draw(new BarCodeLayer("{Var02}", 240, 60, 2, true)));
            Assert.Equal(BarcodeFormat.CODE_128, code128.BarcodeFormat);
            Assert.Equal("1234567890", code128.Text);
        }

        [Fact]
        public void PageLayerIsWhiteWithDashedFrameAtPadding()
        {
            // A 200x100 page with padding 10: the gray dashed frame runs from x = 10 to 190 and y
            // = 10 to 90, and every other pixel is white.
            var page = new PageLayer(200, 100, 10);
            Bitmap bitmap = Draw(page);
            int white = Color.White.ToArgb(), gray = Color.Gray.ToArgb();
            Assert.Equal(white, bitmap.GetPixel(5, 5).ToArgb());
            Assert.Equal(white, bitmap.GetPixel(100, 50).ToArgb());
            Assert.Equal(gray, bitmap.GetPixel(12, 10).ToArgb());
            // On the top edge, x = 12 lies on a dash and x = 17 in a gap.
            Assert.Equal(white, bitmap.GetPixel(17, 10).ToArgb());
            Assert.Equal(gray, bitmap.GetPixel(10, 16).ToArgb());
            Assert.Equal(gray, bitmap.GetPixel(190, 90).ToArgb());
            Assert.False(page.bCanSelect);
        }

        [Fact]
        public void ImageLayerStretchesImageAndFramesWhenActive()
        {
            // The 4x2 image is stretched to 40x20, so each source pixel covers 10x10: x = 8 falls
            // in red column 0 and x = 32 in lime column 3.
            var layer = new ImageLayer(WriteImage(Path.GetTempFileName() + ".png"), 40, 20);
            Bitmap bitmap = Draw(layer);
            Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(8, 15).ToArgb());
            Assert.Equal(Color.Lime.ToArgb(), bitmap.GetPixel(32, 15).ToArgb());
            // The top row is not blue while the layer is inactive; once isActive is set, the next
            // paint adds the blue selection frame over it.
            Assert.NotEqual(Color.Blue.ToArgb(), bitmap.GetPixel(5, 0).ToArgb());
            layer.isActive = true;
            Assert.Equal(Color.Blue.ToArgb(), Draw(layer).GetPixel(5, 0).ToArgb());
        }

        [Fact]
        public void ClickSelectsLayerAndDeactivatesPreviousButNeverThePage()
        {
            string image = WriteImage(Path.GetTempFileName() + ".png");
            var first = new ImageLayer(image, 10, 10);
            var second = new ImageLayer(image, 10, 10);
            var page = new PageLayer(50, 50, 5);
            // Cleared so that a layer left active by another test is not the one being
            // deactivated.
            PagerSetting.LastActiveLayer = null;
            Click(first);
            Assert.True(first.isActive);
            Click(second);
            // The page's bCanSelect is false, so its click returns early: second stays active and
            // LastActiveLayer is not replaced.
            Click(page);
            Assert.False(first.isActive);
            Assert.True(second.isActive);
            Assert.False(page.isActive);
            Assert.Same(second, PagerSetting.LastActiveLayer);
        }

        [Fact]
        public void PrintConfigRoundTripsAllLayerKinds()
        {
            var config = new PrintConfig
            {
                PageWidth = 100,
                PageHeight = 50,
                PagePadding = 3,
                Layers = new List<object>
                {
                    new ImageLayerConfig { ImageFilePath = "logo.png", Width = 30, X = 4 },
                    new TextLayerConfig(),
                    new LineLayerConfig { lineLength = 80, lineDirect = 2 },
                    new BarCodeLayerConfig { Content = "{Var01}", CodeType = 1, IsShowText = true, Y = 7 },
                }
            };
            var serializer = new XmlSerializer(typeof(PrintConfig));
            var writer = new StringWriter();
            serializer.Serialize(writer, config);
            // Because Layers is a list of object, each entry is written as an anyType element
            // whose xsi:type names its class; this is the attribute form the MainForm template
            // below uses.
            Assert.Contains("<anyType xsi:type=\"BarCodeLayerConfig\" Content=\"{Var01}\" CodeType=\"1\"", writer.ToString());

            var read = (PrintConfig)serializer.Deserialize(new StringReader(writer.ToString()));
            Assert.Equal(new[] { 100, 50, 3 }, new[] { read.PageWidth, read.PageHeight, read.PagePadding });
            var image = Assert.IsType<ImageLayerConfig>(read.Layers[0]);
            Assert.Equal(("logo.png", 30, 4), (image.ImageFilePath, image.Width, image.X));
            Assert.IsType<TextLayerConfig>(read.Layers[1]);
            Assert.Equal(80, Assert.IsType<LineLayerConfig>(read.Layers[2]).lineLength);
            var barcode = Assert.IsType<BarCodeLayerConfig>(read.Layers[3]);
            Assert.Equal(("{Var01}", 1, true, 7), (barcode.Content, barcode.CodeType, barcode.IsShowText, barcode.Y));
        }

        [Fact]
        public void MillimeterToPixelUsesWindowDpi()
        {
            using (var form = new Form())
            using (Graphics graphics = Graphics.FromHwnd(form.Handle))
            {
                // 254 mm is exactly 10 inches and 127 mm exactly 5, so the results should be 10
                // times DpiX and 5 times DpiY, with 1 selecting the horizontal DPI and 2 the
                // vertical.
                Assert.Equal(graphics.DpiX * 10, PagerSetting.MillimeterToPixel(form.Handle, 254, 1), 3);
                Assert.Equal(graphics.DpiY * 5, PagerSetting.MillimeterToPixel(form.Handle, 127, 2), 3);
            }
        }

        [Fact]
        public void MainFormShowsTemplatePageAndLayers()
        {
            // MainForm resolves a relative ImageFilePath against the template's folder, so
            // logo.png is written beside the template in a fresh folder.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            WriteImage(Path.Combine(folder, "logo.png"));
            string template = Path.Combine(folder, "label.xml");
            File.WriteAllText(template,
                "<PrintConfig xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"><Layers>" +
                "<anyType xsi:type=\"ImageLayerConfig\" ImageFilePath=\"logo.png\" Width=\"40\" Height=\"20\" X=\"5\" Y=\"6\" />" +
                "<anyType xsi:type=\"BarCodeLayerConfig\" Content=\"{Var02}\" CodeType=\"2\" Width=\"90\" Height=\"30\" X=\"50\" Y=\"7\" />" +
                "<anyType xsi:type=\"LineLayerConfig\" lineWidth=\"1\" lineLength=\"60\" lineDirect=\"1\" X=\"5\" Y=\"40\" />" +
                "</Layers><PageWidth>50</PageWidth><PageHeight>30</PageHeight><PagePadding>2</PagePadding></PrintConfig>");
            DatabaseHelper.productEntity = null;

            using (var form = new MainForm(template))
            using (Graphics graphics = Graphics.FromHwnd(form.Handle))
            {
                var page = form.Controls.OfType<PageLayer>().Single();
                // Millimetres become pixels as DPI times mm divided by 25.4, rounded by
                // Convert.ToInt32; at 96 DPI a 50 mm width gives 188.98, so 189.
                Assert.Equal(Convert.ToInt32(graphics.DpiX * 50 / 25.4), page.Width);
                Assert.Equal(Convert.ToInt32(graphics.DpiY * 30 / 25.4), page.Height);
                Assert.Equal(Convert.ToInt32(graphics.DpiX * 2 / 25.4), page.PagePadding);
                Assert.Equal((page.Width, page.Height, page.PagePadding), (PagerSetting.PageWidth, PagerSetting.PageHeight, PagerSetting.PagePadding));
                Assert.True(PagerSetting.IsPagerLayerCreated);

                var image = form.Controls.OfType<ImageLayer>().Single();
                // X and Y are pixel offsets from the page's top-left corner.
                Assert.Equal(new Rectangle(page.Left + 5, page.Top + 6, 40, 20), image.Bounds);
                var barcode = form.Controls.OfType<BarCodeLayer>().Single();
                Assert.Equal(new Rectangle(page.Left + 50, page.Top + 7, 90, 30), barcode.Bounds);
                Assert.Equal("1234567890", barcode.Content);
                // MainForm skips the line entry, so only the page, image and barcode controls
                // exist.
                Assert.Equal(3, form.Controls.Count);
                // Each layer is brought to front after it is added; index 0 is the front, so the
                // page, added first, ends at index 2.
                Assert.Equal(2, form.Controls.GetChildIndex(page));
            }
        }

        [Fact]
        public void DatabaseHelperReadsProductByCode()
        {
            // Needs the JalvoDex connection string to reach a database with a Product table;
            // deleting the code first lets the test run again without a duplicate row.
            using (var connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["JalvoDex"].ConnectionString))
            using (var command = new NpgsqlCommand(
                "DELETE FROM Product WHERE ProductCode = @code; INSERT INTO Product (ProductCode, Var01, Var20) VALUES (@code, @var01, @var20)", connection))
            {
                command.Parameters.AddWithValue("code", "TEST-1");
                command.Parameters.AddWithValue("var01", "Green tea");
                command.Parameters.AddWithValue("var20", "Box");
                connection.Open();
                command.ExecuteNonQuery();
            }
            DatabaseHelper.productEntity = DatabaseHelper.GetProduct("TEST-1");
            // Var02 was not inserted, so its column is NULL and Translate yields an empty segment
            // there.
            Assert.Equal("Green tea/Box/", PagerSetting.Translate("{Var01}/{Var20}/{Var02}"));
            Assert.Null(DatabaseHelper.GetProduct("NO-SUCH-CODE"));
        }

        [Fact]
        public void SetDefaultPrinterRunsThroughStandIn()
        {
            // Checks only that SetDefaultPrinter reports success for this name.
            Assert.True(Externs.SetDefaultPrinter("Label printer"));
        }
    }
}
