using System;

namespace SelreNo
{
    /// <summary>
/// Represents the category config object in SelreNo.dll
/// </summary>
internal class CCategoryConfig
{
    #region ctor
    public CCategoryConfig()
    {
    }
    #endregion
}
    /// <summary>
/// Represents the cert util object in SelreNo.dll
/// </summary>
public class CCertUtil
{
    #region ctor
    public CCertUtil()
    {
    }
    #endregion
}
    /// <summary>
/// Represents the common tools object in SelreNo.dll
/// </summary>
public class CCommonTools
{
    #region ctor
    public CCommonTools()
    {
    }
    #endregion
}
    /// <summary>
/// Represents the calculated property object in SelreNo.dll
/// </summary>
public class SCalculatedProperty
{
    #region ctor
    public SCalculatedProperty()
    {
    }
    #endregion

    #region Fields
    public string propertyName;
    public string propertyValue;
    public string propertyType;
    #endregion
}
    /// <summary>
/// Represents the custom bill data object in SelreNo.dll
/// </summary>
public class SCustomBillData
{
    #region ctor
    public SCustomBillData()
    {
        // -1 marks a bill item that has not been given an index yet, so any real index is 0 or
        // above.
        nIndex      = -1;
        // All four strings start as an empty string instead of null, so code that reads a new
        // item can concatenate or compare them without a null check.
        strName     = "";
        strCharacter= "";
        strUnit     = "";
        strFormula  = "";
    }
    #endregion

    #region Fields
    public int nIndex;
    public string strName;
    public string strCharacter;
    public string strUnit;
    public string strFormula;
    #endregion
}
    /// <summary>
/// Represents the merged bill quantity object in SelreNo.dll
/// </summary>
public class SMergedBillQuantity
{
    #region ctor
    public SMergedBillQuantity()
    {
    }
    #endregion

    #region Fields
    public int nExtendCode;
    public string strName;
    public string strCharacter;
    public string strUnit;
    /// <summary>
    /// Double quantity, so totals merged from several elements can carry fractional amounts.
    /// </summary>
    public double dQuantities;
    #endregion
}
    /// <summary>
/// Represents the element type bill data object in SelreNo.dll
/// </summary>
public class SElementTypeBillData
{
    #region ctor
    public SElementTypeBillData()
    {
        // Only this holder creates its dictionary in the constructor, so a new instance can be
        // filled with Add right away; the other holders leave their collections null until
        // assigned.
        m_CateTypeIDToBillData = new System.Collections.Generic.Dictionary<System.String, System.Collections.Generic.List<SCustomBillData>>();
    }
    #endregion

    #region Fields
    /// <summary>
    /// Maps a category type ID to its custom bill items, one list per key; a duplicate key passed
    /// to Add throws, so later items for the same ID go into the existing list.
    /// </summary>
    public System.Collections.Generic.Dictionary<System.String, System.Collections.Generic.List<SCustomBillData>> m_CateTypeIDToBillData;
    #endregion
}
    /// <summary>
/// Represents the element catalogue object in SelreNo.dll
/// </summary>
public class SElementCatalogue
{
    #region ctor
    public SElementCatalogue()
    {
    }
    #endregion

    #region Fields
    /// <summary>
    /// Left null by the constructor; callers must assign a dictionary before adding catalogue
    /// entries.
    /// </summary>
    public System.Collections.Generic.Dictionary<System.String, System.Collections.Generic.List<System.String>> m_dicEleCatalogue;
    #endregion
}
    /// <summary>
/// Represents the spec bill formula object in SelreNo.dll
/// </summary>
public class SpecBillFormula
{
    #region ctor
    public SpecBillFormula()
    {
    }
    #endregion

    #region Fields
    /// <summary>
    /// Holds bill indexes as strings, unlike the int nIndex on SCustomBillData, so matching the two
    /// needs a conversion.
    /// </summary>
    public System.Collections.Generic.List<System.String> BillIndexs;
    public string Unit;
    public string Formula;
    public System.Collections.Generic.List<System.String> Params;
    #endregion
}
    /// <summary>
/// Represents the bill character param object in SelreNo.dll
/// </summary>
public class BillCharacterParam
{
    #region ctor
    public BillCharacterParam()
    {
    }
    #endregion

    #region Fields
    public System.Collections.Generic.Dictionary<System.String, System.Collections.Generic.List<System.String>> ItemParameters;
    public System.Collections.Generic.List<System.String> BillIndexs;
    #endregion
}
    /// <summary>
/// Represents the bill character category object in SelreNo.dll
/// </summary>
public class BillCharacterCategory
{
    #region ctor
    public BillCharacterCategory()
    {
    }
    #endregion

    #region Fields
    public System.Collections.Generic.Dictionary<System.String, System.String> CompCategories;
    /// <summary>
    /// Both collections stay null until assigned, so an empty category and one never filled look
    /// different to a reader.
    /// </summary>
    public System.Collections.Generic.List<BillCharacterParam> CharacterParams;
    #endregion
}
}
