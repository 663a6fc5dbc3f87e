/*
 * Holds bill item characteristics: each named characteristic has a default value and a list of
 * values, and each value is flagged as a key type value or not. All fields start non-null.
 */
using System.Collections.Generic;

namespace SelreNo.BillResourse
{
    public class SWTBillItemValue
    {
        public string m_strValue;
        public bool m_bKeyTypeValue;
        public SWTBillItemValue()
        {
            m_strValue = "";
            m_bKeyTypeValue = false;
        }
    }

    public class SWTItemCharacter
    {
        public string m_strName = "";
        public SWTBillItemValue m_sDefaultValue = new SWTBillItemValue();
        public List<SWTBillItemValue> m_vProp = new List<SWTBillItemValue>();
    }
}
