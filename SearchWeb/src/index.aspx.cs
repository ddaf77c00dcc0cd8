/*
 * Fills five hot-keyword repeaters on the first load of the page. The request URL decides which
 * group of hot keywords to request from LibConst.get_hot_key. The first twenty keywords are then
 * dealt out four per column. Postbacks rebind nothing.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using DotNet;
using System.Web;

namespace Search.Web
{
    public class index : System.Web.UI.Page
    {
        protected Repeater rp_key1;
        protected Repeater rp_key2;
        protected Repeater rp_key3;
        protected Repeater rp_key4;
        protected Repeater rp_key5;

        #region 页面变量
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                //默认热词显示位置
                string url = Request.Url.ToString();
                int hot_type = 1;
                // These substring tests run on the whole request URL. Because they use IndexOf >
                // 0, a match at position 0 is ignored. The first pair keeps type 1, the second
                // pair selects type 2, and any other URL keeps the default of 1.
                if (url.IndexOf("baidu") > 0 || url.IndexOf("google") > 0)
                {
                    hot_type = 1;
                }
                else if (url.IndexOf("bing") > 0 || url.IndexOf("youdao") > 0)
                {
                    hot_type = 2;
                }

                //调取全部热词
                List<string> listkey = LibConst.get_hot_key(hot_type);

                int allhotkey = listkey.Count;

                // Columns are bound only when there are at least twenty keywords. With fewer, none
                // of the five repeaters gets a data source. Keywords past the twentieth are never
                // shown.
                if (allhotkey >= 20)
                {
                    List<string> listcol1 = new List<string>();
                    List<string> listcol2 = new List<string>();
                    List<string> listcol3 = new List<string>();
                    List<string> listcol4 = new List<string>();
                    List<string> listcol5 = new List<string>();

                    // Indexes map to columns four at a time: 0-3, 4-7, 8-11, 12-15 and 16-19. For
                    // example, index 9 lands in the third column.
                    for (int i = 0; i < 20; i++)
                    {
                        if (i < 4)
                        {
                            listcol1.Add(listkey[i]);
                        }
                        else if (i < 8)
                        {
                            listcol2.Add(listkey[i]);
                        }
                        else if (i < 12)
                        {
                            listcol3.Add(listkey[i]);
                        }
                        else if (i < 16)
                        {
                            listcol4.Add(listkey[i]);
                        }
                        else
                        {
                            listcol5.Add(listkey[i]);
                        }
                    }

                    this.rp_key1.DataSource = listcol1;
                    this.rp_key1.DataBind();
                    this.rp_key2.DataSource = listcol2;
                    this.rp_key2.DataBind();
                    this.rp_key3.DataSource = listcol3;
                    this.rp_key3.DataBind();
                    this.rp_key4.DataSource = listcol4;
                    this.rp_key4.DataBind();
                    this.rp_key5.DataSource = listcol5;
                    this.rp_key5.DataBind();
                }
            }

        }


    }
}
