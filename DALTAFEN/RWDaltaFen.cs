/*
 * Reads and writes the tables of an evdafen SQLite file through one SqLiteDBOperator, mapping each
 * table to a public struct. InitDaltaFen runs first: it checks the extension, copies the template
 * for a missing or empty file, or opens the file and brings its schema up to the current version.
 * Each Write method deletes every row of its table and inserts the whole collection inside one
 * transaction, rolling back on an exception. Each Read method builds a new collection from a query
 * that selects columns by name, swallows exceptions, and returns whatever it had gathered up to
 * that point.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Reflection;
using System.IO;

namespace DALTAFEN
{
    /// <summary>
    /// Character is stored in the Trait column. Written rows also carry a running number in their
    /// first column, which is not read back.
    /// </summary>
    public struct ExternalBill
    {
        public string Code;
        public string Name;
        public string Character;
        public string Unit;
    }

    /// <summary>
    /// Index holds text here, but ReadBillSetting reads it with GetInt32 and turns it back into a
    /// string. The model name is not a field, because rows are grouped under it as a dictionary
    /// key.
    /// </summary>
    public struct SettingBill
    {
        public string FamilyTypeID;
        public string Index;
        public string Code;
        public string Name;
        public string Character;
        public string Unit;
        public string Formula;
    }

    public struct PartRuleNode
    {
        public string LibName;
        public string Part;
        public string Keyword;
        /// <summary>
        /// Uuid/Id
        /// </summary>
        public string NodeId;
    }
    
    public struct ModelPartInfo
    {
        public string RvtCategoryName;
        public string RvtFamilyName;
        public string RvtElementTypeName ;
        public string MappedPart;
    }

    class RWDaltaFen
    {
        /// <summary>
        /// The only operator, so only one connection is open at a time; OpenConnection closes the
        /// previous one before opening another.
        /// </summary>
        SqLiteDBOperator m_SQLiteDBOperator;
        public RWDaltaFen()
        {
            m_SQLiteDBOperator = new SqLiteDBOperator();
        }

        /// <summary>
        /// This is the version UpdateDBVersion stamps into files. UpgradeDALTAFEN refuses files
        /// that report a higher one.
        /// </summary>
        const int m_curMajVersion = 2;
        const int m_curSubVersion = 1;

        #region -Table
       /// <summary>
       /// The operator pastes these names unquoted into SQL text, so they must stay plain
       /// identifiers.
       /// </summary>
       const string m_DBVersion       = "DALTAFEN_Version";
        const string m_ProjInfo        = "ProjectInfo";
        const string m_ExtBill         = "Bill_External";
        const string m_RecordedBill    = "Bill_Recorded";
        const string m_PartRuleLib     = "Part_RuleLib";
        const string m_PartModelMapped = "Part_ModelMapped";
        #endregion

        #region -evdafen file
        /// <summary>
        /// Accepts only a path whose text after the last dot is exactly "evdafen", compared
        /// case-sensitively. A missing file, or the empty one that opening the connection creates,
        /// is copied from the template and not upgraded; any other is opened and upgraded to the
        /// current layout. Any exception yields false.
        /// </summary>
        public bool InitDaltaFen(string strDaltaFenPath)
        {
            try
            {
                if (string.IsNullOrEmpty(strDaltaFenPath))
                {
                    return false;
                }

                // Only the text after the last dot counts: "a.b.evdafen" passes, while
                // "a.evdafen.bak" fails at the next check.
                int last = strDaltaFenPath.LastIndexOf(".");
                if (-1 == last)
                {
                    return false;
                }

                if (!strDaltaFenPath.Substring(last + 1).Equals("evdafen"))
                {
                    return false;
                }

                // Overwrite is set because opening the connection may already have created the
                // empty file at this path.
                if (!File.Exists(strDaltaFenPath) || 0 == new FileInfo(strDaltaFenPath).Length)
                {
                    // GetDBTempPath throws when the assembly location has no separator; the catch
                    // below turns that into false.
                    File.Copy(GetDBTempPath(), strDaltaFenPath, true);
                    return true;
                }

                // OpenConnection closes whatever connection is open, even one on this same path,
                // and UpgradeDALTAFEN then runs on the new one. An exception from the upgrade
                // steps also ends here as false.
                return OpenConnection(strDaltaFenPath) && UpgradeDALTAFEN();
            }
            catch { }

            return false;
        }
        /// <summary>
        /// The path goes into the connection string as it is, with no escaping.
        /// </summary>
        public bool OpenConnection(string dbPath)
        {
            m_SQLiteDBOperator.CloseConnection();

            string connStr = "Data Source=" + dbPath + ";"
                                + "PRAGMA journal_mode=WAL;";
            return m_SQLiteDBOperator.OpenConnection(connStr);
        }
        public void CloseConnection()
        {
            m_SQLiteDBOperator.CloseConnection();
        }
        #endregion

        #region -ProjInfo
        public void WriteProjectInfo(ref ProjectInfo projInfo)
        {
            try
            {
                m_SQLiteDBOperator.BeginTransaction();
                // Every row is removed first, so after commit the table holds exactly this one
                // row.
                m_SQLiteDBOperator.DeleteValues(m_ProjInfo);

                // Order is positional: RvtProjectGuid, SelEleTypeGuid, then SelBillLibName and
                // ProductType, which the upgrade appends in that order to older files. A null
                // field is written as empty text by the operator.
                string[] args = new string[]{   projInfo.ProjectID,
                                                projInfo.SelElementTypeID, 
                                                projInfo.SelBillLibName, 
                                                projInfo.ProductType};
                m_SQLiteDBOperator.InsertValues(m_ProjInfo, args);
                m_SQLiteDBOperator.CommitTransaction();
            }
            catch (System.Exception ex)
            {
                // The caller is not told of the failure; the rollback keeps the previous row.
                m_SQLiteDBOperator.RollBackTransaction();
            }
        }

        public bool ReadProjectInfo(out ProjectInfo projInfo)
        {
            // Assigned before the try so the out parameter is set even when the query throws.
            projInfo = new ProjectInfo();
            try
            {
                string[] items = new string[]{  "RvtProjectGuid",
                                                "SelEleTypeGuid",
                                                "SelBillLibName",
                                                "productType"};
                SQLiteDataReader reader = m_SQLiteDBOperator.ReadTable(m_ProjInfo, items);
                // Only the first row is used, because the loop returns on it.
                while (reader.Read())
                {
                    projInfo.ProjectID          = reader.GetString(reader.GetOrdinal("RvtProjectGuid"));
                    projInfo.SelElementTypeID   = reader.GetString(reader.GetOrdinal("SelEleTypeGuid"));
                    // The upgrade adds these two columns with NULL in the existing row.
                    projInfo.SelBillLibName     = reader.GetValue(reader.GetOrdinal("SelBillLibName")) as string;
                    projInfo.ProductType        = reader.GetValue(reader.GetOrdinal("productType")) as string;

                    return true;
                }
            }
            catch (System.Exception ex)
            {
            }
            // Reached when the table has no rows or the read throws.
            return false;
        }
        #endregion

        #region -Setting Bill
        public void WriteBillSetting(Dictionary<string, List<SettingBill>> recordedBillDic)
        {
            try
            {
                // A null dictionary returns before any transaction starts, leaving the table as it
                // was.
                if (recordedBillDic == null)
                {
                    return;
                }

                m_SQLiteDBOperator.BeginTransaction();

                m_SQLiteDBOperator.DeleteValues(m_RecordedBill);
                // The first column gets a running number across all groups. For example, {"Revit":
                // [a, b], "X": [c]} gives rows 1, 2 and 3, in the order the dictionary enumerates
                // them.
                int index = 1;
                foreach (var pair in recordedBillDic)
                {
                    string modelName = pair.Key;
                    foreach (SettingBill bill in pair.Value)
                    {
                        // Nine values in table column order. The model name goes last to match the
                        // ModelName column that the upgrade appends to older files.
                        string[] args = new string[]{ index.ToString(), 
                                                    bill.FamilyTypeID,
                                                    bill.Index, 
                                                    bill.Code, 
                                                    bill.Name, 
                                                    bill.Character, 
                                                    bill.Unit, 
                                                    bill.Formula,
                                                    modelName};
                        m_SQLiteDBOperator.InsertValues(m_RecordedBill, args);
                        index++;
                    }
                }

                m_SQLiteDBOperator.CommitTransaction();
            }
            catch (System.Exception ex)
            {
                m_SQLiteDBOperator.RollBackTransaction();
            }
        }

        public Dictionary<string, List<SettingBill>> ReadBillSetting()
        {
            Dictionary<string, List<SettingBill>> recordedBillDic = new Dictionary<string, List<SettingBill>>();
            try
            {
                // ReadTable quotes each name, which is what lets Index, an SQL keyword, be
                // selected. The Trait column fills Character.
                string[] items = new string[]{  "FamilyTypeID", 
                                                "Index", 
                                                "Code", 
                                                "Name", 
                                                "Trait", 
                                                "Unit",
                                                "Formula",
                                                "ModelName"};
                SQLiteDataReader reader = m_SQLiteDBOperator.ReadTable(m_RecordedBill, items);
                while (reader.Read())
                {
                    string modelName = reader.GetValue(reader.GetOrdinal("ModelName")) as string;
                    // Rows with an empty model name, such as those of an upgraded 1.0 file, whose
                    // ModelName is NULL, are grouped under "Revit".
                    if(string.IsNullOrEmpty(modelName))
                    {
                        modelName = "Revit";
                    }
                    List<SettingBill> settingBills;
                    // The first row for each model name creates that group's list; later rows with
                    // the same name add to it.
                    if(!recordedBillDic.TryGetValue(modelName, out settingBills))
                    {
                        settingBills = new List<SettingBill>();
                        recordedBillDic.Add(modelName, settingBills);
                    }

                    SettingBill childBill = new SettingBill();
                    childBill.FamilyTypeID  = reader.GetString(reader.GetOrdinal("FamilyTypeID"));
                    childBill.Index         = reader.GetInt32(reader.GetOrdinal("Index")).ToString();
                    childBill.Code          = reader.GetString(reader.GetOrdinal("Code"));
                    childBill.Name          = reader.GetString(reader.GetOrdinal("Name"));
                    childBill.Character     = reader.GetString(reader.GetOrdinal("Trait"));
                    childBill.Unit          = reader.GetString(reader.GetOrdinal("Unit"));
                    childBill.Formula       = reader.GetString(reader.GetOrdinal("Formula"));
                    settingBills.Add(childBill);
                }
            }
            catch (System.Exception ex)
            {                
            }
            return recordedBillDic;
        }
        #endregion 

        #region -External Bill
        public void WriteExternalBill(IList<ExternalBill> extBillList)
        {
            // Checked before the try, so a null list never opens a transaction.
            if (extBillList == null)
            {
                return;
            }
            try
            {
                m_SQLiteDBOperator.BeginTransaction();

                m_SQLiteDBOperator.DeleteValues(m_ExtBill);

                // The running number fills the first column and is not read back by
                // ReadExternalBill.
                int index = 1;
                foreach (ExternalBill childBill in extBillList)
                {
                    string[] args = new string[]{index.ToString(), 
                                                childBill.Code,                    
                                                 childBill.Name,
                                                childBill.Character,             
                                                childBill.Unit};
                    m_SQLiteDBOperator.InsertValues(m_ExtBill, args);
                    index++;
                }
                m_SQLiteDBOperator.CommitTransaction();
            }
            catch (System.Exception ex)
            {
                m_SQLiteDBOperator.RollBackTransaction();
            }
        }
        public List<ExternalBill> ReadExternalBill()
        {
            List<ExternalBill> extBillList = new List<ExternalBill>();
            try
            {
                string[] items = new string[]{  "Code",
                                                "Name",
                                                "Trait",
                                                "Unit"};
                SQLiteDataReader reader = m_SQLiteDBOperator.ReadTable(m_ExtBill, items);
                while (reader.Read())
                {
                    ExternalBill childBill = new ExternalBill();
                    childBill.Code      = reader.GetString(reader.GetOrdinal("Code"));
                    childBill.Name      = reader.GetString(reader.GetOrdinal("Name"));
                    childBill.Character = reader.GetString(reader.GetOrdinal("Trait"));
                    childBill.Unit      = reader.GetString(reader.GetOrdinal("Unit"));
                    extBillList.Add(childBill);
                }
            }
            catch (System.Exception ex)
            {                
            }
            return extBillList;
        }
        #endregion

        #region -Part Rule Lib
        public void WritePartRuleLib(IList<PartRuleNode> partRuleLib)
        {
            try
            {
                // Returns inside the try but before BeginTransaction, so the catch's rollback is
                // never reached for null.
                if (partRuleLib == null)
                {
                    return;
                }
                m_SQLiteDBOperator.BeginTransaction();
                m_SQLiteDBOperator.DeleteValues(m_PartRuleLib);

                foreach (PartRuleNode node in partRuleLib)
                {
                    // No running number here. The values follow the table's column order (LibName,
                    // Part, NodeID, Keyword), not the struct's field order, in which Keyword comes
                    // before NodeId.
                    string[] args = new string[]{node.LibName, 
                                                node.Part, 
                                                node.NodeId,
                                                node.Keyword};
                    m_SQLiteDBOperator.InsertValues(m_PartRuleLib, args);
                }
                m_SQLiteDBOperator.CommitTransaction();
            }
            catch (System.Exception ex)
            {
                m_SQLiteDBOperator.RollBackTransaction();
            }
        }

        public List<PartRuleNode> ReadPartRuleLib()
        {
            List<PartRuleNode> partRuleLib = new List<PartRuleNode>();
            try
            {
                string[] items = new string[]{  "LibName",
                                                "Part",
                                                "NodeID",
                                                "Keyword"};
                SQLiteDataReader reader = m_SQLiteDBOperator.ReadTable(m_PartRuleLib, items);
                while (reader.Read())
                {
                    PartRuleNode node = new PartRuleNode();
                    // Columns are looked up by name, so their order in the select list does not
                    // matter here.
                    node.LibName    = reader.GetString(reader.GetOrdinal("LibName"));
                    node.Part       = reader.GetString(reader.GetOrdinal("Part"));
                    node.Keyword    = reader.GetString(reader.GetOrdinal("Keyword"));
                    node.NodeId     = reader.GetString(reader.GetOrdinal("NodeID"));
                    partRuleLib.Add(node);
                }
            }
            catch (System.Exception ex)
            {                
            }

            return partRuleLib;
        }
        #endregion

        #region -Model -> Part Mapped
        public void WriteModelPartInfo(IList<ModelPartInfo> modelPartInfo)
        {
            try
            {
                if (modelPartInfo == null)
                {
                    return;
                }
                m_SQLiteDBOperator.BeginTransaction();
                m_SQLiteDBOperator.DeleteValues(m_PartModelMapped);

                foreach (ModelPartInfo info in modelPartInfo)
                {
                    // Four values per row, one for each of the table's four columns, as the
                    // template and the upgrade create it.
                    string[] args = new string[]{info.RvtCategoryName, 
                                            info.RvtFamilyName, 
                                            info.RvtElementTypeName,
                                            info.MappedPart};
                    m_SQLiteDBOperator.InsertValues(m_PartModelMapped, args);
                }

                m_SQLiteDBOperator.CommitTransaction();
            }
            catch (System.Exception ex)
            {
                m_SQLiteDBOperator.RollBackTransaction();                
            }
        }

        public List<ModelPartInfo> ReadModelPartInfo()
        {
            List<ModelPartInfo> modelPartInfo = new List<ModelPartInfo>();
            try
            {
                string[] items = new string[]{  "RvtCategoryName",
                                                "RvtFamilyName",
                                                "RvtElementTypeName",
                                                "MappedPart"};
                SQLiteDataReader reader = m_SQLiteDBOperator.ReadTable(m_PartModelMapped, items);
                while (reader.Read())
                {
                    ModelPartInfo info = new ModelPartInfo();
                    info.RvtCategoryName    = reader.GetString(reader.GetOrdinal("RvtCategoryName"));
                    info.RvtFamilyName      = reader.GetString(reader.GetOrdinal("RvtFamilyName"));
                    info.RvtElementTypeName = reader.GetString(reader.GetOrdinal("RvtElementTypeName"));
                    info.MappedPart         = reader.GetString(reader.GetOrdinal("MappedPart"));
                    modelPartInfo.Add(info);
                }
            }
            catch (System.Exception ex)
            {
            }

            return modelPartInfo;
        }
        #endregion

        /// <summary>
        /// Takes the parent of the assembly's folder. An assembly at C:\App\bin\x.dll gives
        /// C:\App\Database\EVDAFEN_DB_Template.db.
        /// </summary>
        private string GetDBTempPath()
        {
            string locationAssembly = Assembly.GetExecutingAssembly().Location;
            // With no separator in the location, LastIndexOf gives -1 and Substring throws.
            int last = locationAssembly.LastIndexOf(Path.DirectorySeparatorChar);
            string dir = locationAssembly.Substring(0, last);

            // With only one separator, for example C:\x.dll, dir is "C:", last becomes -1, and the
            // result is the relative path Database\EVDAFEN_DB_Template.db.
            last = dir.LastIndexOf(Path.DirectorySeparatorChar);
            // The backslash is literal and does not follow Path.DirectorySeparatorChar.
            return dir.Substring(0, last + 1) + "Database\\EVDAFEN_DB_Template.db";
        }

        /// <summary>
        /// Replaces every row of the version table with one row holding the current version as
        /// text, "2" and "1". The table must already exist, which UpgradeDALTAFEN ensures. On
        /// failure the change is rolled back and the file reads as 1.0 on the next open.
        /// </summary>
        private void UpdateDBVersion()
        {
            try
            {
                m_SQLiteDBOperator.BeginTransaction();
                m_SQLiteDBOperator.DeleteValues(m_DBVersion);
                string[] args = new string[]{m_curMajVersion.ToString(), 
                                             m_curSubVersion.ToString()};
                m_SQLiteDBOperator.InsertValues(m_DBVersion, args);
                m_SQLiteDBOperator.CommitTransaction();
            }
            catch
            {
                m_SQLiteDBOperator.RollBackTransaction();
            }
        }

        /// <summary>
        /// A file with no version table, or with an empty one, reports 1.0; otherwise only the
        /// first row counts. An exception while reading propagates to the caller.
        /// </summary>
        private void GetDBVersion(out string majVer, out string subVer)
        {
            majVer = "1";
            subVer = "0";
            if (!m_SQLiteDBOperator.IsTableExist(m_DBVersion))
            {
                return;
            }

            string[] items = new string[]{"MVersion", "SVersion"};
            SQLiteDataReader reader = m_SQLiteDBOperator.ReadTable(m_DBVersion, items);
            while (reader.Read())
            {
                majVer = reader.GetString(reader.GetOrdinal("MVersion"));
                subVer = reader.GetString(reader.GetOrdinal("SVersion"));
                return;
            }

        }

        /// <summary>
        /// Compares the file's version with 2.1. For example, 2.1 returns true with no writes, 1.0
        /// and 2.0 are upgraded and then stamped 2.1, 2.3 and 3.0 return false, and text that fails
        /// to parse returns false. Exceptions from the schema steps are not caught here.
        /// </summary>
        private bool UpgradeDALTAFEN()
        {
            string majVer, subVer;
            GetDBVersion(out majVer, out subVer);

            int iMajVer, iSubVer;
            if (!int.TryParse(majVer, out iMajVer)
                || !int.TryParse(subVer, out iSubVer))
            {
                return false;
            }

            if (iMajVer == m_curMajVersion && iSubVer == m_curSubVersion)
            {
                return true;
            }
            if (iMajVer > m_curMajVersion
                || (iMajVer == m_curMajVersion && iSubVer > m_curSubVersion))
            {
                return false;
            }

            // By this point the file is older than 2.1. Each step checks for its table or column
            // first, so a file that already has some of them only gets what it lacks, and a rerun
            // after a partial upgrade picks up where it stopped.
            if (iMajVer < m_curMajVersion
                || (iMajVer == m_curMajVersion && iSubVer < m_curSubVersion))
            {
                #region -PartRuleLib
                if (!m_SQLiteDBOperator.IsTableExist(m_PartRuleLib))
                {
                    string[] colNames = new string[]{"LibName",  "Part",  "NodeID",  "Keyword"};
                    string[] colTypes = new string[]{"VARCHAR",   "VARCHAR", "VARCHAR", "VARCHAR"};
                    m_SQLiteDBOperator.CreateTable(m_PartRuleLib, colNames, colTypes);                    
                }

                #endregion

                #region -PartModelMapped
                if (!m_SQLiteDBOperator.IsTableExist(m_PartModelMapped))
                {
                    string[] colNames = new string[]{   "RvtCategoryName",  
                                                        "RvtFamilyName",  
                                                        "RvtElementTypeName",  
                                                        "MappedPart"};
                    string[] colTypes = new string[]{   "VARCHAR","VARCHAR","VARCHAR","VARCHAR"};
                    m_SQLiteDBOperator.CreateTable(m_PartModelMapped, colNames, colTypes);  
                }
                #endregion

                #region -RecordedBill
                string modelName = "ModelName";
                // IsColumnExist matches the name anywhere in the table's CREATE text. The new
                // column is appended last, which is why WriteBillSetting puts the model name in
                // the final position.
                if (!m_SQLiteDBOperator.IsColumnExist(m_RecordedBill, modelName))
                {
                    m_SQLiteDBOperator.CreateColumn(m_RecordedBill, modelName, "VARCHAR");
                }
                #endregion

                #region -ProjInfo
                string selBillLibName = "SelBillLibName";
                if (!m_SQLiteDBOperator.IsColumnExist(m_ProjInfo, selBillLibName))
                {
                    m_SQLiteDBOperator.CreateColumn(m_ProjInfo, selBillLibName, "VARCHAR");
                }
                // Added after SelBillLibName so the two column positions match WriteProjectInfo's
                // argument order.
                string productType = "ProductType";
                if (!m_SQLiteDBOperator.IsColumnExist(m_ProjInfo, productType))
                {
                    m_SQLiteDBOperator.CreateColumn(m_ProjInfo, productType, "VARCHAR");
                }
                #endregion

                #region -DBVersion
                // Created here so that UpdateDBVersion can fill it; if it were missing, the stamp
                // would fail and the file would be upgraded again on the next open.
                if (!m_SQLiteDBOperator.IsTableExist(m_DBVersion))
                {
                    string[] colNames = new string[] { "MVersion", "SVersion" };
                    string[] colTypes = new string[] { "VARCHAR", "VARCHAR" };
                    m_SQLiteDBOperator.CreateTable(m_DBVersion, colNames, colTypes);
                }
                #endregion

            }

            // Reached only for older files, since equal and newer versions returned above.
            UpdateDBVersion();
            return true;
        }
    }
}
