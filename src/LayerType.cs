namespace JalvoDex
{
    /// <summary>
    /// 图层类型
    /// </summary>
    public enum LayerType
    {
        Paper,
        Image,
        BarCode
    }
}
