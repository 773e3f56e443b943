/*
 * Static fields shared across the program: a start and end time, a customer code, and two
 * selections kept as strings.
 */
using System;

namespace JalvoDex
{
    public class Global
    {
        public static DateTime startDate;
        public static DateTime endTime;
        public static string customerCode = "C1234567";
        public static string cbTemplate_SelectedIndex = null;
        public static string dataGridViewSelectedIndex = null;
    }
}
