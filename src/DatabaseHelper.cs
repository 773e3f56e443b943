/*
 * Loads one product row from PostgreSQL by its code and copies its Var01 to Var20 columns into a
 * ProductEntity. Program stores the result in the static productEntity before MainForm builds its
 * layers, and PagerSetting.Translate reads the values from there.
 */
using System.Configuration;
using Npgsql;

namespace JalvoDex
{
    public class DatabaseHelper
    {
        /// <summary>
        /// 当前产品, read by PagerSetting.Translate; null when there is none.
        /// </summary>
        public static ProductEntity productEntity = null;

        /// <summary>
        /// 按产品编码读取产品; null when no row has that code.
        /// </summary>
        public static ProductEntity GetProduct(string productCode)
        {
            string connectionString = ConfigurationManager.ConnectionStrings["JalvoDex"].ConnectionString;
            using (var conn = new NpgsqlConnection(connectionString))
            using (var cmd = new NpgsqlCommand("SELECT * FROM Product WHERE ProductCode = @code", conn))
            {
                cmd.Parameters.AddWithValue("code", productCode);
                conn.Open();
                using (var reader = cmd.ExecuteReader())
                {
                    // Only the first matching row is used; any further rows with the same code are
                    // ignored.
                    if (!reader.Read())
                    {
                        return null;
                    }
                    var product = new ProductEntity();
                    for (int i = 1; i <= 20; i++)
                    {
                        // ToString("00") pads to two digits, so i = 7 gives "Var07", which names
                        // both the column and the ProductEntity property.
                        string name = "Var" + i.ToString("00");
                        int column = reader.GetOrdinal(name);
                        // A SQL NULL becomes a null property; any other value is read as text.
                        typeof(ProductEntity).GetProperty(name).SetValue(product, reader.IsDBNull(column) ? null : reader.GetString(column));
                    }
                    return product;
                }
            }
        }
    }
}
