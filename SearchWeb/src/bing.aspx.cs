/*
 * Fetches one page of web search results for the wd query string from a remote search endpoint and
 * binds them to the page. bind cleans the query, turns the requested page into a result offset,
 * and builds a ResList from the request URL. From that ResList it reads the result count, related
 * keywords, result list and page count, which fill the repeaters, the pager and the rescount, key
 * and description fields. bind runs only from the pager's PageChanged handler.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DotNet;
using Wuqi.Webdiyer;
using System.Text;
using System.Text.RegularExpressions;
using Search.Bing;

namespace Search.Web
{
    public class bing : System.Web.UI.Page
    {
        protected Repeater rp_list;
        protected AspNetPager aspnetpage;
        protected Repeater rp_key1;
        protected Repeater rp_key2;

        #region 页面变量
        protected string rescount = "";
        protected string wd = "";
        protected string ewd = "";
        protected string key = "";
        protected string description = "";
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
            }
        }

        private void bind()
        {
            wd = Lib.GetString(Request.QueryString["wd"]);
            // Every entry of LibConst.del_question is removed from the query before it is encoded
            // or sent.
            foreach (string question in LibConst.del_question)
            {
                wd = wd.Replace(question, "");
            }
            ewd = Server.UrlEncode(wd);
            int i, num;

            int size = 10;
            int page = Lib.GetInt(Request.QueryString["page"]);
            // The page number is 1-based but the offset is 0-based. Page 3 becomes 2, so start = 2
            // * 10 + 1 = 21. Page 0 stays 0 and gives start 1.
            if (page >= 1)
            {
                page--;
            }
            int start = page * size + 1;
            //==================================
            //装配对象
            //==================================
            IResList res = new ResList("http://cn.bing.com/search?q=" + System.Web.HttpUtility.UrlEncode(wd, Encoding.UTF8) + "&first=" + start);
            this.rescount = res.GetResCount();
            //==================================
            //搜索词分类
            //==================================
            List<string> keys = res.GetKeys();
            //==================================
            //搜索结果列表
            //==================================
            List<Result> list = res.GetList();
            this.rp_list.DataSource = list;
            this.rp_list.DataBind();

            List<string> listkey1 = new List<string>();
            List<string> listkey2 = new List<string>();

            // Keywords are split at index 5. With keys a to g, key becomes "a,b,c,d", rp_key1 gets
            // a to e, and rp_key2 gets f and g.
            for (i = 0, num = keys.Count; i < num; i++)
            {
                if (i < 4)
                {
                    if (i > 0)
                    {
                        this.key += ",";
                    }
                    this.key += keys[i];
                }
                if (i < 5)
                {
                    listkey1.Add(keys[i]);
                }
                else
                {
                    listkey2.Add(keys[i]);
                }
            }
            this.rp_key1.DataSource = listkey1;
            this.rp_key1.DataBind();

            this.rp_key2.DataSource = listkey2;
            this.rp_key2.DataBind();

            // The lazy <.*?> removes each tag on its own, so "<b>x</b> y" becomes "x y".
            if (list.Count > 0)
                this.description = Regex.Replace(list[0].description, @"<.*?>", "");

            // The first result whose url contains "baike" after position 0 replaces the first
            // result's description.
            foreach (Result r in list)
            {
                if (r.url.IndexOf("baike") > 0)
                {
                    this.description = Regex.Replace(r.description, @"<.*?>", "");
                    break;
                }
            }

            if (this.description.Length <= 0)
            {
                this.description = wd;
            }


            //==================================
            //总页数
            //==================================
            int allpage = res.GetPages();

            this.aspnetpage.PageSize = size;
            // The pager takes a record count, so pages are scaled by the page size: 7 pages give
            // 70 records, shown as 7 pages of 10.
            this.aspnetpage.RecordCount = allpage * size;
        }

        protected void aspnetpage_PageChanged(object sender, EventArgs e)
        {
            bind();
        }


    }
}
