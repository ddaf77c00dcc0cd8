/*
 * Parses gb2312 result pages with the shared pattern parser.
 */
namespace Search.Soso
{
	/// <summary>
	///   搜搜结果页解析 (gb2312)
	/// </summary>
	public class ResList : PageResList
	{
		/// <summary>
		/// The item lookbehind keeps only list items that come after the element whose id is
		/// result.
		/// </summary>
		public ResList(string url) : base(url, "gb2312",
			"(?<=id=\"result\">.*)<li>.*?</li>",
			"(?<=<h3><a[^>]*>).*?(?=</a></h3>)",
			"(?<=<p class=\"ds\">).*?(?=</p>)",
			"(?<=搜索到约).*?(?=项结果)",
			"(?<=id=\"pager\">).*?</div>",
			"(?<=id=\"rel\">).*?</div>")
		{
		}
	}
}
