/*
 * Holds a chapter name and an order ID, both starting as empty strings.
 */
namespace SelreNo.BillResourse
{
    public class SLBTJChapterInfo
    {
        public string strChapterName;
        public string strOrderID;
        public SLBTJChapterInfo()
        {
            strChapterName = strOrderID = "";
        }
    }
}
