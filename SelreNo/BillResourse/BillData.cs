/*
 * Plain data holders for bill quantity work: calculated component properties, converted and merged
 * bill results, bill data grouped per element type, an element catalogue, and special formulas
 * with their character groupings. In this document only CFormulaCalculator.ReplaceDimension reads
 * any of them, taking SCalculatedProperty name and value pairs.
 */
using Microsoft.JScript;
using Microsoft.JScript.Vsa;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Data.OleDb;

namespace SelreNo.BillResourse
{
    /// <summary>
    /// 构件工程量计算属性
    /// </summary>
    public class SCalculatedProperty
    {
        /// <summary>
        /// ReplaceDimension looks for propertyName as literal text in a formula and puts
        /// propertyValue in its place as raw text; propertyType is not read there.
        /// </summary>
        public string propertyName;
        public string propertyValue;
        public string propertyType;
    }

    #region CustomBillData    
    /// <summary>
    /// 转换后计算结果
    /// </summary>
    public class SCustomBillData
    {
        public int nIndex;       //清单子项编码
        public string strName;   //名称
        public string strCharacter;  //项目特征
        public string strUnit;       //单位
        public string strFormula;    //公式

        public SCustomBillData()
        {
            // A new instance has index -1 and empty, never null, text fields.
            nIndex = -1;
            strName = strCharacter = strUnit = strFormula = "";
        }
    }

    /// <summary>
    /// With no constructor, fields start at the language defaults: 0, null strings and 0.0.
    /// </summary>
    public class SMergedBillQuantity
    {
        public int nExtendCode; //清单子项编码
        public string strName;   //名称
        public string strCharacter;  //项目特征
        public string strUnit;       //单位
        public double dQuantities; //工程量        
    }

    public class SElementTypeBillData //构件类型下pk的工程量数据
    {
        //key为构件类型编码[0-属性编码  1-值编码 2-清单编码]，value为该类构件类型下的工程量数据
        public Dictionary<string, List<SCustomBillData>> m_CateTypeIDToBillData;

        public SElementTypeBillData()
        {
            // Created up front, so entries can be added to a new instance without a null check.
            m_CateTypeIDToBillData = new Dictionary<string, List<SCustomBillData>>();
        }
    }
    #endregion

    #region ElementCatalogue
    /// <summary>
    /// 装配式构件清单关系
    /// </summary>
    public class SElementCatalogue
    {
        public Dictionary<string, List<string>> m_dicEleCatalogue;
    }
    #endregion

    #region SpecialBill
    //特殊构件工程量
    public class SpecBillFormula
    {
        /// <summary>
        /// These collections, like those below and m_dicEleCatalogue above, have no initializer and
        /// stay null until assigned.
        /// </summary>
        public List<string> BillIndexs;
        public string Unit;
        public string Formula;
        public List<string> Params;
    }

    //组合工程量的部件分类
    public class BillCharacterParam
    {
        //共同的关键属性参数值，不同的清单项目特征
        public Dictionary<string, List<string>> ItemParameters;
        //清单子项编码集合
        public List<string> BillIndexs;
    }


    public class BillCharacterCategory
    {
        public Dictionary<string, string> CompCategories;
        //组合方式
        public List<BillCharacterParam> CharacterParams;
    }

    #endregion
}
