namespace SelreNo
{
    public class SLBTJChapterInfo
    {
        /// <summary>
        /// Both fields start empty rather than null.
        /// </summary>
        public SLBTJChapterInfo()
        {
            string str        = "";
            this.strChapterName = str;
            this.strOrderID      = str;
        }

        public string strChapterName;
        public string strOrderID;
    }
}
