using System.Collections.Generic;
using System.Xml.Serialization;

namespace JalvoDex
{
    /// <summary>
    /// XmlInclude lets XmlSerializer write and read the object entries in Layers as these types; a
    /// config type not listed here cannot be serialized.
    /// </summary>
    [XmlInclude(typeof(ImageLayerConfig))]
    [XmlInclude(typeof(TextLayerConfig))]
    [XmlInclude(typeof(LineLayerConfig))]
    [XmlInclude(typeof(BarCodeLayerConfig))]
    public class PrintConfig
    {
        /// <summary>
        /// Typed as object so one list can hold mixed layer kinds; each entry must be one of the
        /// included types.
        /// </summary>
        public List<object> Layers;
        public int PageWidth = 0;
        public int PageHeight = 0;
        public int PagePadding = 0;
    }
    /// <summary>
    /// XmlRoot only names the element when this type is serialized as the document root, not as an
    /// entry in Layers.
    /// </summary>
    [XmlRoot("ImageLayer")]
    public class ImageLayerConfig
    {
        /// <summary>
        /// 图片路径
        /// </summary>
        [XmlAttribute("ImageFilePath")]
        public string ImageFilePath;
        /// <summary>
        /// 宽
        /// </summary>
        [XmlAttribute("Width")]
        public int Width;
        /// <summary>
        /// 高
        /// </summary>
        [XmlAttribute("Height")]
        public int Height;
        /// <summary>
        /// 左
        /// </summary>
        [XmlAttribute("X")]
        public int X;
        /// <summary>
        /// 上
        /// </summary>
        [XmlAttribute("Y")]
        public int Y;
    }
    /// <summary>
    /// 文本图层: read from templates and not drawn; no file reads a member of it.
    /// </summary>
    [XmlRoot("TextLayer")]
    public class TextLayerConfig
    {
    }
    [XmlRoot("LineLayer")]
    public class LineLayerConfig
    {
        /// <summary>
        /// 线宽度
        /// </summary>
        [XmlAttribute("lineWidth")]
        public int lineWidth;
        /// <summary>
        /// 线长度
        /// </summary>
        [XmlAttribute("lineLength")]
        public int lineLength;
        /// <summary>
        /// 线方向
        /// </summary>
        [XmlAttribute("lineDirect")]
        public int lineDirect;
        /// <summary>
        /// 左
        /// </summary>
        [XmlAttribute("X")]
        public int X;
        /// <summary>
        /// 上
        /// </summary>
        [XmlAttribute("Y")]
        public int Y;
    }
    /// <summary>
    /// BarCodeLayer draws CodeType 1 as QR and any other value as Code 128.
    /// </summary>
    [XmlRoot("BarCodeLayer")]
    public class BarCodeLayerConfig
    {
        /// <summary>
        /// 显示文本内容
        /// </summary>
        [XmlAttribute("Content")]
        public string Content;
        /// <summary>
        /// 条码类型 1-二维码 2-一维码
        /// </summary>
        [XmlAttribute("CodeType")]
        public int CodeType;
        /// <summary>
        /// 是否显示文本
        /// </summary>
        [XmlAttribute("IsShowText")]
        public bool IsShowText;
        /// <summary>
        /// 宽
        /// </summary>
        [XmlAttribute("Width")]
        public int Width;
        /// <summary>
        /// 高
        /// </summary>
        [XmlAttribute("Height")]
        public int Height;
        /// <summary>
        /// 左
        /// </summary>
        [XmlAttribute("X")]
        public int X;
        /// <summary>
        /// 上
        /// </summary>
        [XmlAttribute("Y")]
        public int Y;
    }
}
