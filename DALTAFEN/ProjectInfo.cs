/*
 * Project-level settings stored as one row of the ProjectInfo table; Reset sets all four fields to
 * empty strings.
 */
using System.Data.SQLite;

namespace DALTAFEN
{
    struct ProjectInfo
    {
        public string ProjectID;
        public string ProductType;
        public string SelElementTypeID;
        public string SelBillLibName;
       public void Reset()
        {
            ProjectID = "";
            ProductType = "";
            SelElementTypeID = "";
            SelBillLibName = "";
        }            
    }
}
