/*
 * Keeps one shared manager, created on first use, that holds two bill tables. The internal table
 * maps a library name to a bill library loaded from a ".qdk" file in the executing assembly's
 * folder. The external table maps a bill index to bill data. Call InitQDK before any lookup, since
 * the lookups read these tables. ReleaseInstance disposes the loaded libraries and drops the
 * instance, so the next access builds a new manager that is not yet initialized.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;

namespace SelreNo
{
    public class CLBBillLibMgr : IDisposable
    {
        /// <summary>
        /// These names are both the keys of the internal table and the base names of the library
        /// files, because AddQDK adds ".qdk" to the folder plus the name.
        /// </summary>
        public const string QG13BIllLIB = "全国2013建设工程工程量计算规范";
        public const string SX09BILLLIB = "陕西2009清单库";
        public static CLBBillLibMgr GetInstancePtr()
        {
            if (null == m_instance)
            {
                // The constructor is protected, so outside subclasses this is the only way to get
                // a manager.
                m_instance = new CLBBillLibMgr();
            }
            return m_instance;
        }

        public static void ReleaseInstance()
        {
            if (m_instance != null)
            {
                m_instance.Dispose();

                // After this, GetInstancePtr returns a new manager with both tables null, and
                // InitQDK must run again.
                m_instance = null;
            }
        }

        // 初始化清单库 /
        // 保存全国的清单库 和 DLL所在目录相关联的清单库
        public bool InitQDK()
        {
            // 先初始化外部清单库表。
            if (m_ExBillData == null)
            {
                // Only created if absent, so a table installed through SetExternalBillData
                // survives a later InitQDK.
                m_ExBillData = new Dictionary<string, SLBBillData>();
            }

            // 初始内部清单库表
            if (null == m_InBillData)
            {
                // Because of the null guard, libraries load only once and later calls return true
                // without reloading.
                m_InBillData = new Dictionary<string, CLBBillLibrary>();

                // 获取清单库所在目录
                String strModuleDir = GetQDKDir();
                // The AddQDK results are ignored: a missing or failing file is skipped and InitQDK
                // still returns true. GetInBillLibNameList shows which libraries actually loaded.
                AddQDK(strModuleDir, QG13BIllLIB);
                AddQDK(strModuleDir, SX09BILLLIB);

                return true;
            }
            else
            {
                // 清单库已经初始化
                return true;
            }
        }

        public List<String> GetInBillLibNameList()
        {
            List<String> vecName = new List<string>();

            // 内部清单库
            var pMap = m_InBillData;
            // Before InitQDK, the result is an empty list.
            if (null != pMap)
            {
                foreach (var key in pMap.Keys)
                {
                    vecName.Add(key);
                }
            }

            return vecName;
        }
        public CLBBillLibrary GetBillLibData(String strLibName)
        {
            CLBBillLibrary pBillLibrary = null;

            if (null != m_InBillData && !String.IsNullOrEmpty(strLibName))
            {
                pBillLibrary = null;
                // On a missing name, TryGetValue leaves pBillLibrary null, which is returned.
                m_InBillData.TryGetValue(strLibName, out pBillLibrary);
                return pBillLibrary;
            }

            return null;
        }
        public CLBBillDirectory GetBillDirectory(String strQDKName)
        {
            var pBillLib = GetBillLibData(strQDKName);
            if (null != pBillLib)
            {
                // Null when the name is empty or unknown, or when InitQDK has not run.
                return pBillLib.GetLBBillDirectory();
            }

            return null;
        }
        public Dictionary<String, SLBBillData> GetInternalBillData(String strQDKName)
        {
            var pBillLib = GetBillLibData(strQDKName);
            if (null != pBillLib)
            {
                return pBillLib.GetBillData();
            }

            return null;
        }
        public Dictionary<String, SLBBillData> GetExternalBillData()
        {
            return m_ExBillData;
        }
        public void SetExternalBillData(Dictionary<String, SLBBillData> pExBillData)
        {
            m_ExBillData = pExBillData;
        }
        public void ClearExternalBillData()
        {
            // Requires the external table to exist, either through InitQDK or a non-null
            // SetExternalBillData; otherwise this throws NullReferenceException.
            m_ExBillData.Clear();
        }
        public bool GetInBillDataByIndex(String strIndex, String strQDKName, ref SLBBillData sBillData)
        {
            // 从内部清单库里面查找
            var pBillLib = GetBillLibData(strQDKName);
            if (null == pBillLib)
            {
                return false;
            }

            var pMap = pBillLib.GetBillData();
            // Lookup uses the dictionary's default comparer, so the index must match exactly,
            // including case. sBillData is left unchanged on a miss.
            if (pMap.ContainsKey(strIndex))
            {
                sBillData = pMap[strIndex];
                return true;
            }
            else
            {
                return false;
            }

        }
        public bool GetExBillDataByIndex(String strIndex, ref SLBBillData sBillData)
        {
            // 从外部清单库里面查找
            var pMap = m_ExBillData;
            // Has the same precondition as ClearExternalBillData: the external table must be
            // non-null.
            if (pMap.ContainsKey(strIndex))
            {
                sBillData = pMap[strIndex];
                return true;
            }
            else
            {
                return false;
            }
        }

        protected CLBBillLibMgr()
        {
            // 初始化表
            m_InBillData = null;
            m_ExBillData = null;
        }


        ~CLBBillLibMgr()
        {
        }

        // 默认获取清单库所在目录
        protected String GetQDKDir()
        {
            String strModuleDir = null;
            int nPos;

            String strModulePath = Assembly.GetExecutingAssembly().Location;

            // Keeps everything up to and including the last separator. For example,
            // "C:\app\SelreNo.dll" becomes "C:\app\".
            nPos = strModulePath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);

            if (nPos != -1)
            {
                strModuleDir = strModulePath.Remove(nPos + 1, strModulePath.Length - nPos - 1);
            }

            // Null if the path has no separator. AddQDK then joins null with the name, which C#
            // treats as an empty string, giving a bare "name.qdk".
            return strModuleDir;
        }

        //添加清单库到主类表中
        protected bool AddQDK(String strQDKDir, String strQDName)
        {
            String strQDKName = strQDKDir + strQDName + ".qdk";
            if (System.IO.File.Exists(strQDKName))
            {
                CLBBillLibrary pLib = new CLBBillLibrary();
                // Returns the InitQingDanLib result.
                if (pLib.InitQingDanLib(strQDKName, true, true))//加载目录
                {
                    // Add throws on a duplicate key. The two built-in names differ, and InitQDK
                    // loads them only once.
                    m_InBillData.Add(strQDName, pLib);
                    return true;
                }
                // Each library loads its module in its constructor, so a failed load is disposed
                // here before being dropped.
                pLib.Dispose();
            }
            return false;
        }

        #region  成员变量
        private static CLBBillLibMgr m_instance = null;
        private Dictionary<String, CLBBillLibrary> m_InBillData;  //清单名称 -> 清单底层数据
        private Dictionary<String, SLBBillData> m_ExBillData;    //清单索引 -> 清单数据 //外部清单

        #endregion

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool bDisposing)
        {
            // The loaded libraries hold their system modules until disposed.
            if (null != m_InBillData)
            {
                // Only the internal libraries are disposed; the external table holds no such
                // resources.
                foreach (CLBBillLibrary pLib in m_InBillData.Values)
                {
                    pLib.Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }
    }
}
