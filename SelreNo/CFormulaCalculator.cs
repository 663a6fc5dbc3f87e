/*
 * Checks and rewrites text formulas so the JScript engine can evaluate them. The constructor fills
 * the tables the other methods read: function names mapped to JScript Math text, the operator
 * characters allowed around a dimension name, and unit factors. IsFormulaValid turns every name
 * that is not a function name into 1, maps the function names and evaluates the script.
 * TransMathPow rewrites each '^' as a Math.pow call, with TransMathPowLeft finding where the base
 * begins and TransMathPowRight where the exponent ends. ReplaceDimension puts dimension values
 * into a formula and scales it, and it needs the operator list that the constructor builds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.JScript;
using Microsoft.JScript.Vsa;
using System.Text.RegularExpressions;
using System.Security.Cryptography;

namespace SelreNo
{
    class CFormulaCalculator
    {

        /// <summary>
        /// IsFormulaValid applies these entries in the order they were added, so that order is part
        /// of the mapping.
        /// </summary>
        private Dictionary<string, string> m_mapJSMathName = null;
        /// <summary>
        /// Multiplying a value by a factor expresses it in that unit; the length entries fit metres
        /// as the base (2.5 m times 100 gives 250 cm), and each Chinese name shares its factor with
        /// its abbreviation.
        /// </summary>
        private Dictionary<string, double> m_mapUnitConvertValue = null;
        /// <summary>
        /// This list and the next are built on first use by CheckChar and CheckNumber, not by the
        /// constructor.
        /// </summary>
        private List<string> m_listChar = null;
        private List<string> m_listNumber = null;
        /// <summary>
        /// Only these characters may stand right before or after a dimension name in
        /// ReplaceDimension.
        /// </summary>
        private List<string> m_listOperators = null;

        public CFormulaCalculator()
            
        {
            // Both maps must be null here, because each Init method fills a table only while it is
            // still null.
            this.m_mapJSMathName = null;
            this.m_mapUnitConvertValue = null;
            this.InitMathCalculate();
            this.InitConvertUnitData();
        }

        /// <summary>
        /// Every name that is not a math name is a dimension such as Length or 长度 and is taken as
        /// 1. The math names are then rewritten in the map's order, which turns arcsin into
        /// Math.asin by way of Math.aSIN. Valid when the script gives a finite number.
        /// </summary>
        public bool IsFormulaValid(String strFormula)
        {
            if (String.IsNullOrEmpty(strFormula))
            {
                return false;
            }
            // For example, 'Length*sin(30)' becomes '1*sin(30)' here and '1*Math.sin(30)' after
            // the loop below.
            String strScript = Regex.Replace(strFormula, @"\p{L}[\p{L}\p{N}_]*",
                m => this.m_mapJSMathName.ContainsKey(m.Value) ? m.Value : "1");
            // This is plain text replacement, so arcsin must come before sin in the map or it
            // would become arcMath.sin.
            foreach (KeyValuePair<string, string> pair in this.m_mapJSMathName)
            {
                strScript = strScript.Replace(pair.Key, pair.Value);
            }
            try
            {
                // A new engine is made on each call; a parse or runtime error lands in the catch
                // below and counts as invalid.
                object objResult = Eval.JScriptEvaluate(strScript, VsaEngine.CreateEngine());
                if (!(objResult is double))
                {
                    return false;
                }
                double dResult = (double)objResult;
                return !double.IsNaN(dResult) && !double.IsInfinity(dResult);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Each table is filled only if still null, so a second call keeps the existing tables.
        /// </summary>
        protected void InitMathCalculate()
        {
            if (this.m_mapJSMathName == null)
            {
                this.m_mapJSMathName = new Dictionary<string, string>();
                //初始化运算功能函数
                this.m_mapJSMathName.Add("arcsin", "Math.aSIN");
                this.m_mapJSMathName.Add("arccos", "Math.aCOS");
                this.m_mapJSMathName.Add("arctan", "Math.aTAN");
                this.m_mapJSMathName.Add("sqrt", "Math.sqrt");
                // The invariant culture keeps the decimal separator a dot on any machine.
                this.m_mapJSMathName.Add("PI", Math.PI.ToString(CultureInfo.InvariantCulture));
                this.m_mapJSMathName.Add("sin", "Math.sin");
                this.m_mapJSMathName.Add("cos", "Math.cos");
                this.m_mapJSMathName.Add("tan", "Math.tan");
                // These entries must follow sin, cos and tan: run earlier, they would turn
                // Math.aSIN into Math.asin before the lower-case pass, which would then make it
                // Math.aMath.sin.
                this.m_mapJSMathName.Add("SIN", "sin");
                this.m_mapJSMathName.Add("COS", "cos");
                this.m_mapJSMathName.Add("TAN", "tan");
            }
            if (this.m_listOperators == null)
            {
                this.m_listOperators = new List<string>();
                this.m_listOperators.Add("+");
                this.m_listOperators.Add("-");
                this.m_listOperators.Add("*");
                this.m_listOperators.Add("/");
                this.m_listOperators.Add("(");
                this.m_listOperators.Add(")");
                this.m_listOperators.Add("^");
            }
        }

        protected void InitConvertUnitData()
        {
            if (this.m_mapUnitConvertValue == null)
            {
                this.m_mapUnitConvertValue = new Dictionary<string, double>();
                // 1 / 1000.0 keeps the division in floating point, while 1 / 1000 would be integer
                // division giving 0.
                this.m_mapUnitConvertValue.Add("公里", 1 / 1000.0);
                this.m_mapUnitConvertValue.Add("km", 1 / 1000.0);
                this.m_mapUnitConvertValue.Add("分米", 10);
                this.m_mapUnitConvertValue.Add("dm", 10);
                this.m_mapUnitConvertValue.Add("厘米", 100);
                this.m_mapUnitConvertValue.Add("cm", 100);
                this.m_mapUnitConvertValue.Add("毫米", 1000);
                this.m_mapUnitConvertValue.Add("mm", 1000);
                this.m_mapUnitConvertValue.Add("吨", 1 / 1000.0);
                this.m_mapUnitConvertValue.Add("t", 1 / 1000.0);
            }
        }

        /// <summary>
        /// Splits on every '^' and wraps each power in turn in a power call, the text rewritten so
        /// far being the front piece of the next one. Returns the rewritten formula.
        /// </summary>
        protected String TransMathPow(String strFormula)
        {
            //查找是否存在指数运算
            String strNewFormula = strFormula;
            // Example: '2^3' splits into '2' and '3'; the left side gives 'Math.pow(2' and the
            // right side '3)', and the comma joins them into 'Math.pow(2,3)'.
            String[] vStrArray = strFormula.Split('^');
            int iCount = vStrArray.Length;
            if (vStrArray.Length != 1)
            {
                // A formula that starts or ends with '^', or holds '^^', gives an empty piece, and
                // a Substring call in TransMathPowLeft or TransMathPowRight then throws
                // ArgumentOutOfRangeException.
                for (int i = 0; i < iCount - 1; i++)
                {
                    String strFront = 0 == i ? vStrArray[i] : strNewFormula;
                    String strBack = vStrArray[i + 1];
                    strNewFormula = this.TransMathPowLeft(strFront) + "," + this.TransMathPowRight(strBack);
                }
            }
            return strNewFormula;
        }

        /// <summary>
        /// Only a single digit or '.' gives true, and an empty or longer string gives false.
        /// </summary>
        protected bool CheckNumber(String str)
        {
            if (this.m_listNumber == null)
            {
                this.m_listNumber = new List<string>();
                this.m_listNumber.Add("0");
                this.m_listNumber.Add("1");
                this.m_listNumber.Add("2");
                this.m_listNumber.Add("3");
                this.m_listNumber.Add("4");
                this.m_listNumber.Add("5");
                this.m_listNumber.Add("6");
                this.m_listNumber.Add("7");
                this.m_listNumber.Add("8");
                this.m_listNumber.Add("9");
                this.m_listNumber.Add(".");
            }
            return this.m_listNumber.Contains(str);
        }

        /// <summary>
        /// Holds the letters and the dot of names such as Math.sin, Math.asin and Math.sqrt, so
        /// TransMathPowLeft can walk back over a function name; 'p' and 'w' are absent, so the walk
        /// stops at Math.pow.
        /// </summary>
        protected bool CheckChar(String str)
        {

            if (this.m_listChar == null)
            {
                this.m_listChar = new List<string>();
                this.m_listChar.Add("s");
                this.m_listChar.Add("i");
                this.m_listChar.Add("n");
                this.m_listChar.Add("a");
                this.m_listChar.Add("r");
                this.m_listChar.Add("c");
                this.m_listChar.Add("o");
                this.m_listChar.Add("t");
                this.m_listChar.Add(".");
                this.m_listChar.Add("M");
                this.m_listChar.Add("h");
                this.m_listChar.Add("q");
            }
            return this.m_listChar.Contains(str);
        }

        /// <summary>
        /// Returns strFront with 'Math.pow(' inserted where the base at its end begins.
        /// </summary>
        protected String TransMathPowLeft(String strFront)
        {

            int index;
            String s;
            int length = strFront.Length;
            int nDepth = -1;
            String strFormula = null;
            // A base not ending in ')' is the run of digits and dots at the end: '3+12' walks back
            // past '2' and '1', stops at '+' and becomes '3+Math.pow(12'.
            if (strFront.Substring(length - 1, 1) != ")")
            {
                // The loop stops before index 0, so the first character is never tested: '-5'
                // falls through to the insert at the start and gives 'Math.pow(-5'.
                for (index = length - 1; index > 0; index--)
                {
                    s = strFront.Substring(index, 1);
                    if (!this.CheckNumber(s))
                    {
                        strFormula = strFront.Insert(index + 1, "Math.pow(");
                        break;
                    }
                }
            }
            else
            {
                // A base ending in ')' runs back to its matching '(' and then over any function
                // name before it: '2*Math.sqrt(4)' becomes '2*Math.pow(Math.sqrt(4)'.
                nDepth = 1;
                for (index = length - 2; index > 0; index--)
                {
                    s = strFront.Substring(index, 1);
                    // The matching '(' brings the depth back to zero and is skipped by the
                    // continue, so CheckChar never tests it.
                    if (0 != nDepth)
                    {
                        if (")" == s)
                        {
                            nDepth++;
                        }
                        else if ("(" == s)
                        {
                            nDepth--;
                        }
                        continue;
                    }
                    if (!this.CheckChar(s))
                    {
                        strFormula = strFront.Insert(index + 1, "Math.pow(");
                        break;
                    }
                }
            }
            // No stopping character was found, so the base runs to the start, as '(1+2)' gives
            // 'Math.pow((1+2)'.
            if (strFormula == null)
            {
                strFormula = strFront.Insert(0, "Math.pow(");
            }
            return strFormula;
        }

        /// <summary>
        /// Returns strBack with ')' inserted where the exponent ends, closing the call
        /// TransMathPowLeft opened; the first character decides how that end is found.
        /// </summary>
        protected string TransMathPowRight(String strBack)
        {
            int nCallDepth = -1;
            int length = strBack.Length;
            int nDepth = -1;
            String strFormula = null;
            String strTmp = strBack.Substring(0, 1);
            String strChar;
            // The depth test runs before a character is counted, so the ')' goes right after the
            // matching one: '(1+2)*3' becomes '(1+2))*3'.
            if ("(" == strTmp)
            {
                nDepth = 1;
                for (int i = 1; i < length; i++)
                {
                    strChar = strBack.Substring(i, 1);
                    if (0 == nDepth)
                    {
                        strFormula = strBack.Insert(i, ")");
                        break;
                    }

                    if ("(" == strChar)
                    {
                        nDepth++;
                    }
                    else if (")" == strChar)
                    {
                        nDepth--;
                    }
                }
            }
            else if (this.CheckNumber(strTmp))
            {
                // '3+1' becomes '3)+1'.
                for (int j = 0; j < length; j++)
                {
                    strChar = strBack.Substring(j, 1);
                    if (!this.CheckNumber(strChar))
                    {
                        strFormula = strBack.Insert(j, ")");
                        break;
                    }
                }
            }
            else if (strBack.StartsWith("Math."))
            {
                // -1 means no '(' has been seen yet, so the name before the call is passed over:
                // 'Math.sin(2)+1' becomes 'Math.sin(2))+1'.
                nCallDepth = -1;
                for (int k = 0; k < length; k++)
                {
                    strChar = strBack.Substring(k, 1);
                    if (0 == nCallDepth)
                    {
                        strFormula = strBack.Insert(k, ")");
                        break;
                    }
                    if ("(" == strChar)
                    {
                        if (-1 == nCallDepth)
                        {
                            nCallDepth = 1;
                        }
                        else
                        {
                            nCallDepth++;
                        }
                    }
                    else if (")" == strChar)
                    {
                        nCallDepth--;
                    }
                }
            }
            else if ("-" == strTmp && length > 1)
            {
                // A negative exponent keeps its sign and ends where the rest of it ends.
                strFormula = "-" + this.TransMathPowRight(strBack.Substring(1));
            }
            else if (char.IsLetter(strBack, 0))
            {
                // A named exponent, such as a dimension, ends at the first character that is
                // neither a letter nor a digit.
                for (int n = 0; n < length; n++)
                {
                    // 'Length+1' becomes 'Length)+1'.
                    if (!char.IsLetterOrDigit(strBack, n))
                    {
                        strFormula = strBack.Insert(n, ")");
                        break;
                    }
                }
            }
            // Reached when the exponent runs to the end of the text or starts with a character no
            // branch handles, so a lone '-' gives '-)'.
            if (strFormula == null)
            {
                strFormula = strBack + ")";
            }
            return strFormula;
        }

        /// <summary>
        /// Returns false at the first occurrence with a neighbour outside the operator list;
        /// strFormula is passed by ref, so replacements made before that point stay in it.
        /// </summary>
        protected bool ReplaceDimension(double dUnitValue, ref String strFormula, List<SCalculatedProperty> geoDims)
        {
            int index;
            int length;
            int localStart;
            String strTmp;
            String strNext;
            bool replace = false;
            int formulaLen = strFormula.Length;
            //循环查找公式中包括的尺寸
            foreach (SCalculatedProperty property in geoDims)
            {
                // Names are taken in list order, each searched in the text as already rewritten by
                // the earlier names.
                length = property.propertyName.Length;
                index = strFormula.IndexOf(property.propertyName, 0);
                //公式中存在尺寸信息
                if (-1 != index)
                {
                    do
                    {
                        // A name inside a longer word fails the whole call: with name 'L', both
                        // 'Length*2' and '2L' return false.
                        if ((index - 1) >= 0)
                        {
                            strTmp = strFormula.Substring(index - 1, 1);
                            if (!this.m_listOperators.Contains(strTmp))
                                return false;
                        }
                        if ((index + length) < formulaLen)
                        {
                            strNext = strFormula.Substring(index + length, 1);
                            if (!this.m_listOperators.Contains(strNext))
                                return false;
                        }
                        strFormula = strFormula.Remove(index, length).Insert(index, property.propertyValue);
                        replace = true;
                        //公式长度发生变化
                        formulaLen = strFormula.Length;
                        // The search resumes after the inserted value, so a value that contains
                        // the name is not replaced again.
                        localStart = property.propertyValue.Length + index;
                        if (localStart >= formulaLen)
                            break;
                        //继续查找尺寸
                        index = strFormula.IndexOf(property.propertyName, localStart);
                    }
                    while (-1 != index);
                }
            }
            if (replace == true)
            {
                // Example: 'L*2' with L = '1500' and dUnitValue 0.001 becomes '1500*2' and then
                // '(1500*2)*0.001'; the parentheses make the factor scale the whole formula.
                strFormula = "(" + strFormula + ")" + "*" + dUnitValue.ToString(CultureInfo.InvariantCulture);
            }
            // No occurrence also gives true, with the formula left unscaled.
            return true;
        }

    }
}
