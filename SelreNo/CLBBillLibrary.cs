/*
 * Wraps one loaded bill library: a root chapter directory and a map of bills keyed by index. The
 * constructor calls LoadModule at once, so every instance holds that module until FreeModule runs,
 * either from Dispose or from the finalizer. The directory and map start null and are read through
 * the getters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.ExceptionServices;
using Microsoft.JScript;

namespace SelreNo
{
    public partial class CLBBillLibrary : IDisposable
    {
        unsafe LibraryVisitor.ICommonVisitor *m_pCommonVisitor;
        unsafe IMemModule *m_pModule;                    //系统静态数据模块
        CLBBillDirectory m_pRoot;                   //根目录
        int m_iKuNumOrderCount;                     //根据队库号的排序数 = 排序队库号标记
        Dictionary<String, SLBBillData> m_mapBill;  //清单名称 -> 清单内容

        public unsafe CLBBillLibrary()
        {
            m_pCommonVisitor = null;
            m_pModule = null;
            m_pRoot = null;
            m_iKuNumOrderCount = 0;
            m_mapBill = null;
            // Loading happens even if the library is never initialized, which is why failed loads
            // must still be disposed.
            LoadModule();//载入系统模块
        }

        ~CLBBillLibrary()
        {
            FreeModule();
        }

        public bool IsLibValid()
        {
            // A library counts as valid only while it has a root directory; ClearBillDirectory
            // makes it invalid.
            return (m_pRoot != null);
        }
        public CLBBillDirectory GetLBBillDirectory()
        {
            return m_pRoot;
        }
        public void ClearBillDirectory()
        {
            if (null != m_pRoot)
            {
                m_pRoot = null;
            }
        }
        public Dictionary<String, SLBBillData> GetBillData()
        {
            return m_mapBill;
        }
        public bool GetBillByIndex(String strIndex, ref SLBBillData sBillData)
        {
            // m_mapBill starts null, so this throws until the map has been filled. sBillData is
            // left unchanged on a miss.
            if (m_mapBill.ContainsKey(strIndex))
            {
                sBillData = m_mapBill[strIndex];
                return true;
            }
            else
                return false;

        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool bDisposing)
        {
            // Both paths call FreeModule. After Dispose(true), SuppressFinalize stops the
            // finalizer from calling it a second time.
            if (bDisposing)
            {
                FreeModule();
                return;
            }

            FreeModule();
        }

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }
    }
}
