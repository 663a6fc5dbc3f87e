/*
 * Keeps one shared manager of element-type bill settings for the current drawing. GetInstancePtr
 * creates it lazily, and the constructor also builds a native utility interface and stores it in a
 * Module1 global that Dispose frees. SetDgnDocument must run before loading or saving: it records
 * the drawing path and model, loads the JSON configuration maps, and derives the .evdafen database
 * path and the template path. LoadRecordedBillData then reads that database once per drawing into
 * the element-type map and into the library manager's external bills. SaveRecordedBillData writes
 * the same state back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Microsoft.JScript;

namespace SelreNo
{ 
    //! Where a bill index comes from: the selected library, the external bills, or neither.
    public enum EBillType
    {
        /// <summary>
        /// Also returned when the named library is not found, whatever the index is.
        /// </summary>
        ECustom,
        /// <summary>
        /// Chosen when the selected library holds the index, even if the external bills hold it
        /// too.
        /// </summary>
        EInternal,
        /// <summary>
        /// Chosen only when the library exists but lacks the index and the external bills have it.
        /// </summary>
        EExternal
    }

    /** @brief The manager of element type bill settings.
    */
    public class CMSCEBillSettingMgr : IDisposable
    {
        #region Construction and Destruction
        //! Constructor.
        protected unsafe CMSCEBillSettingMgr()
        {
            //! Initialize member variables.
            m_eleTypeIDToBillData = null;
            m_btlElementCatalogues = null;
            m_MergedBillQuantities = null;
            m_mapSpecCalcPropID = null;
            m_mapBillSpecFormula = null;
            m_mapSpecCharacterCata = null;
            m_mapUnitConversion = null;
            m_pRWBillData = null;
            m_strSelectedLibName = null;
            m_strTempDBPath = null;
            m_strDaltaFenFilePath = null;
            m_strElementTypeID = null;
            m_strDgnFilePath = null;
            m_strDgnModelName = null;
            // Starting true makes the first LoadRecordedBillData read the database file.
            // m_unitToBtlDimension and m_mapCodeToPDSBill are left null here and built on first
            // use.
            m_bIsDocUpdated = true;
            m_bHasCalculated = false;
             
            //! Create the native utility interface.
            KnSbInterface* pAllocated = (KnSbInterface*)Module1.@new(16ul);
            KnSbInterface* pUtilInterface = null;
            try
            {
                if (pAllocated != null)
                {
                    pUtilInterface = Module1.ConstructUtilInterface(pAllocated);
                }
            }
            catch
            {
                // If construction throws, the raw block is freed and the exception rethrown, so
                // the global is not set and no half-built interface is stored.
                Module1.delete(pAllocated, 16ul);
                throw;
            }
            // The Module1 global is replaced on each construction. ReleaseUtilInterface, reached
            // through Dispose, destructs and frees it.
            Module1.g_pUtilInterface = pUtilInterface;
            
            // The formula calculator backs CheckFormulaValid, and the recorded-bill reader/writer
            // backs loading and saving. Both are created here, so they exist before any of those
            // calls.
            m_pFormulaCalculator = new CFormulaCalculator();
            m_pRWBillData = new CRWlocalRecordedBill();
        }
        
        #endregion

        #region Static local function
        //! Get the instance of CMSCEBillSettingMgr.
        public static CMSCEBillSettingMgr GetInstancePtr()
        {
            // The instance is created on the first call and reused after that. Because the
            // constructor is protected, callers other than derived classes can get the manager
            // only through here.
            if (null == m_instance)
            {
                m_instance = new CMSCEBillSettingMgr();
            }

            return m_instance;
        }

        //! Release the instance pointer.
        public static void ReleaseInstance()
        {
            if (null != m_instance)
            {
                // Dispose frees the native utility interface before the reference is dropped. A
                // later GetInstancePtr builds a new manager and a new interface.
                m_instance.Dispose();
                m_instance = null;
            }
        }
        #endregion

        #region Function

        //! Set the current drawing and model. The host calls this when a drawing becomes current.
        public bool SetDgnDocument(string strDgnFilePath, string strDgnModelName)
        {
            // Both values are kept for later use. The path drives the database-path derivation,
            // and the model name selects which bills are read and written.
            m_strDgnFilePath = strDgnFilePath;
            m_strDgnModelName = strDgnModelName;
            // The next LoadRecordedBillData reads this drawing's file.
            m_bIsDocUpdated = true;
            // The host fills the element types through GetElementTypeIDCustomBillData.
            if (m_eleTypeIDToBillData == null)
            {
                // The map is created once and kept across drawings. ClearBillData and the loader
                // change its contents, not the map itself.
                m_eleTypeIDToBillData = new Dictionary<string, SElementTypeBillData>();
            }
            // Configuration loading swallows its own errors, so the return value reflects only
            // whether the database and template paths could be derived.
            InitConfigFiles();
            return InitBtlDaltaFen();
        }

        /// <summary>
        /// Needs SetDgnDocument to have set the drawing path first; a null path throws here.
        /// </summary>
        public string GetProjectFileTile()
        {
           
            int dotIndex;
            int slashIndex;
            string strFileName = null;

            // Returns the text between the last backslash and the first dot after it, so
            // "C:\Proj\Tower.i.dgn" gives "Tower". With no dot or no backslash the result is null.
            slashIndex = m_strDgnFilePath.LastIndexOf(Path.DirectorySeparatorChar);
            dotIndex = m_strDgnFilePath.IndexOf(".",slashIndex + 1);
            if (dotIndex >= 0 && slashIndex >= 0)
            {
                strFileName = m_strDgnFilePath.Substring(slashIndex + 1, dotIndex - slashIndex - 1);
            }
            return strFileName;
        }

        //! Get the element catalogue.
        public Dictionary<string, SElementCatalogue> GetElementClassifiedCatalogue()
        {
            // Returns the manager's own map, not a copy, so changes the caller makes change the
            // manager's state.
            return m_btlElementCatalogues;
        }

        //! Get the recorded element type bills.
        public Dictionary<string, SElementTypeBillData> GetElementTypeIDCustomBillData()
        {
            return m_eleTypeIDToBillData;
        }
        //!获取无定额单位计算式
        public Dictionary<string, SpecBillFormula> GetSpecBillFormula()
        {
            return m_mapBillSpecFormula;
        }

        public Dictionary<string, List<BillCharacterCategory>> GetSpecCharacterCategory()
        {
            return m_mapSpecCharacterCata;
        }

        //! Get the quantity types of a unit.
        public List<string> GetBtlDimension(string strUnit)
        {
            // Unit: m.
            List<string> dimLength;
            // Unit: square m.
            List<string> dimArea;
            // Unit: m3.
            List<string> dimVolume;
            //Unit ：t.
            List<string> dimWeight;
            // Default.
            List<string> defaultDim = new List<string>();
            // A fresh list holding "1" is built on every call and returned for any unit not in the
            // map.
            defaultDim.Add("1");

            // The map is filled once per instance. Keys match case-sensitively, and Dictionary.Add
            // throws on a repeated key, so a new unit must not reuse an existing key.
            if (m_unitToBtlDimension == null)
            {
                m_unitToBtlDimension = new Dictionary<string, List<string>>();

                dimLength = new List<string>();
                dimLength.Add("Length");
                dimLength.Add("length");
                dimLength.Add("长度");
                // Several unit spellings share one list object, so "m" and "米" return the same
                // list. A caller that changes it changes the result for every unit of that kind.
                m_unitToBtlDimension.Add("m", dimLength);
                m_unitToBtlDimension.Add("米", dimLength);
                m_unitToBtlDimension.Add("延米", dimLength);
                m_unitToBtlDimension.Add("延长米", dimLength);
                m_unitToBtlDimension.Add("公里", dimLength);

                dimArea = new List<string>();
                dimArea.Add("Area");
                dimArea.Add("面积");
                m_unitToBtlDimension.Add("m2", dimArea);
                m_unitToBtlDimension.Add("m?", dimArea);
                m_unitToBtlDimension.Add("平方", dimArea);
                m_unitToBtlDimension.Add("平米", dimArea);
                m_unitToBtlDimension.Add("平方米", dimArea);
                
                dimVolume = new List<string>();
                dimVolume.Add("Volume");
                dimVolume.Add("体积");
                m_unitToBtlDimension.Add("m3", dimVolume);
                m_unitToBtlDimension.Add("m³", dimVolume);
                m_unitToBtlDimension.Add("立方", dimVolume);
                m_unitToBtlDimension.Add("立方米", dimVolume);

                dimWeight = new List<string>();
                dimWeight.Add("Weight");
                dimWeight.Add("weight");
                dimWeight.Add("重量");
                m_unitToBtlDimension.Add("t", dimWeight);
                m_unitToBtlDimension.Add("kg", dimWeight);
                m_unitToBtlDimension.Add("吨", dimWeight);
                m_unitToBtlDimension.Add("千克", dimWeight);
                m_unitToBtlDimension.Add("公斤", dimWeight);


            }

            // For example, "m3" returns the volume list, and an unlisted unit such as "ft" returns
            // the default list.
            if (m_unitToBtlDimension.ContainsKey(strUnit))
            {
                return m_unitToBtlDimension[strUnit];
            }
            else
            {
                return defaultDim;
            }
        }

        //! Check if a formula is valid
        public bool CheckFormulaValid(string strFormula)
        {
            return m_pFormulaCalculator.IsFormulaValid(strFormula);
        }

        public EBillType GetBillTypeByIndex(string strIndex, string strLibName)
        {
            // An unknown library short-circuits to ECustom before the external bills are
            // consulted.
            CLBBillLibrary pBillLib = CLBBillLibMgr.GetInstancePtr().GetBillLibData(strLibName);
            if (null == pBillLib)
                return EBillType.ECustom;

            Dictionary<string, SLBBillData> mapBillData = pBillLib.GetBillData();
            // Read from external bill data.
            Dictionary<string, SLBBillData> mapBillDataExter = CLBBillLibMgr.GetInstancePtr().GetExternalBillData();
            if (mapBillData.ContainsKey(strIndex))
                return EBillType.EInternal;
            else
            {
                return mapBillDataExter.ContainsKey(strIndex) ? EBillType.EExternal : EBillType.ECustom;
            }
        }
        
        //! Load the custom bill file.
        public bool LoadRecordedBillData()
        {
            try
            {
                // Once a drawing's database has been read, the flag is false and later calls
                // return true at once without reading again. SetDgnDocument sets it back to true.
                if (true == m_bIsDocUpdated)
                {
                    // A drawing with no database yet gets a copy of the template, and the
                    // in-memory bills are cleared first so nothing from the previous drawing
                    // survives. File.Copy throws when the template is absent or a path is null,
                    // and the catch turns that into a false return.
                    if(!File.Exists(m_strDaltaFenFilePath))
                    {
                    
                        ClearBillData();
                        File.Copy(m_strTempDBPath, m_strDaltaFenFilePath);
                    } 
                    // On a failed load the flag stays true, so the next call tries the file again.
                    if (!m_pRWBillData.LoadBillDBData(m_strDaltaFenFilePath, m_strTempDBPath))
                    {
                        ClearBillData();

                        return false;
                    }
                    // Get the element.
                    m_strElementTypeID = m_pRWBillData.GetSelectedElementID();
                    // Get the selected QDK.
                    m_strSelectedLibName = m_pRWBillData.GetSelectedBillLibrary();

                    // Get the bill.
                    if (m_eleTypeIDToBillData != null)
                        m_pRWBillData.GetAssociatedBillData(m_strDgnModelName,
                            m_eleTypeIDToBillData);
                   
                  
                    // Get the external bill data to library manager.
                    CLBBillLibMgr.GetInstancePtr().SetExternalBillData(
                        m_pRWBillData.GetExternalBillData());

                    // Cleared only after every step above has succeeded; an exception leaves it
                    // true.
                    m_bIsDocUpdated = false;
                }
            }
            catch(Exception)
            {
                // Any exception from the file or reader work empties the element-type bills and
                // the external bills before false is returned.
                ClearBillData();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes back the state LoadRecordedBillData read: the selected element, the selected
        /// library, the current model's bills and the external bills. Each is set on the
        /// reader/writer before SaveBillDBData writes the file.
        /// </summary>
        public void SaveRecordedBillData()
        {
            // Element type.
            m_pRWBillData.SetSelectedElementID(m_strElementTypeID);
            // Selected library name.
            m_pRWBillData.SetSelectedBillLibrary(m_strSelectedLibName);

            // Save the bill data.
            m_pRWBillData.SetAssociatedBill(m_strDgnModelName,m_eleTypeIDToBillData);
            // Save the external bills.
            m_pRWBillData.SetExternalBill(CLBBillLibMgr.GetInstancePtr().GetExternalBillData());

            // Write to database file.
            m_pRWBillData.SaveBillDBData();
        }

        //! Get the current selected element type ID.
        public string GetSelectedElementTypeID()
        {
            return m_strElementTypeID;
        }

        //! Set the current selected element type ID.
        public void SetSelectedElementTypeID(string strID)
        {
            m_strElementTypeID = strID;
        }


        //! Get the current used library.
        public string GetSelectedQDKName()
        {
            return m_strSelectedLibName;
        }

        //! Set the current used library.
        public void SetSelectedQDKName(string strQDKName)
        {
            m_strSelectedLibName = strQDKName;
        }
        #endregion

        #region IDispose

        private unsafe void ReleaseUtilInterface()
        {
            // The null check makes a second release do nothing, since the global is set to null
            // after freeing.
            if (Module1.g_pUtilInterface != null)
            {
                KnSbInterface* pUtilInterface = Module1.g_pUtilInterface;
                // Destruction comes before the free, and the 16-byte size passed to delete matches
                // the constructor's allocation.
                Module1.DestructUtilInterface(pUtilInterface);
                Module1.delete(pUtilInterface, 16ul);
                Module1.g_pUtilInterface = null;
            }
        }
        protected virtual void Dispose(bool disposing)
        {
            // Both branches release the same native interface, so calls with either flag have the
            // same effect.
            if (disposing)
            {
                //! GC management.
                ReleaseUtilInterface();
            }
            else
            {
                //! UnManaged.
                ReleaseUtilInterface();
            }
        }

        //! Release.
        public void Dispose()
        {
            Dispose(true);
            // SuppressFinalize keeps the runtime from finalizing an instance that is already
            // released.
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Protected Function

        //! Initialize the database.
        protected bool InitBtlDaltaFen()
        {
            // Cleared first so that a failed derivation cannot leave the previous drawing's
            // database path in place.
            m_strDaltaFenFilePath = null;
            // Derives the .evdafen path beside the drawing, trying suffixes longest first. For
            // "D:\Work\Hall.i.dgn", the ".i.dgn" match gives "D:\Work\Hall.evdafen". Trying ".dgn"
            // first would give "Hall.i.evdafen".
            int slashIndex = m_strDgnFilePath.LastIndexOf(Path.DirectorySeparatorChar);
            int dotIndex = m_strDgnFilePath.IndexOf(".dgn.i.dgn", slashIndex + 1);
            dotIndex = dotIndex < 0 ? m_strDgnFilePath.IndexOf(".i.dgn", slashIndex + 1) : dotIndex;
            dotIndex = dotIndex < 0 ? m_strDgnFilePath.IndexOf(".dgn", slashIndex + 1) : dotIndex;
            if (dotIndex >= 0 && slashIndex >= 0)
            {
                int nNameIndex = slashIndex + 1;
                string strFileName = m_strDgnFilePath.Substring(nNameIndex, dotIndex - slashIndex - 1);
                m_strDaltaFenFilePath = m_strDgnFilePath.Substring(0, nNameIndex) + strFileName + ".evdafen";
            }
            
            if (string.IsNullOrEmpty(m_strDaltaFenFilePath))
            {
                return false;
            }

            // Initialize template file path with fixed directory temporarily.
            if (null == m_strTempDBPath)
            {
                // Computed once per instance: the template is "Database\EVDAFEN_DB_Template.db"
                // under the folder that holds this assembly.
                string strAssemblyLoc = System.Reflection.Assembly.GetExecutingAssembly().Location;
                // With no separator in the location, the template path stays null and the method
                // returns false.
                int index = strAssemblyLoc.LastIndexOf(Path.DirectorySeparatorChar);
                if (-1 != index)
                {
                    // Remove drops the separator and the file name, so C:\Bin\Tool.dll becomes
                    // C:\Bin before the template suffix is appended.
                    m_strTempDBPath = strAssemblyLoc.Remove(index, strAssemblyLoc.Length - index);
                    m_strTempDBPath = m_strTempDBPath + "\\Database\\EVDAFEN_DB_Template.db";
                }
            }

            return !string.IsNullOrEmpty(m_strTempDBPath);
        }

        //! 初始化相关配置文件信息
        protected void InitConfigFiles()
        {
            // Any exception stops the remaining reads and is swallowed. For example, if
            // SpecFormula.json is absent, the formula, character and unit-conversion maps stay
            // null for this call while the parameter map keeps its value. The next call retries
            // the ones that are still null.
            try
            {
                // All four JSON files are read from the folder that holds this assembly.
                string jsonPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                string strJsonUnitConversion;
                string strJsonParametres;
                string strJsonFormulas;
                string strJsonCharacters;

                // Each map is read only while it is still null, so a successful load is kept
                // across drawings.
                if (m_mapSpecCalcPropID == null)
                {
                    strJsonParametres = System.IO.File.ReadAllText(jsonPath + "\\SpecParameter.json");
                    m_mapSpecCalcPropID = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, bool>>(strJsonParametres);
                }
                if (m_mapBillSpecFormula == null)
                {
                    strJsonFormulas = System.IO.File.ReadAllText(jsonPath + "\\SpecFormula.json");
                    m_mapBillSpecFormula = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, SpecBillFormula>>(strJsonFormulas);
                }
                
                if (m_mapSpecCharacterCata == null)
                {
                    strJsonCharacters = System.IO.File.ReadAllText(jsonPath + "\\SpecCharacter.json");
                    m_mapSpecCharacterCata = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, List<BillCharacterCategory>>>(strJsonCharacters);
                }
                if (m_mapUnitConversion == null)
                {
                    strJsonUnitConversion = System.IO.File.ReadAllText(jsonPath + "\\UnitConversion.json");
                    m_mapUnitConversion = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, double>>(strJsonUnitConversion);
                }

            }
            catch (Exception)
            { 

            }


            
        }

        //! Clear all bill data.
        protected void ClearBillData()
        {
            // External bills live in the library manager and are cleared there. Element-type
            // entries stay in the map, with only their per-category bills emptied.
            CLBBillLibMgr.GetInstancePtr().ClearExternalBillData();
            if (m_eleTypeIDToBillData != null)
            {
                foreach (KeyValuePair<string, SElementTypeBillData> pair in m_eleTypeIDToBillData)
                {
                    pair.Value.m_CateTypeIDToBillData.Clear();
                }
            }
        }
        
        //! Get the extend code for PDS
        protected int GetPDSBillExtendCode(string strCode,SCustomBillData cusBillData)
        {
            // The code-to-bills map is built on first use and reused by later calls, so numbering
            // continues across them.
            if (m_mapCodeToPDSBill == null)
            {
                m_mapCodeToPDSBill = new Dictionary<string, List<SMergedBillQuantity>>();
            }
            int nExtendCode = 1;
            // The first bill seen for a code gets extend code 1.
            if (!m_mapCodeToPDSBill.ContainsKey(strCode))
            {
                SMergedBillQuantity mergeBillQuantity = new SMergedBillQuantity();
                mergeBillQuantity.nExtendCode = 1;
                mergeBillQuantity.strName = cusBillData.strName;
                mergeBillQuantity.strCharacter = cusBillData.strCharacter;
                mergeBillQuantity.strUnit = cusBillData.strUnit;
                List<SMergedBillQuantity> listMergedBill = new List<SMergedBillQuantity>();
                listMergedBill.Add(mergeBillQuantity);
                m_mapCodeToPDSBill.Add(strCode, listMergedBill);
            }
            else
            {
                
                bool bFind = false;
                foreach (SMergedBillQuantity billQuantity in m_mapCodeToPDSBill[strCode])
                {
                    // A bill counts as the same when name, character and unit all match by
                    // ordinal, case-sensitive string equality. A match reuses that bill's code.
                    if (cusBillData.strName == billQuantity.strName &&
                        cusBillData.strCharacter == billQuantity.strCharacter &&
                        cusBillData.strUnit == billQuantity.strUnit)
                    {
                        nExtendCode = billQuantity.nExtendCode;
                        bFind = true;
                        break;
                    }
                }
                if (!bFind)
                {
                    List<SMergedBillQuantity> listMergedBill = m_mapCodeToPDSBill[strCode];
                    // Entries are only appended, so Count + 1 is the next unused number. For code
                    // "0101": bill A gets 1, A again gets 1, then B with a different unit gets 2
                    // and C gets 3.
                    nExtendCode = listMergedBill.Count + 1;
                    SMergedBillQuantity mergeBillQuantity = new SMergedBillQuantity();
                    mergeBillQuantity.nExtendCode = nExtendCode;
                    mergeBillQuantity.strName = cusBillData.strName;
                    mergeBillQuantity.strCharacter = cusBillData.strCharacter;
                    mergeBillQuantity.strUnit = cusBillData.strUnit;
                    m_mapCodeToPDSBill[strCode].Add(mergeBillQuantity);
                }
            }
            return nExtendCode;
        }


    #endregion

        #region Member variables
        /// <summary>
        /// Maps each element type ID to its bill data, filled from the database for the current
        /// model.
        /// </summary>
        private Dictionary<string, SElementTypeBillData> m_eleTypeIDToBillData;
        private Dictionary<string, SElementCatalogue> m_btlElementCatalogues;
        private Dictionary<string, List<string>> m_unitToBtlDimension;
        private Dictionary<string, List<SMergedBillQuantity>> m_MergedBillQuantities;
        /// <summary>
        /// Maps each bill code to the distinct name, character and unit combinations seen, each
        /// holding its extend code.
        /// </summary>
        private Dictionary<string, List<SMergedBillQuantity>> m_mapCodeToPDSBill;
        private Dictionary<string, bool> m_mapSpecCalcPropID;
        private Dictionary<string, SpecBillFormula> m_mapBillSpecFormula;
        private Dictionary<string, List<BillCharacterCategory>> m_mapSpecCharacterCata;
        /// <summary>
        /// Unit conversion factors read from UnitConversion.json.
        /// </summary>
        private Dictionary<string, double> m_mapUnitConversion;
        private CFormulaCalculator m_pFormulaCalculator;
        /// <summary>
        /// Reads and writes the .evdafen database for the current drawing.
        /// </summary>
        private CRWlocalRecordedBill m_pRWBillData;
        private string m_strSelectedLibName;
        private string m_strTempDBPath;
        private string m_strDaltaFenFilePath;
        private string m_strElementTypeID;
        private string m_strDgnFilePath;
        private string m_strDgnModelName;
        /// <summary>
        /// True while the current drawing's database still has to be read.
        /// </summary>
        private bool m_bIsDocUpdated;
        private bool m_bHasCalculated;
        #endregion

        /// <summary>
        /// The shared instance behind GetInstancePtr; it is null before first use and after
        /// ReleaseInstance.
        /// </summary>
        private static CMSCEBillSettingMgr m_instance = null;


    }
}
