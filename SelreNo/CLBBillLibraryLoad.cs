using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace SelreNo
{
    public partial class CLBBillLibrary
    {
        /// <summary>
        /// One chapter of a .qdk file, as JSON: its name and code, its child chapters and its bills.
        /// </summary>
        class SQDKChapter
        {
            public string strChapterName;
            public string strOrderID;
            public List<SQDKChapter> m_vChild;
            public List<SLBBillData> m_vData;
        }

        //载入系统模块
        unsafe void LoadModule()
        {
            if (null == m_pModule)
            {
                m_pModule = (IMemModule*)Module1.@new((ulong)sizeof(IMemModule));
            }
        }

        //释放系统模块
        unsafe void FreeModule()
        {
            // Clearing the pointer makes a second call do nothing.
            if (null != m_pModule)
            {
                Module1.delete(m_pModule, (ulong)sizeof(IMemModule));
                m_pModule = null;
            }
        }

        /// <summary>
        /// Reads the .qdk file at strPath into the chapter tree and the index -> bill map. Without
        /// bUpdate an already loaded library is kept. A missing or unreadable file returns false and
        /// leaves the library invalid.
        /// </summary>
        public bool InitQingDanLib(String strPath, bool bLoadDirectory, bool bUpdate)
        {
            if (!bUpdate && null != m_pRoot)
            {
                return true;
            }

            ClearBillDirectory();
            try
            {
                SQDKChapter sRoot = JsonConvert.DeserializeObject<SQDKChapter>(File.ReadAllText(strPath));
                if (null == sRoot)
                {
                    return false;
                }
                int nDirId = 0;
                m_mapBill = new Dictionary<String, SLBBillData>();
                m_pRoot = LoadChapter(sRoot, null, ref nDirId);
            }
            catch (Exception)
            {
                ClearBillDirectory();
                return false;
            }
            return IsLibValid();
        }

        // The chapter is attached to its parent before its own children, so depths run from the
        // root down.
        CLBBillDirectory LoadChapter(SQDKChapter sChapter, CLBBillDirectory pParent, ref int nDirId)
        {
            CLBBillDirectory pDir = new CLBBillDirectory(sChapter.strChapterName, sChapter.strOrderID, nDirId++);
            if (null != pParent)
            {
                pParent.AddChild(pDir);
            }
            foreach (SLBBillData pData in sChapter.m_vData ?? new List<SLBBillData>())
            {
                pData.m_pParent = pDir;
                pDir.AddData(pData);
                m_mapBill[pData.m_strIndex] = pData;
            }
            foreach (SQDKChapter sChild in sChapter.m_vChild ?? new List<SQDKChapter>())
            {
                LoadChapter(sChild, pDir, ref nDirId);
            }
            return pDir;
        }
    }
}
