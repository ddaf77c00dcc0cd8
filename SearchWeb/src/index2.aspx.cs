/*
 * On first load, binds the hot keywords of group 1 to a single repeater, capped by the
 * index_key_num setting.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using DotNet;

namespace Search.Web
{
    public class index2 : System.Web.UI.Page
    {
        protected Repeater rp_key;

        #region 页面变量
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                //默认热词显示位置
                int hot_type = 1;

                //调取全部热词
                List<string> listkey = LibConst.get_hot_key(hot_type);

                int key_num = Lib.GetInt(LibConst.get("index_key_num"));
                // A setting of 0 means no cap, so every hot keyword is shown.
                if (key_num == 0)
                {
                    key_num = listkey.Count;
                }

                List<string> listshow = new List<string>();
                int i = 0;
                foreach (string key in listkey)
                {
                    // i is incremented before the test, so it counts from 1 and the first key_num
                    // keywords pass. With key_num 3 and five keywords, three are kept.
                    i++;
                    if (i <= key_num)
                    {
                        listshow.Add(key);
                    }
                }

                this.rp_key.DataSource = listshow;
                this.rp_key.DataBind();
            }

        }


    }
}
