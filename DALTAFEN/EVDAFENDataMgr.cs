/*
 * Holds one in-memory copy of an evdafen project database and sends every load and save through a
 * single RWDaltaFen. LoadEVDAFENData clears the cached data, opens the file, prepares or upgrades
 * it, then reads the project info and the four collections into fields. The properties hand out
 * and replace those same fields. Nothing reaches the file until a Save method runs, and each Save
 * replaces its whole table with the current field unless that field is null.
 */
using System.Collections.Generic;

namespace DALTAFEN
{
    public class EVDAFENDataMgr
    {
        private static EVDAFENDataMgr instance;
        /// <summary>
        /// Created lazily on first access, so every caller shares one cache and one open
        /// connection.
        /// </summary>
        public static EVDAFENDataMgr Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new EVDAFENDataMgr();
                }
                return instance;
            }
        }
        private EVDAFENDataMgr()
        {
            m_RWDaltaFen = new RWDaltaFen();
        }

        private RWDaltaFen m_RWDaltaFen;
        private string m_curDaltaFenPath;

        /// <summary>
        /// A struct held by value. The property setters below change this field in place, and
        /// ClearDBData resets it without allocating.
        /// </summary>
        private ProjectInfo       m_projectInfo;
        private List<ExternalBill>  m_externalBillList;
        private List<PartRuleNode>  m_partRuleNodeList;
        private List<ModelPartInfo> m_modelPartInfoList;
        private Dictionary<string, List<SettingBill>> m_settingBillDic;

        public bool LoadEVDAFENData(string daltaFenPath)
        {
            // Clearing first means a failed load keeps nothing from the previously loaded file:
            // the collections become null and the project fields become empty strings.
            ClearDBData();
            m_curDaltaFenPath = daltaFenPath;
            // For a missing path, this open creates the empty file that InitDaltaFen then treats
            // like a missing one and replaces from the template. For an existing file,
            // InitDaltaFen reopens the same path.
            if(!m_RWDaltaFen.OpenConnection(m_curDaltaFenPath))
            {
                return false;
            }
            // When InitDaltaFen fails (wrong extension, newer version or any exception), nothing
            // is read and the method still returns true, with the collections left null.
            if(m_RWDaltaFen.InitDaltaFen(m_curDaltaFenPath))
            {
                // The bool result is ignored. With no ProjectInfo row, the out value is a new
                // struct whose strings are null, not the empty strings Reset set.
                m_RWDaltaFen.ReadProjectInfo(out m_projectInfo);
                m_externalBillList  = m_RWDaltaFen.ReadExternalBill();
                m_partRuleNodeList  = m_RWDaltaFen.ReadPartRuleLib();
                m_modelPartInfoList = m_RWDaltaFen.ReadModelPartInfo();
                m_settingBillDic    = m_RWDaltaFen.ReadBillSetting();
            }
            return true;
        }

        /// <summary>
        /// Always writes one row, even from reset fields. The other Save methods write nothing when
        /// their collection is null.
        /// </summary>
        public void SaveProjectInfo()
        {
            m_RWDaltaFen.WriteProjectInfo(ref m_projectInfo);
        }
        public void SaveSettingBill()
        {
            m_RWDaltaFen.WriteBillSetting(m_settingBillDic);
        }
        public void SaveExternalBill()
        {
            m_RWDaltaFen.WriteExternalBill(m_externalBillList);
        }
        public void SavePartRuleNode()
        {
            m_RWDaltaFen.WritePartRuleLib(m_partRuleNodeList);
        }
        public void SaveModelPartInfo()
        {
            m_RWDaltaFen.WriteModelPartInfo(m_modelPartInfoList);
        }

        public string ProductType
        {
            get                 { return m_projectInfo.ProductType;    }
            set                 { m_projectInfo.ProductType = value;   }
        }

        public string ProjectGUID
        {
            get                 { return m_projectInfo.ProjectID;      }
            set                 { m_projectInfo.ProjectID = value;     }
        }
        public string SelectedElementTypeID
        {
            get                 { return m_projectInfo.SelElementTypeID;}
            set                 { m_projectInfo.SelElementTypeID = value;}
            
        }
        public string SelectedBillLibraryName
        {
            get                 { return m_projectInfo.SelBillLibName;      }
            set                 { m_projectInfo.SelBillLibName = value;     }            
        }

        /// <summary>
        /// The list object itself is handed out, so callers edit the cache directly, and their
        /// edits reach the file only through the matching Save method.
        /// </summary>
        public List<ExternalBill> ExternalBills
        {
            get                 { return m_externalBillList;    }
            set                 { m_externalBillList = value;   }            
        }
        public List<PartRuleNode> PartRuleNodes
        {
            get                 { return m_partRuleNodeList;    }
            set                 { m_partRuleNodeList = value;   }
        }
        public List<ModelPartInfo> ModelPartInfos
        {
            get                 { return m_modelPartInfoList;   }
            set                 { m_modelPartInfoList = value;  }
        }
        public Dictionary<string,List<SettingBill>> SettingBills
        {
            get                 { return m_settingBillDic;   }
            set                 { m_settingBillDic = value;                }
        }

        /// <summary>
        /// Clear() also empties any list a caller still holds from an earlier property read,
        /// because that is the same object that was handed out.
        /// </summary>
        private void ClearDBData()
        {
            m_projectInfo.Reset();

            if(m_settingBillDic != null)
            {
                m_settingBillDic.Clear();
                m_settingBillDic = null;
            }
            if(m_externalBillList != null)
            {
                m_externalBillList.Clear();
                m_externalBillList = null;
            }
            if(m_partRuleNodeList != null)
            {
                m_partRuleNodeList.Clear();
                m_partRuleNodeList = null;
            }
            if(m_modelPartInfoList != null)
            {
                m_modelPartInfoList.Clear();
                m_modelPartInfoList = null;
            }
        }
    }
}
