/*
 * Plain data holder for one search result: title, description, link address and date, each a
 * string stored as given with no checks; IResList.GetList returns lists of it.
 */
namespace Search
{
    /// <summary>
    /// Result表
    /// </summary>
    public class Result
    {
        #region Model

        private string _title;
        private string _description;
        private string _url;
        /// <summary>
        /// The date stays a string, so any parsing or formatting is left to whoever fills or reads
        /// it.
        /// </summary>
        private string _linkdate;

        /// <summary>
        /// 标题
        /// </summary>
        public string title
        {
            set { _title = value; }
            get { return _title; }
        }
        /// <summary>
        /// 描述
        /// </summary>
        public string description
        {
            set { _description = value; }
            get { return _description; }
        }
        /// <summary>
        /// URL
        /// </summary>
        public string url
        {
            set { _url = value; }
            get { return _url; }
        }
        /// <summary>
        /// 时间
        /// </summary>
        public string linkdate
        {
            set { _linkdate = value; }
            get { return _linkdate; }
        }
      
        #endregion Model

    }
}
