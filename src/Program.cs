using System;
using System.Windows.Forms;

namespace JalvoDex
{
    static class Program
    {
        /// <summary>
        /// 用法: JalvoDex.exe TEMPLATE.xml [PRODUCT_CODE]
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: JalvoDex.exe TEMPLATE.xml [PRODUCT_CODE]");
                return 2;
            }
            // The product is read before the layers are built, so their placeholders take its values.
            if (args.Length > 1)
            {
                DatabaseHelper.productEntity = DatabaseHelper.GetProduct(args[1]);
            }
            Application.EnableVisualStyles();
            Application.Run(new MainForm(args[0]));
            return 0;
        }
    }
}
