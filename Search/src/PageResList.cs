using System;
using System.Text;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using DotNet;

namespace Search
{
	/// <summary>
	///   A search engine's result page, parsed with that engine's patterns (after Search.S115.ResList).
	/// </summary>
	public abstract class PageResList : IResList
	{
		private string _s = "";
		private string _item, _title, _description, _count, _pager, _keys;

		/// <param name="charset">the page's charset</param>
		/// <param name="item">one result; its first href is the url, its last yyyy-m-d the date</param>
		/// <param name="pager">the pager block; the largest number that a tag holds is the page count</param>
		/// <param name="keys">the related-keyword block; each link's text is a keyword</param>
		protected PageResList(string url, string charset, string item, string title, string description,
			string count, string pager, string keys)
		{
			System.Net.WebClient _wc = new System.Net.WebClient();
			_wc.Encoding = Encoding.GetEncoding(charset);
			// Line breaks are removed so that "." in the patterns can match tags spread over lines.
			_s = Regex.Replace(_wc.DownloadString(url), "[\r\n]", "");
			_item = item; _title = title; _description = description;
			_count = count; _pager = pager; _keys = keys;
		}

		public List<Result> GetList()
		{
			List<Result> _ret = new List<Result>();
			foreach (Match _match in Regex.Matches(_s, _item))
			{
				string _m = _match.ToString();
				Result _r = new Result();
				_r.title = Regex.Match(_m, _title).ToString();
				_r.url = Regex.Match(_m, "(?<=href=\").*?(?=\")").ToString();
				_r.description = Regex.Match(_m, _description).ToString();
				_r.linkdate = Regex.Match(_m, "\\d{4}-\\d{1,2}-\\d{1,2}", RegexOptions.RightToLeft).ToString();
				//is_filter_key 检索是否过滤? 标题、摘要; is_filter_url 链接
				if (!Func.Func.is_filter_key(_r.title) && !Func.Func.is_filter_key(_r.description) && !Func.Func.is_filter_url(_r.url))
				{
					_ret.Add(_r);
				}
			}
			return _ret;
		}

		public string GetResCount()
		{
			return Regex.Match(_s, _count).ToString();
		}

		public int GetPages()
		{
			int _pg = 0;
			foreach (Match _match in Regex.Matches(Regex.Match(_s, _pager).ToString(), "(?<=>)\\d+(?=<)"))
			{
				_pg = Math.Max(_pg, Lib.GetInt(_match));
			}
			return _pg;
		}

		public List<string> GetKeys()
		{
			List<string> _ret = new List<string>();
			foreach (Match _match in Regex.Matches(Regex.Match(_s, _keys).ToString(), "(?<=<a[^>]*>).*?(?=</a>)"))
			{
				_ret.Add(_match.ToString());
			}
			return _ret;
		}
	}
}
