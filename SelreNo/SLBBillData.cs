/*
 * Holds one bill entry: index, name, unit, calculation item, id, characteristic text, a list of
 * items and the parent chapter. The constructor sets every string to empty and creates the item
 * list, so only the parent starts null.
 */
using System;
using System.Collections.Generic;

namespace SelreNo
{
    public class SLBBillData : IDisposable
    {
        //索引号
        public string m_strIndex;

        //清单名称
        public string m_strName;

        //单位
        public string m_strUnit;

        //计算项目
        public string m_strCalItem;

        //唯一标识
        public int Id;

        //项目特征
        public string m_strCharacter;

        //定额
        public List<SWTItemCharacter> m_vItem;

        //父章
        public CLBBillDirectory m_pParent;

        public SLBBillData()
        {
            m_strIndex = "";
            m_strName = "";
            m_strUnit = "";
            m_strCalItem = "";
            Id = 0;
            m_strCharacter = "";
            m_vItem = new List<SWTItemCharacter>();
        }

        ~SLBBillData()
        {
        }

        public bool IsDataValid()
        {
            // Only index, name and unit are checked; the calculation item and characteristic may
            // be empty. Example: an entry with index and name but an empty unit is invalid.
            if (!String.IsNullOrEmpty(m_strIndex) &&
                !String.IsNullOrEmpty(m_strName) &&
                !String.IsNullOrEmpty(m_strUnit))
            {
                return true;
            }

            return false;
        }

        protected virtual void Dispose(bool bDisposing)
        {
        }

        public void Dispose()
        {
            // Nothing is released; Dispose only suppresses the empty finalizer.
            Dispose(true);

            GC.SuppressFinalize(this);
        }
    }
}
