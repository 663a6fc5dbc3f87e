/*
 * Holds one loaded bill library: a root directory object, a dictionary of bill data keyed by
 * string index, and native module and visitor pointers. The constructor resets all state and then
 * calls LoadModule. InitializeLib replaces the directory through InitBillLib, and the getters read
 * the current state. Dispose(true) releases the module through FreeModule.
 */
using System;
using System.Collections.Generic;
using PubWin32;
using LibraryVisitor;
using System.Runtime.InteropServices;
using XMLStorage;

using std;

namespace SelreNo.BillResourse
{
    public partial class CLoadLBBillLibInfo : IDisposable
    {
        /// <summary>
        /// Every field is reset before LoadModule runs, so a new instance reports IsLibValid false
        /// and GetBillData returns null until something assigns them.
        /// </summary>
        public unsafe CLoadLBBillLibInfo()
        {
            m_pCommonVisitor = null;
            m_pModule = null;
            m_pRoot = null;
            m_iKuNumOrderCount = 0;
            m_mapBill = null;
            LoadModule();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool InitializeLib(bz* sLibPath, [MarshalAs(UnmanagedType.U1)] bool bUpdate)
        {
            bool result;
            // Without bUpdate, an already loaded directory is kept and sLibPath is ignored; a load
            // runs only when forced or when nothing is loaded yet.
            if (!bUpdate && null != m_pRoot)
            {
                result = true;
            }
            else
            {
                // The old directory is dropped before reloading, and dropped again on failure, so
                // a failed InitBillLib never leaves a stale or partial root that IsLibValid would
                // report as loaded.
                ClearBillDirectory();
                bool flag = InitBillLib(sLibPath);
                if (!flag)
                {
                    ClearBillDirectory();
                }
                result = flag;
            }
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsLibValid()
        {
            // Only the root directory is checked; the bill dictionary plays no part in validity.
            return null != m_pRoot;
        }

        public CLBBillDirectory GetBillDirectory()
        {
            return m_pRoot;
        }

        /// <summary>
        /// Only the directory reference is cleared; m_mapBill keeps its entries.
        /// </summary>
        public void ClearBillDirectory()
        {
            if (null != m_pRoot)
            {
                m_pRoot = null;
            }
        }

        public Dictionary<string, SLBBillData> GetBillData()
        {
            return m_mapBill;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool GetBillByIndex(string strIndex, ref SLBBillData sBillData)
        {
            bool result;
            if (m_mapBill.ContainsKey(strIndex))
            {
                sBillData = m_mapBill[strIndex];
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // With disposing false, nothing is released.
            if (disposing)
            {
                FreeModule();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private unsafe LibraryVisitor.ICommonVisitor* m_pCommonVisitor;

        private unsafe IMemModule* m_pModule;

        private CLBBillDirectory m_pRoot;

        private int m_iKuNumOrderCount;

        private Dictionary<string, SLBBillData> m_mapBill;
    }
}
