using System;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;

using System.Drawing.Drawing2D;
namespace ACtool
{
    class processing_text    //数据处理
    {
        #region 编码 
        /// <summary>  
        /// GB2312转换成UTF8  
        /// </summary>  
        public static string gb2312_utf8(string text)
        {
            //声明字符集   
            System.Text.Encoding gb2312, utf8;
            //gb2312   
            gb2312 = System.Text.Encoding.GetEncoding("gb2312");
            //utf8   
            utf8 = System.Text.Encoding.GetEncoding("utf-8");
            byte[] gb;
            gb = gb2312.GetBytes(text);
            gb = System.Text.Encoding.Convert(gb2312, utf8, gb);
            //返回转换后的字符   
            return utf8.GetString(gb);
        }

        /// <summary>  
        /// UTF8转换成GB2312  
        /// </summary>  
        public static string utf8_gb2312(string text)
        {
            //声明字符集   
            System.Text.Encoding utf8, gb2312;
            //utf8   
            utf8 = System.Text.Encoding.GetEncoding("utf-8");
            //gb2312   
            gb2312 = System.Text.Encoding.GetEncoding("gb2312");
            byte[] utf;
            utf = utf8.GetBytes(text);
            utf = System.Text.Encoding.Convert(utf8, gb2312, utf);
            //返回转换后的字符   
            return gb2312.GetString(utf);
        }
        #endregion
        /// <summary>  
        /// 特殊字符检测  
        /// </summary>  
        /// <param name="strCharacter">字符：;,.（）</param>  
        /// <param name="charstr">str</param>  
        /// <returns>特殊字符true 没有特殊字符false</returns>  
        public static bool Special_character_detection(string strCharacter, string charstr)
        {
            // Spaces are never counted as special, even if strCharacter contains one.
            charstr = charstr.Replace(" ", "");
            for (int i = 0; i < charstr.Length; i++)
            {
                if (strCharacter.IndexOf(charstr.Substring(i, 1)) > -1)
                {
                    return true; ;
                }
            }

            return false; ;
        }
        /// <summary>
        /// 特殊字符替换 
        /// </summary>
        public static string Special_character_replace_16(string strCharacter)
        {
            // Each character becomes a fixed token, and the commas go first because none of the
            // tokens contain a comma.
            strCharacter = strCharacter.Replace(",", "0x1111");
            strCharacter = strCharacter.Replace(" ", "0x2222");
            strCharacter = strCharacter.Replace(">", "0x3333");
            strCharacter = strCharacter.Replace("<", "0x4444");
            strCharacter = strCharacter.Replace("&", "0x5555");
            strCharacter = strCharacter.Replace("^", "0x6666");
            return strCharacter;
        }
        /// <summary>
        /// uptime格式转换
        /// </summary>
        /// <param name="strUptime">uptime 5 days, 13:11</param>
        /// <returns>5 D 13:11</returns>
        public static string Uptime_To_Minutes(string strUptime)
        {
            // Double spaces and the comma after the days are dropped before the unit words are
            // swapped, and "days" is swapped before "day", so a plural never leaves a stray "s"
            // behind.
            strUptime = strUptime.Replace("  ", "").Replace(",", "").Replace("days", "D").Replace("day", "D");

            string wkPingUpTime = "";
            if (strUptime.IndexOf("min") > -1)//分
            {
                if (strUptime.IndexOf("D") > -1)
                {
                    strUptime = strUptime.Replace("min", "");
                    // A minutes-only count after the day marker goes in as hours 0, e.g. "2 D
                    // 5min" becomes "2 D 0: 5 ", which the last step tidies to "2 D 0:5".
                    wkPingUpTime = strUptime.Split('D')[0] + "D 0:" + strUptime.Split('D')[1];
                }
                else
                {
                    // With no day part, minutes alone become "0:" plus the count, e.g. "7 min"
                    // gives "0:7".
                    wkPingUpTime = "0:" + strUptime.Replace("min", "");
                }

            }
            else if (strUptime.IndexOf(":") > -1)//时
            {
                if (strUptime.IndexOf("D") > -1)
                {
                    wkPingUpTime = strUptime;
                }
                else
                {
                    wkPingUpTime = strUptime;
                }
            }
            else
            {
                wkPingUpTime = strUptime;
            }
            // Every space is removed first, then the marker gets exactly one space on each side,
            // so "5 D 13:11" comes out as "5 D 13:11".
            return wkPingUpTime.Replace(" ", "").Replace("D", " D ");
        }
        /// <summary>
        ///返回指定字符串之间的一段字符串
        /// </summary>
        public static string Between(string str, string leftstr, string rightstr)
        {
            // When leftstr is absent there is nothing between the markers.
            if (str.IndexOf(leftstr) == -1) return "";
            int intChar = str.IndexOf(leftstr) + leftstr.Length;
            // Throws when rightstr is not found after the left marker, because the length becomes
            // negative.
            string sss = str.Substring(intChar, str.IndexOf(rightstr, intChar) - intChar);
            return sss;
        }

        #region 获取当前时间
        /// <summary>
        /// 获取当前时间
        /// </summary>
        /// <returns>格式：2014-08-05 21:43:48:000</returns>
        public static string GetCurrentTime()
        {
            DateTime currentTime = new System.DateTime();
            currentTime = System.DateTime.Now;          
            // Milliseconds follow a colon, not a dot, e.g. "2014-08-05 21:43:48:000".
            return currentTime.ToString("yyyy-MM-dd HH:mm:ss:fff"); //年-月-日 时:分:秒:毫秒
        } 
        #endregion
    }
}
