/*
 * Static helpers backed by the ASP.NET cache of the current HttpContext: configuration values,
 * HTML templates, scraped hot keywords and questions read from an XML file. Cached entries use an
 * absolute expiry built from the cachetime setting, in hours for settings and templates and in
 * days for the keyword and question lists. Two converters turn text into percent-escaped GB2312
 * bytes and back, and like the parameterised scraper they need no HttpContext.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.IO;
using System.Configuration;
using DotNet;
using System.Xml;
using System.Text.RegularExpressions;

namespace Search
{
    public class LibConst
    {
        public static string get(string key)
        {
            string rs = "";
            // Once cached, the value is served until the absolute expiry, so edits to the setting
            // show only after cachetime hours; TimeSpan.Zero means no sliding expiry.
            if (HttpContext.Current.Cache[key] == null)
            {
                rs = DotNet.Lib.GetString(ConfigurationManager.AppSettings[key]);
                HttpContext.Current.Cache.Insert(key, rs, null, DateTime.Now.AddHours(DotNet.Lib.GetInt(ConfigurationManager.AppSettings["cachetime"])), TimeSpan.Zero);
            }
            else
            {
                rs = DotNet.Lib.GetString(HttpContext.Current.Cache[key]);
            }
            return rs;
        }

        public static string get_templete(string key)
        {
            string rs = "";
            string keys = "templete_" + key;

                System.Text.UTF8Encoding utf8 = new UTF8Encoding(false);
                // MapPath works relative to the current request, so key "header" resolves to
                // header.html in the page's folder; the file is read on every call and its text is
                // stored under the templete_ prefixed key.
                StreamReader ss = new StreamReader(HttpContext.Current.Server.MapPath(key + ".html"), utf8);
                rs = ss.ReadToEnd();
                ss.Close();
                HttpContext.Current.Cache.Insert(keys, rs, null, DateTime.Now.AddHours(DotNet.Lib.GetInt(ConfigurationManager.AppSettings["cachetime"])), TimeSpan.Zero);

            return rs;
        }

        /*获取百度热搜词*/
        public static List<string> get_hot_key(int type)
        {
            List<string> Tags = new List<string>();
            System.Net.WebClient client = new System.Net.WebClient();
            string url = "";
            if (type == 1)
            {
                url = "http://top.baidu.com/buzz/top10.html";
            }
            else if (type == 2)
            {
                url = "http://top.baidu.com/buzz/weekhotspot.html";
            }
            else
            {
                url = "http://top.baidu.com/buzz/top_keyword.html";
            }
            // The download is synchronous, and a network error propagates to the caller as an
            // exception.
            string html = client.DownloadString(url);
            // Captures the text of each link whose opening tag contains wd=, e.g. <a
            // href="s?wd=x">abc</a> yields abc; the lazy .*? stops at the first </a>.
            MatchCollection matchCollection = Regex.Matches(html, "(?<=wd=[^>]*>).*?(?=</a>)", RegexOptions.IgnoreCase);
            foreach (Match m in matchCollection)
            {
                Tags.Add(m.ToString());
            }

            return Tags;
        }

        /*获取百度热搜词20个*/
        public static List<string> get_hot_key()
        {
            string keys = "hotkey_404";
            List<string> Tags = new List<string>();
            if (HttpContext.Current.Cache[keys] == null)
            {
                List<string> Tags_ = get_hot_key(1);
                // Keeps at most the first 20 scraped entries, or fewer if the page returned fewer.
                for (int i = 0; i < 20 && i < Tags_.Count; i++)
                {
                    Tags.Add(Tags_[i]);
                }
                // Unlike the settings and template entries, this expiry counts cachetime in days.
                HttpContext.Current.Cache.Insert(keys, Tags, null, DateTime.Now.AddDays(DotNet.Lib.GetInt(ConfigurationManager.AppSettings["cachetime"])), TimeSpan.Zero);

            }
            else
            {
                Tags = HttpContext.Current.Cache[keys] as List<string>;
            }
            return Tags;
        }

        /*获取侵权内容*/
        // The property's getter is get_del_question; callers read LibConst.del_question.
        public static List<string> del_question
        {
            get
            {
                string keys = "del_404";
                List<string> res = new List<string>();
                if (HttpContext.Current.Cache[keys] == null)
                {
                    XmlDocument xml = new XmlDocument();
                    // With no resolver, external DTDs and entities referenced by the file are not
                    // fetched.
                    xml.XmlResolver = null;
                    xml.Load(HttpContext.Current.Server.MapPath("~/App_Data/del.xml"));
                    // Each q element under the questions root adds its inner text in document
                    // order; a missing file makes Load throw instead of caching an empty list.
                    XmlNodeList nols = xml.SelectNodes("/questions/q");
                    foreach(XmlNode nd in nols)
                    {
                        res.Add(DotNet.Lib.GetString(nd.InnerText));
                    }

                    HttpContext.Current.Cache.Insert(keys, res, null, DateTime.Now.AddDays(DotNet.Lib.GetInt(ConfigurationManager.AppSettings["cachetime"])), TimeSpan.Zero);

                }
                else
                {
                    res = HttpContext.Current.Cache[keys] as List<string>;
                }
                return res;
            }
        }


        //将指定的Gb2312字符编码转为16进制字符值
        //1.利用Encording将string转为byte[]
        //2.利用for将byte[]转为16进制字符值(String)
        public static string StringToHexString(string s)
        {
            Encoding encode = Encoding.GetEncoding("gb2312");//获取将string转化为byte数组的编码
            byte[] b = encode.GetBytes(s);//按照指定编码将string编码转化为byte[] 
            string hexString = string.Empty;
            for (int i = 0; i < b.Length; i++)
            {
                // Every byte is escaped as two hex digits, ASCII too ("A" gives "%41").
                hexString += "%" + b[i].ToString("x2");
            }
            return hexString;
        }

        //将指定的16进制字符值，转为Gb2312字符
        //1.用split断开所有16进制数
        //2.将16进制转为byte
        //3.按Gb2312解码得到字符串
        public static string HexStringToString(string hs)
        {
            Encoding encode = Encoding.GetEncoding("gb2312");
            // Empty entries are dropped, so the leading % of "%41%42" leaves just "41" and "42",
            // read as bytes 0x41 and 0x42 and decoded as "AB"; a token that is not hex throws
            // FormatException, and one above ff throws OverflowException.
            string[] HexCollection = hs.Split(new char[] { '%' }, StringSplitOptions.RemoveEmptyEntries);//将16进制数据断开
            byte[] bit = new byte[HexCollection.Length];//初始化一个与断开的16进制长度相同的byte数组
            for (int i = 0; i < HexCollection.Length; i++)
            {
                bit[i] = Convert.ToByte(HexCollection[i], 16);//以16进制的方式读取为byte
            }
            return encode.GetString(bit);//返回按Gb2312解码成的string
        }
    }
}
