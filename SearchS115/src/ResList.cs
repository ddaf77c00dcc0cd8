/*
 * Downloads a result page as UTF-8 text, flattens it to one line and keeps it in _s, from which
 * the getters pull result entries, the count text, a page number and related keywords with
 * lookaround regexes. Each constructor runs init first, so every getter reads the downloaded page;
 * the filtering constructor then deletes each string in LibConst.del_question from it.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using DotNet;
using Search.Func;

namespace Search.S115
{
	/// <summary>
	///   懒人搜索引擎, 链接解析
	/// </summary>
	public class ResList : IResList
	{
		private string _s = "";

		#region Construction

		#region Public

		/// <summary>
		///   构造函数
		/// </summary>
		/// <param name="url">结果 URL</param>
		public ResList(string url)
		{
			init(url);
		}

		// filter: 是否过滤链接?
		public ResList(string url, bool filter)
		{
			init(url);
			if(filter)
			{
				List<string> _del=LibConst.del_question;
				foreach(string _q in _del)
				{
					_s=_s.Replace(_q, "");
				}
			}
		}
		#endregion

		#region Private

		/// <summary>
		///   初始化链接.
		/// </summary>
		private void init(string url)
		{
			System.Net.WebClient _wc = new System.Net.WebClient();
			_wc.Encoding=Encoding.UTF8;
			// Carriage returns and line feeds are removed because "." in the later patterns does
			// not match a newline, so tags split across lines would otherwise not be found.
			_s=Regex.Replace(
				Regex.Replace(_wc.DownloadString(url), "\r", ""),
				"\n", ""
			);
		}
		#endregion
		#endregion

		#region Methods
		#region Public
		public List<Result> GetList()
		{
			List<Result> _ret=new List<Result>();
			Match _res = Regex.Match(_s,"(?<=id=\"list\">).*?(?=</ol>)");
			MatchCollection _matches=Regex.Matches(_res.ToString(),"(?<=<li>).*?(?=</li>)");
			string _m = "";
			Result _r;
			foreach(Match _match in _matches)
			{
				_m=_match.ToString();
				_r=new Result();
				_r.title=Regex.Match(_m,"(?<=<h2><a.*?>).*?(?=</a></h2>)")
					.ToString();
				// Entries whose trimmed title has at most one character are skipped; the rest are
				// kept only if neither title, description nor URL is caught by the Func filters.
				if(_r.title.Trim().Length>1)
				{
					_r.url=Regex.Match(_m,"(?<=href=\").*?(?=\")")
					.ToString();
					_r.description=Regex.Match(_m,"(?<=class=\"dig\">).*?(?=</div>)")
					.ToString();
					_r.linkdate=Regex.Match(_m,"(?<=class=\"s2\">).*?(?=</cite>)")
					.ToString();
					//is_filter_key 检索是否过滤? 标题、摘要; is_filter_url 链接
					if(!Func.Func.is_filter_key(_r.title) && !Func.Func.is_filter_key(_r.description) && !Func.Func.is_filter_url(_r.url))
					{
						_ret.Add(_r);
					}
				}
			}
			return _ret;
		}

		public string GetResCount()
		{
			Match _res = Regex.Match(_s, "(?<=color: #c60a00;\">).*?(?=</div>)");
			return _res.ToString();
		}
		public Int32 GetPages()
		{
			Int32 _pg = 0;
			Match _res = Regex.Match(_s,"(?<=id=\"page\">).*?</table>");
			if (_res != null)
			{
				MatchCollection _pages = Regex.Matches(_res.ToString(),"(?<=page_no=)\\d*");
				// Takes the second-to-last page_no, so numbers 1, 2, 3, 4 give 3; exactly two
				// matches or none leave 0.
				if (_pages.Count>2)
				{
					_pg = Lib.GetInt(_pages[_pages.Count-2]);
				}
				else if (_pages.Count==1)
				{
					_pg = Lib.GetInt(_pages[0]);
				}
			}
			return _pg;
		}

		public List<string> GetKeys()
		{
			List<string> _ret = new List<string>();
			Match _res = Regex.Match(_s,"otherW\">.*?</div>");
			if (_res != null)
			{
				MatchCollection _matches=Regex.Matches(_res.ToString(),"<a.*?>.*?</a>");
				foreach(Match _match in _matches)
				{
					// Keeps only the link text of each anchor.
					_ret.Add(Regex.Replace(_match.ToString(),"<a.*?>(.*?)</a>","$1"));
				}
			}
			return _ret;
		}
		#endregion
		#endregion
	}
}
