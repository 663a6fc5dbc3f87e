using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;

namespace SelreNo.BillResourse
{
    public partial class CLBBillLibLoader : IDisposable
    {
        /// <summary>
        /// Native pointers held by this loader; the constructor nulls them and the managed fields
        /// before LoadModule runs, so that call starts from an empty state.
        /// </summary>
        unsafe void* m_pCommonVisitor;
        unsafe void* m_pModule;

        CLBBillDirectory m_pRoot = null;
        int m_iKuNumOrderCount = 0;
        Dictionary<String, SLBBillData> m_mapBill = null;
        unsafe public CLBBillLibLoader()
        {
            m_pCommonVisitor = null;
            m_pModule = null;
            m_pRoot = null;
            m_iKuNumOrderCount = 0;
            m_mapBill = null;
            this.LoadModule();
        }
        private void ReleaseLibrary()
        {
            this.FreeModule();
        }
        /// <summary>
        /// True only while m_pRoot is set, so ClearBillDirectory makes the loader report itself
        /// invalid.
        /// </summary>
        public bool IsLibValid()
        {
            return (m_pRoot != null);
        }
        public CLBBillDirectory GetLBBillDirectory()
        {
            return m_pRoot;
        }

        /// <summary>
        /// Returns the dictionary object itself, so changes a caller makes are seen by
        /// GetBillByIndex.
        /// </summary>
        public Dictionary<String, SLBBillData> GetBillData()
        {
            return m_mapBill;
        }
        public bool GetBillByIndex(string strIndex, ref SLBBillData sBillData)
        {
            // A null map or null strIndex throws here; sBillData is left unchanged when the index
            // does not exist.
            if (m_mapBill.ContainsKey(strIndex))
            {
                sBillData = m_mapBill[strIndex];
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Both branches call FreeModule, so the module is released the same way whether disposing
        /// is true or false.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.FreeModule();
            }
            else
            {
                this.FreeModule();
            }
        }
        public void ClearBillDirectory()
        {
            if (null != m_pRoot)
            {
                m_pRoot = null;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Called after the module is freed, so the runtime skips any finalizer for this
            // object.
            GC.SuppressFinalize(this);
        }
    }
}
