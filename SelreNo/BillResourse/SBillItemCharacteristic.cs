/*
 * Models a resource-library node characteristic: a name, a default value and a list of property
 * values, each pairing a string with a key-type flag.
 */
using System.Collections.Generic;

namespace SelreNo.BillResourse
{
    /// <summary>
    /// 资源库节点属性值
    /// </summary>
    public class SBillItemValue
    {
        public string m_strValue;
        public bool m_bKeyTypeValue;

        public SBillItemValue()
        {
            // Starts as an empty string rather than null, so the value can be read without a null
            // check.
            m_strValue = "";
            m_bKeyTypeValue = false;
        }
    }
    /// <summary>
    /// 物料定义时定义的节点特性
    /// </summary>
    public class SBillItemCharacteristic
    {
        public string m_strName = "";
        //缺省特性值
        public SBillItemValue m_sDefaultValue = new SBillItemValue();
        //物料特性值列表
        public List<SBillItemValue> m_vProp = new List<SBillItemValue>();
        public SBillItemCharacteristic()
        {
        }
    }

}
