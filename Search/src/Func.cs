/*
 * Decides whether a URL or a piece of text should be filtered, matching URLs against substrings
 * read from an XML file and text against a shared keyword list.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace Search.Func
{
    public class Func
    {
        public static List<string> get_filter_url()
        {
            List<String> lt = new List<string>();

            XmlDocument doc = new XmlDocument();
            // Without a resolver the loader does not fetch external resources that the file refers
            // to.
            doc.XmlResolver = null;
            doc.Load(HttpContext.Current.Server.MapPath("~/App_Data/FilterUrl.xml"));
            XmlNodeList nodes = doc.SelectNodes("/urls/url");
            foreach (XmlNode node in nodes)
            {
                lt.Add(DotNet.Lib.GetString(node.InnerText));
            }
            

            return lt;
        }

        public static bool is_filter_url(String url)
        {
            // The file is read again on each call, and an empty list means no URL matches.
            List<string> filter_url = get_filter_url();

            foreach (string s in filter_url)
            {
                if (url.Contains(s))
                    return true;
            }

            return false;
        }
        public static bool is_filter_key(String s)
        {
            List<string> filter_key = LibConst.del_question;

            // The lazy pattern strips each tag on its own, so "<b>x</b>" becomes "x" before
            // matching.
            s = Regex.Replace(s, @"<.*?>", "");

            foreach (string _s in filter_key)
            {
                // Uppercasing both sides makes the match ignore case.
                if (s.ToUpper().Contains(_s.ToUpper()))
                    return true;
            }

            return false;
        }
    }
}
