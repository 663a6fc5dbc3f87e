/*
 * Holds a chapter name and an order ID, both starting as empty strings.
 */
namespace SelreNo
{
    public class SLBTJChapterInfo
    {
        public SLBTJChapterInfo()
        {
            this.strChapterName = "";
            this.strOrderID      = "";
        }

        public string strChapterName;
        public string strOrderID;
    }
}
