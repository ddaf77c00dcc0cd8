/*
 * Parses UTF-8 result pages with the shared pattern parser.
 */
namespace Search.Bing
{
	/// <summary>
	///   必应结果页解析 (utf-8)
	/// </summary>
	public class ResList : PageResList
	{
		/// <summary>
		/// The count pattern skips the tag's attributes and any leading text, keeping only the
		/// number between the phrases.
		/// </summary>
		public ResList(string url) : base(url, "utf-8",
			"<li class=\"sa_wr\">.*?</li>",
			"(?<=<h3><a[^>]*>).*?(?=</a></h3>)",
			"(?<=</div><p>).*?(?=</p>)",
			"(?<=class=\"sb_count\"[^>]*>[^<]*共 ).*?(?= 条)",
			"(?<=class=\"sb_pag\">).*?</ul>",
			"(?<=class=\"sb_rs\">).*?</ul>")
		{
		}
	}
}
