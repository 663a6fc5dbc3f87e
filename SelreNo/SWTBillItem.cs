/*
 * Holds a text value with a flag, and a named item with a default value and a list of values;
 * strings start empty and the default value and list exist after construction.
 */
using System.Collections.Generic;

namespace SelreNo
{
    public class SWTBillItemValue
    {
        public SWTBillItemValue()
        {
            this.m_strValue      = "";
            this.m_bKeyTypeValue = false;
        }

        public string m_strValue;
        public bool   m_bKeyTypeValue;
    }

    public class SWTItemCharacter
    {
        public SWTItemCharacter()
        {
        }

        public string              m_strName     = "";
        public SWTBillItemValue     m_sDefaultValue = new SWTBillItemValue();
        public List<SWTBillItemValue> m_vProp  = new List<SWTBillItemValue>();
    };
}
