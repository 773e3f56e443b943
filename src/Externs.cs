/*
 * Imports the Windows spooler's SetDefaultPrinter to change the system default printer by name.
 */
using System.Runtime.InteropServices;

namespace JalvoDex
{
    public class Externs
    {
        [DllImport("winspool.drv", EntryPoint = "SetDefaultPrinter")]
        public static extern bool SetDefaultPrinter(string Name);
    }
}
