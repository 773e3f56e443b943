/*
 * Holds twenty optional text values, Var01 to Var20, which DatabaseHelper.GetProduct fills by
 * reflection from the columns of the same names. A property left null means the row had NULL
 * there.
 */
namespace JalvoDex
{
    /// <summary>
    /// 产品信息: the values for {Var01}..{Var20}
    /// </summary>
    public class ProductEntity
    {
        /// <summary>
        /// GetProduct looks up each property by "Var" plus a two-digit number, so these names must
        /// keep that form.
        /// </summary>
        public string Var01 { get; set; }
        public string Var02 { get; set; }
        public string Var03 { get; set; }
        public string Var04 { get; set; }
        public string Var05 { get; set; }
        public string Var06 { get; set; }
        public string Var07 { get; set; }
        public string Var08 { get; set; }
        public string Var09 { get; set; }
        public string Var10 { get; set; }
        public string Var11 { get; set; }
        public string Var12 { get; set; }
        public string Var13 { get; set; }
        public string Var14 { get; set; }
        public string Var15 { get; set; }
        public string Var16 { get; set; }
        public string Var17 { get; set; }
        public string Var18 { get; set; }
        public string Var19 { get; set; }
        public string Var20 { get; set; }
    }
}
