/*
 * Holds page-wide static state and two helpers. MillimeterToPixel converts a length to screen
 * pixels using a window's DPI. Translate expands brace placeholders in layer text: {Var01} to
 * {Var20} take the matching property of productEntity, brought in through the static using of
 * DatabaseHelper, and {当前时间} and {当前日期} take the current time or date. When reading a product
 * property throws, a fixed fallback string is put in instead, so a template still renders without
 * data. Placeholders with any other name stay in the text unchanged.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using static JalvoDex.DatabaseHelper;

namespace JalvoDex
{

    public class PagerSetting
    {
        #region 属性
        /// <summary>
        /// These are static, so a single value is shared by every caller in the process.
        /// </summary>
        public static bool IsPagerLayerCreated = false;
        public static int PageWidth = 0;
        public static int PageHeight = 0;
        public static int PagePadding = 0;
        public static ImageLayerBase LastActiveLayer = null;
        #endregion

        #region 方法
        /// <summary>
        /// Pixels equal DPI divided by 25.4, times the length in millimeters.
        /// </summary>
        private const double millimetersPerInch = 25.4;

        /// <summary>
        /// 毫米(长度)转像素
        /// </summary>
        /// <param name="length">长度</param>
        /// <param name="direct">1宽 2高</param>
        /// <returns>像素</returns>
        public static double MillimeterToPixel(IntPtr handle, int length, int direct)
        {
            // The Graphics is only needed to read the DPI of the window's screen, and disposing it
            // releases the device context.
            using (Graphics gh = Graphics.FromHwnd(handle))
            {
                float dpi = gh.DpiX;
                // Any direct value other than 2 uses the horizontal DPI.
                if (direct == 2)
                {
                    dpi = gh.DpiY;
                }
                // At 96 DPI, 100 mm gives 96 / 25.4 * 100 ≈ 377.95 pixels. The result is not
                // rounded, so callers must round or truncate it.
                return (dpi / millimetersPerInch) * length;
            }
        }

		/// <summary>
		/// 翻译{Var01}
		/// </summary>
		/// <param name="source">原始文本</param>
		/// <returns>目标文本</returns>
		public static string Translate(string source)
		{
			// The \w class also matches Chinese characters, which is why {当前时间} is caught by the
			// same pattern.
			Regex translateMatcher = new Regex(@"\{\w+\}");
			// Text with no placeholder is returned unchanged. A null source makes IsMatch throw
			// ArgumentNullException.
			if (!translateMatcher.IsMatch(source))
			{
				return source;
			}
			else
			{
				string ret = source;
				string Var01 = "";
				string Var02 = "";
				string Var03 = "";
				string Var04 = "";
				string Var05 = "";
				string Var06 = "";
				string Var07 = "";
				string Var08 = "";
				string Var09 = "";
				string Var10 = "";
				string Var11 = "";
				string Var12 = "";
				string Var13 = "";
				string Var14 = "";
				string Var15 = "";
				string Var16 = "";
				string Var17 = "";
				string Var18 = "";
				string Var19 = "";
				string Var20 = "";
				// Matches come from the original source and not from ret, so braces inside a
				// substituted value are never expanded again. A repeated placeholder is fully
				// replaced at its first match, and the later match finds nothing left to replace.
				foreach (Match m in translateMatcher.Matches(source))
				{
					// Matching is exact and case-sensitive, so {var01} or any unlisted name falls
					// through and stays in the text.
					switch (m.Value)
					{
						case "{Var01}":
							try
							{
								// A null productEntity throws here and takes the fallback below. A
								// property that returns null makes Replace remove the placeholder
								// entirely.
								Var01 = productEntity.Var01;   //这是从数据库或接口获取的数据
								ret = ret.Replace("{Var01}", Var01);
							}
							catch (Exception)
							{
								// The fallback is the placeholder name without braces, so the
								// layout still shows which field belongs there.
								Var01 = "Var01";
								ret = ret.Replace("{Var01}", Var01);
							}
							break;
						case "{Var02}":
							try
							{
								Var02 = productEntity.Var02;   //这是从数据库或接口获取的数据
								ret = ret.Replace("{Var02}", Var02);
							}
							catch (Exception)
							{
								// Var02 alone falls back to a digit string instead of its own
								// name.
								Var02 = "1234567890";
								ret = ret.Replace("{Var02}", Var02);
							}
							break;
						case "{Var03}":
							try
							{
								Var03 = productEntity.Var03;   //这是从数据库或接口获取的数据
								ret = ret.Replace("{Var03}", Var03);
							}
							catch (Exception)
							{
								Var03 = "Var03";
								ret = ret.Replace("{Var03}", Var03);
							}
							break;
						case "{Var04}":
							try
							{
								Var04 = productEntity.Var04;   //这是从数据库或接口获取的数据
								ret = ret.Replace("{Var04}", Var04);
							}
							catch (Exception)
							{
								Var04 = "Var04";
								ret = ret.Replace("{Var04}", Var04);
							}
							break;
						case "{Var05}":
							try
							{
								Var05 = productEntity.Var05;   //这是从数据库或接口获取的数据
								ret = ret.Replace("{Var05}", Var05);
							}
							catch (Exception)
							{
								Var05 = "Var05";
								ret = ret.Replace("{Var05}", Var05);
							}
							break;
						case "{Var06}":
							try
							{
								Var06 = productEntity.Var06;   //这是从数据库或接口获取的数据
								ret = ret.Replace("{Var06}", Var06);
							}
							catch (Exception)
							{
								Var06 = "Var06";
								ret = ret.Replace("{Var06}", Var06);
							}
							break;
						case "{Var07}":
							try
							{
								Var07 = productEntity.Var07;   //这是从数据库或接口获取的数据
								ret = ret.Replace("{Var07}", Var07);
							}
							catch (Exception)
							{
								Var07 = "Var07";
								ret = ret.Replace("{Var07}", Var07);
							}
							break;
						case "{Var08}":
							try
							{
								Var08 = productEntity.Var08;   //这是从数据库或接口获取的数据
								ret = ret.Replace("{Var08}", Var08);
							}
							catch (Exception)
							{
								Var08 = "Var08";
								ret = ret.Replace("{Var08}", Var08);
							}
							break;
						case "{Var09}":
							try
							{
								Var09 = productEntity.Var09;   //这是从数据库或接口获取的数据
								ret = ret.Replace("{Var09}", Var09);
							}
							catch (Exception)
							{
								Var09 = "Var09";
								ret = ret.Replace("{Var09}", Var09);
							}
							break;
						case "{Var10}":
							try
							{
								Var10 = productEntity.Var10;   //这是从数据库或接口获取的数据
								ret = ret.Replace("{Var10}", Var10);
							}
							catch (Exception)
							{
								Var10 = "Var10";
								ret = ret.Replace("{Var10}", Var10);
							}
							break;
						case "{Var11}":
							try
							{
								Var11 = productEntity.Var11;   //这是从数据库或接口获取的数据
								ret = ret.Replace("{Var11}", Var11);
							}
							catch (Exception)
							{
								Var11 = "Var11";
								ret = ret.Replace("{Var11}", Var11);
							}
							break;
						case "{Var12}":
							try
							{
								Var12 = productEntity.Var12;   //这是从数据库或接口获取的数据
								ret = ret.Replace("{Var12}", Var12);
							}
							catch (Exception)
							{
								Var12 = "Var12";
								ret = ret.Replace("{Var12}", Var12);
							}
							break;
						case "{Var13}":
							try
							{
								Var13 = productEntity.Var13;   //这是从数据库或接口获取的数据
								ret = ret.Replace("{Var13}", Var13);
							}
							catch (Exception)
							{
								Var13 = "Var13";
								ret = ret.Replace("{Var13}", Var13);
							}
							break;
						case "{Var14}":
							try
							{
								Var14 = productEntity.Var14;   //这是从数据库或接口获取的数据
								ret = ret.Replace("{Var14}", Var14);
							}
							catch (Exception)
							{
								Var14 = "Var14";
								ret = ret.Replace("{Var14}", Var14);
							}
							break;
						case "{Var15}":
							try
							{
								Var15 = productEntity.Var15;   //这是从数据库或接口获取的数据
								ret = ret.Replace("{Var15}", Var15);
							}
							catch (Exception)
							{
								Var15 = "Var15";
								ret = ret.Replace("{Var15}", Var15);
							}
							break;
						case "{Var16}":
							try
							{
								Var16 = productEntity.Var16;   //这是从数据库或接口获取的数据
								ret = ret.Replace("{Var16}", Var16);
							}
							catch (Exception)
							{
								Var16 = "Var16";
								ret = ret.Replace("{Var16}", Var16);
							}
							break;
						case "{Var17}":
							try
							{
								Var17 = productEntity.Var17;   //这是从数据库或接口获取的数据
								ret = ret.Replace("{Var17}", Var17);
							}
							catch (Exception)
							{
								Var17 = "Var17";
								ret = ret.Replace("{Var17}", Var17);
							}
							break;
						case "{Var18}":
							try
							{
								Var18 = productEntity.Var18;   //这是从数据库或接口获取的数据
								ret = ret.Replace("{Var18}", Var18);
							}
							catch (Exception)
							{
								Var18 = "Var18";
								ret = ret.Replace("{Var18}", Var18);
							}
							break;
						case "{Var19}":
							try
							{
								Var19 = productEntity.Var19;   //这是从数据库或接口获取的数据
								ret = ret.Replace("{Var19}", Var19);
							}
							catch (Exception)
							{
								Var19 = "Var19";
								ret = ret.Replace("{Var19}", Var19);
							}
							break;
						case "{Var20}":
							try
							{
								Var20 = productEntity.Var20;   //这是从数据库或接口获取的数据
								ret = ret.Replace("{Var20}", Var20);
							}
							catch (Exception)
							{
								Var20 = "Var20";
								ret = ret.Replace("{Var20}", Var20);
							}
							break;
						case "{当前时间}":
							// The time uses 24-hour hours, minutes and seconds, read at the moment
							// of this call.
							ret = ret.Replace("{当前时间}", DateTime.Now.ToString("HH:mm:ss"));
							break;
						case "{当前日期}":
							// The date uses a four-digit year, then month and day, joined by
							// hyphens.
							ret = ret.Replace("{当前日期}", DateTime.Now.ToString("yyyy-MM-dd"));
							break;
					}
				}
				// Once the matches are processed, ret holds every replacement; unknown
				// placeholders are still in it.
				return ret;
			}
		}
        #endregion
    }
}
