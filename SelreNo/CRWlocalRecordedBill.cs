/*
 * Converts between the program's bill structures and the shared EVDAFENDataMgr instance, where all
 * project state lives. Every instance therefore reads and writes the same data. LoadBillDBData
 * fills that store from a file. The setters and SetAssociatedBill or SetExternalBill change only
 * the in-memory state. SaveBillDBData then writes the project info, the external bills and the
 * bill associations. The getters turn stored records back into dictionaries, using the same field
 * mapping in reverse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALTAFEN;
using System.Runtime.ExceptionServices;
using Microsoft.JScript;

namespace SelreNo
{
    class CRWlocalRecordedBill : IDisposable
    {
        private bool m_bHasLoaded;
        public CRWlocalRecordedBill() { m_bHasLoaded = false; }

        ~CRWlocalRecordedBill() { }

        //加载本地清单数据库
        //@ param:strDBPath --要生成的db文件路径
        //@ param:strTmpDBPath --MCE工具库的路径
        //@ return bool true表示成功，false表示生成db不成功
        public bool LoadBillDBData(String strDBPath, string strTmpDBPath)
        {
            // Stops at once if the data manager cannot load the file; the product-type check below
            // then never runs.
            if (!EVDAFENDataMgr.Instance.LoadEVDAFENData(strDBPath))
            {
                return false;
            }

            #region 用于防止再载入另一种扩展名的工具文档时不能继续执行的情况
            // If no product type is recorded yet, this fixed value is stored. If a different type
            // is already recorded, the load reports false even though the file has already been
            // loaded into the manager. Example: with "Bentley" recorded the result is true; with
            // any other value it is false.
            String strProductType = "Bentley"; // 载入的扩展文件类型  
            if (String.IsNullOrEmpty(EVDAFENDataMgr.Instance.ProductType))
            {
                EVDAFENDataMgr.Instance.ProductType = strProductType;
            }
            else
            {
                if (EVDAFENDataMgr.Instance.ProductType != strProductType)
                {
                    return false;
                }
            }
            #endregion

            return true;
        }

        // 保存清单数据库
        public void SaveBillDBData()
        {
            //工程设置。
            EVDAFENDataMgr.Instance.SaveProjectInfo();
            //外部清单。
            EVDAFENDataMgr.Instance.SaveExternalBill();
            //清单关联
            EVDAFENDataMgr.Instance.SaveSettingBill();
        }

        // 设置工程guid，工程类型，被选择构件ID，当前选中的清单库
        public void SetProjectGuid(String strProjectGuid)
        {
            // Like the other setters, this changes only the shared in-memory state; nothing is
            // written until SaveBillDBData.
            EVDAFENDataMgr.Instance.ProjectGUID = strProjectGuid;
        }
        public void SetProjectType(String strProjectType)
        {
            // Writes the same ProductType that LoadBillDBData checks, so setting any other value
            // makes later loads return false.
            EVDAFENDataMgr.Instance.ProductType = strProjectType;
        }
        public void SetSelectedElementID(String strSelectedItem)
        {
            EVDAFENDataMgr.Instance.SelectedElementTypeID = strSelectedItem;
        }
        public void SetSelectedBillLibrary(String strlibName)
        {
            EVDAFENDataMgr.Instance.SelectedBillLibraryName = strlibName;
        }

        // 保存清单关联
        public bool SetAssociatedBill(String strModelName, Dictionary<String, SElementTypeBillData> dicBilldata)
        {
            //判断输入合法性
            if (!String.IsNullOrEmpty(strModelName) && dicBilldata != null)
            {
                // Requires the manager's association map; without it, the method returns false and
                // nothing changes.
                var pmapSettingBill = EVDAFENDataMgr.Instance.SettingBills;
                if (pmapSettingBill == null)
                {
                    return false;
                }

                // Flattens three levels (family type id, then code, then a list of bills) into one
                // list of records, each tagged with its family type id and code. Example: one
                // family with two codes, each holding two bills, gives four records.
                var SettingBillList = new List<SettingBill>();
                // 迭代数据树
                foreach (var iter1 in dicBilldata)
                {
                    var strFamilyTypeId = iter1.Key;
                    var cateTypeId2BillData = iter1.Value;

                    foreach (var iter2 in cateTypeId2BillData.m_CateTypeIDToBillData)
                    {
                        var strCode = iter2.Key;
                        var vecBillData = iter2.Value;

                        foreach (var pBillData in vecBillData)
                        {
                            var sSetBill = new SettingBill();
                            // The index is stored as a decimal string; GetAssociatedBillData
                            // parses it back with int.Parse.
                            sSetBill.Index = pBillData.nIndex.ToString();
                            sSetBill.Code = strCode;
                            sSetBill.Name = pBillData.strName;
                            sSetBill.Character = pBillData.strCharacter;
                            sSetBill.Unit = pBillData.strUnit;
                            sSetBill.Formula = pBillData.strFormula;
                            sSetBill.FamilyTypeID = strFamilyTypeId;

                            SettingBillList.Add(sSetBill);
                        }
                    }
                }

                // 插入本地缓存
                if (pmapSettingBill.ContainsKey(strModelName))
                {
                    // The model's whole list is replaced, not merged. An empty dicBilldata stores
                    // an empty list and still returns true.
                    pmapSettingBill[strModelName] = SettingBillList;
                }
                else
                {
                    pmapSettingBill.Add(strModelName, SettingBillList);
                }

                return true;
            }

            return false;
        }


        // 保存外部清单
        public void SetExternalBill(Dictionary<String, SLBBillData> externalLib)
        {
            // The reverse of GetExternalBillData: the bill index becomes the code.
            var extBillList = new List<ExternalBill>();
            // externalLib must not be null. Only index, name, character and unit are kept; the
            // calculation item, Id and item list are dropped. The manager's whole external list is
            // replaced.
            foreach (var pBillData in externalLib.Values)
            {
                var sExtBill = new ExternalBill();
                sExtBill.Code = pBillData.m_strIndex;
                sExtBill.Name = pBillData.m_strName;
                sExtBill.Character = pBillData.m_strCharacter;
                sExtBill.Unit = pBillData.m_strUnit;
                extBillList.Add(sExtBill);
            }
            EVDAFENDataMgr.Instance.ExternalBills = extBillList;
        }

        // 获取工程guid，工程类型，被选择构件ID，当前选中的清单库
        public String GetProjectGuid()
        {
            return EVDAFENDataMgr.Instance.ProjectGUID;
        }
        public String GetProjectType()
        {
            return EVDAFENDataMgr.Instance.ProductType;
        }
        public String GetSelectedElementID()
        {
            return EVDAFENDataMgr.Instance.SelectedElementTypeID;
        }
        public String GetSelectedBillLibrary()
        {
            return EVDAFENDataMgr.Instance.SelectedBillLibraryName;
        }

        // 获取清单关联
        public bool GetAssociatedBillData(String strDgnModelName, Dictionary<String, SElementTypeBillData> associatedBill)
        {
            // 之前保存过该模型的关联清单时获取成功，否则失败
            // 如果保存过两次，那么读取第二次的

            if (String.IsNullOrEmpty(strDgnModelName))
            {
                // A null or empty model name fails and leaves associatedBill untouched.
                return false;
            }
            var pmapSettingBill = EVDAFENDataMgr.Instance.SettingBills;
            if (pmapSettingBill == null)
            {
                return false;
            }

            List<SettingBill> vecSettingBill = null;
            if (pmapSettingBill.TryGetValue(strDgnModelName, out vecSettingBill) == false)
            {
                // A model that was never stored fails, and associatedBill stays unchanged.
                return false;
            }

            foreach (var pSettingBill in vecSettingBill)
            {
                var strFamilyTypeId = pSettingBill.FamilyTypeID;
                {
                    // 因为c#版本中multimap被取消了 所以 。。。自己弄个“一对多的东西”
                    if (associatedBill.ContainsKey(strFamilyTypeId))
                    {
                        var strCode = pSettingBill.Code;
                        SCustomBillData sBillData = new SCustomBillData();
                        // Throws FormatException if the stored index is not an integer.
                        sBillData.nIndex = int.Parse(pSettingBill.Index);
                        sBillData.strName = pSettingBill.Name;
                        sBillData.strCharacter = pSettingBill.Character;
                        sBillData.strUnit = pSettingBill.Unit;
                        sBillData.strFormula = pSettingBill.Formula;

                        var billTemp = associatedBill[strFamilyTypeId].m_CateTypeIDToBillData;
                        if (billTemp.ContainsKey(strCode))
                        {
                            billTemp[strCode].Add(sBillData);
                        }
                        else
                        {
                            // The first record for a code creates that code's list.
                            List<SCustomBillData> vecTem = new List<SCustomBillData>();
                            vecTem.Add(sBillData);
                            billTemp.Add(strCode, vecTem);
                        }
                    }
                }
            }

            // Returns true whenever the model exists, even if no family type matched.
            return true;
        }
        public Dictionary<String, SLBBillData> GetExternalBillData()
        {
            SLBBillData sLBBillData;
            Dictionary<String, SLBBillData> externalLib = new Dictionary<String, SLBBillData>();

            var pmapExternalLib = EVDAFENDataMgr.Instance.ExternalBills;
            if (pmapExternalLib == null)
            {
                // A missing list gives an empty dictionary, never null.
                return externalLib;
            }

            // 迭代所有的外部清单数据
            foreach (var iter2 in pmapExternalLib)
            {
                String strCode = iter2.Code;

                // 转化成SLBBillData对象并添加到字典中。
                if (!externalLib.ContainsKey(strCode))
                {
                    sLBBillData = new SLBBillData();
                    sLBBillData.m_strIndex = strCode;
                    sLBBillData.m_strName = iter2.Name;
                    sLBBillData.m_strCharacter = iter2.Character;
                    sLBBillData.m_strUnit = iter2.Unit;

                    externalLib.Add(strCode, sLBBillData);
                }
            }

            return externalLib;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool bDisposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

    }
}
