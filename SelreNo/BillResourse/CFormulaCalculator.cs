/*
 * Rewrites text formulas toward JavaScript Math syntax and substitutes dimension values into them.
 * The constructor fills a name map for math functions and PI, an operator list and a table of unit
 * factors, while the two character lists are built on first use. TransMathPow splits a formula on
 * '^' and, for each power, lets TransMathPowLeft mark where the base starts and TransMathPowRight
 * where the exponent ends, giving Math.pow(base,exp). ReplaceDimension replaces bounded property
 * names with their values and scales the result by a unit factor; it reads the operator list, so
 * the constructor must have run first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace SelreNo.BillResourse
{
    class CFormulaCalculator
    {
        /// <summary>
        /// Keyed by the spelling found in a formula; PI maps to its numeric text rather than to a
        /// call.
        /// </summary>
        private Dictionary<string, string> m_mapJSMathName = null;
        /// <summary>
        /// Multipliers keyed by unit name, in Chinese and as an abbreviation sharing one factor,
        /// e.g. "mm" and "毫米" both give 1000 and "km" gives 0.001.
        /// </summary>
        private Dictionary<string, double> m_mapUnitConvertValue = null;
        /// <summary>
        /// Characters that may sit next to a dimension name in ReplaceDimension.
        /// </summary>
        private List<string> m_listOperators = null;
        /// <summary>
        /// Filled lazily by CheckNumber and CheckChar on their first call.
        /// </summary>
        private List<string> m_listNumber = null;
        private List<string> m_listChar = null;

        public CFormulaCalculator()
        {
            // Each Init method fills only fields that are still null, so a repeat call adds
            // nothing; otherwise Dictionary.Add would throw on a duplicate key.
            this.InitMathCalculate();
            this.InitConvertUnitData();
        }

        protected void InitMathCalculate()
        {
            if (m_mapJSMathName == null)
            {
                m_mapJSMathName = new Dictionary<string, string>();
                m_mapJSMathName.Add("arcsin", "Math.aSIN");
                m_mapJSMathName.Add("arccos", "Math.aCOS");
                m_mapJSMathName.Add("arctan", "Math.aTAN");
                m_mapJSMathName.Add("sqrt", "Math.sqrt");
                // PI is turned into its numeric text, with a dot whatever the culture.
                m_mapJSMathName.Add("PI", Math.PI.ToString(CultureInfo.InvariantCulture));
                m_mapJSMathName.Add("sin", "Math.sin");
                m_mapJSMathName.Add("cos", "Math.cos");
                m_mapJSMathName.Add("tan", "Math.tan");
                m_mapJSMathName.Add("SIN", "sin");
                m_mapJSMathName.Add("COS", "cos");
                m_mapJSMathName.Add("TAN", "tan");
            }

            if (m_listOperators == null)
            {
                m_listOperators = new List<string>();
                m_listOperators.Add("+");
                m_listOperators.Add("-");
                m_listOperators.Add("*");
                m_listOperators.Add("/");
                m_listOperators.Add("(");
                m_listOperators.Add(")");
                m_listOperators.Add("^");
            }
        }

        protected void InitConvertUnitData()
        {
            if (m_mapUnitConvertValue == null)
            {
                m_mapUnitConvertValue = new Dictionary<string, double>();
                m_mapUnitConvertValue.Add("公里", 0.001);
                m_mapUnitConvertValue.Add("km", 0.001);
                m_mapUnitConvertValue.Add("分米", 10);
                m_mapUnitConvertValue.Add("dm", 10);
                m_mapUnitConvertValue.Add("厘米", 100);
                m_mapUnitConvertValue.Add("cm", 100);
                m_mapUnitConvertValue.Add("毫米", 1000);
                m_mapUnitConvertValue.Add("mm", 1000);
                m_mapUnitConvertValue.Add("吨", 0.001);
                m_mapUnitConvertValue.Add("t", 0.001);
            }
        }

        /// <summary>
        /// Splits on '^'. For each power in turn it wraps the left operand, taken from the text
        /// rewritten so far, with "Math.pow(" and closes the right operand with ")", joining them
        /// with a comma, so "2^3" yields "Math.pow(2,3)". Returns the rewritten formula.
        /// </summary>
        protected string TransMathPow(string strFormula)
        {
            int i;
            string strNewFormula = strFormula;
            int nCount;
            string[] vStrArray;

            vStrArray = strFormula.Split(new char[] { '^' });
            nCount = vStrArray.Length;
            // Without '^', Split yields one piece and the formula comes back unchanged.
            if (1 != nCount)
            {
                string strFront;
                for (i = 0; i < nCount - 1; i++)
                {
                    // Worked case "a+2^3": the pieces are "a+2" and "3"; Left gives
                    // "a+Math.pow(2", Right gives "3)", and they are joined as "a+Math.pow(2,3)".
                    strFront = 0 == i ? vStrArray[i] : strNewFormula;
                    strNewFormula = this.TransMathPowLeft(strFront) + ",";
                    strNewFormula += this.TransMathPowRight(vStrArray[i + 1]);
                }
            }
            return strNewFormula;
        }

        /// <summary>
        /// Matches one character against the digits and '.', so a decimal such as "2.5" counts as a
        /// single number run.
        /// </summary>
        protected bool CheckNumber(string str)
        {
            if (m_listNumber == null)
            {
                m_listNumber = new List<string>();
                m_listNumber.Add("0");
                m_listNumber.Add("1");
                m_listNumber.Add("2");
                m_listNumber.Add("3");
                m_listNumber.Add("4");
                m_listNumber.Add("5");
                m_listNumber.Add("6");
                m_listNumber.Add("7");
                m_listNumber.Add("8");
                m_listNumber.Add("9");
                m_listNumber.Add(".");
            }
            return m_listNumber.Contains(str);
        }

        /// <summary>
        /// Matches one character against a fixed letter set plus 'M' and '.', enough to cover names
        /// such as "sqrt", "arcsin" or "Math.sin" when TransMathPowLeft extends a base leftward.
        /// </summary>
        protected bool CheckChar(string str)
        {
            if (m_listChar == null)
            {
                m_listChar = new List<string>();
                m_listChar.Add("s");
                m_listChar.Add("i");
                m_listChar.Add("n");
                m_listChar.Add("a");
                m_listChar.Add("r");
                m_listChar.Add("c");
                m_listChar.Add("o");
                m_listChar.Add("t");
                m_listChar.Add(".");
                m_listChar.Add("M");
                m_listChar.Add("h");
                m_listChar.Add("q");
            }
            return m_listChar.Contains(str);
        }

        /// <summary>
        /// Inserts "Math.pow(" where the base of the last power in strFront starts. strFront must
        /// be non-empty, because Substring(nCount - 1, 1) throws on an empty string, as happens
        /// when a formula begins with '^'.
        /// </summary>
        protected string TransMathPowLeft(string strFront)
        {
            int nCount;
            int i, nDepth;
            string str, strNewFormula = null;
            nCount = strFront.Length;

            str = strFront.Substring(nCount - 1, 1);
            if (str != ")")
            {
                // A numeric base runs back over digits and dots, and the insert goes right after
                // the first other character. Both scans stop above index 0, so a base that reaches
                // the start, as in "12", falls through to an insert at 0.
                for (i = nCount - 1; i > 0; i--)
                {
                    string strChar = strFront.Substring(i, 1);
                    if (this.CheckNumber(strChar))
                    {
                        continue;
                    }
                    else
                    {
                        strNewFormula = strFront.Insert(i + 1, "Math.pow(");
                        break;
                    }
                }
            }
            else
            {
                // nDepth counts open parentheses while scanning leftward. It reaches 0 at the
                // matching '(', and after that only function-name characters extend the base.
                nDepth = 1;
                for (i = nCount - 2; i > 0; i--)
                {
                    string strChar = strFront.Substring(i, 1);
                    // Trace "x*sqrt(a)": depth reaches 0 at '(', then 't', 'r', 'q' and 's' pass
                    // CheckChar and '*' does not, giving "x*Math.pow(sqrt(a)".
                    if (0 == nDepth)
                    {
                        if (!this.CheckChar(strChar))
                        {
                            strNewFormula = strFront.Insert(i + 1, "Math.pow(");
                            break;
                        }
                    }
                    else
                    {
                        // Inside the group only parentheses move the depth; other characters are
                        // ignored.
                        if (strChar == ")")
                        {
                            nDepth += 1;
                        }
                        else if (strChar == "(")
                        {
                            nDepth -= 1;
                        }
                    }
                }
            }

            // Reached when the base spans the whole front, e.g. "(a+b)" becomes "Math.pow((a+b)".
            if (strNewFormula == null)
            {
                strNewFormula = strFront.Insert(0, "Math.pow(");
            }
            return strNewFormula;
        }

        /// <summary>
        /// Finds where the exponent after a '^' ends and inserts ")" there. The exponent may be a
        /// parenthesised group, a number, a "Math." call with its parentheses, a signed exponent or
        /// a name. If no end is found, ")" is appended.
        /// </summary>
        protected string TransMathPowRight(string strBack)
        {
            int nDepth;
            string strNewFormula = null;
            int nCount = strBack.Length;

            int i;
            // strBack must be non-empty, because Substring(0, 1) throws when '^' ends the formula.
            string str = strBack.Substring(0, 1);
            if ("(" == str)
            {
                nDepth = 1;
                // Trace "(a+b)*c": depth returns to 0 at index 4 and the next character receives
                // the ")", giving "(a+b))*c". If the group ends the string, no later character
                // exists and the fallback appends.
                for (i = 1; i < nCount; i++)
                {
                    string strChar = strBack.Substring(i, 1);
                    if (0 != nDepth)
                    {
                        if ("(" == strChar)
                        {
                            nDepth += 1;
                        }
                        else if (strChar == ")")
                        {
                            nDepth -= 1;
                        }
                        continue;
                    }

                    else
                    {
                        strNewFormula = strBack.Insert(i, ")");
                        break;
                    }
                }
            }

            else if (this.CheckNumber(str))
            {
                // E.g. "3*a" becomes "3)*a".
                for (i = 0; i < nCount; i++)
                {
                    string strChar = strBack.Substring(i, 1);
                    if (this.CheckNumber(strChar))
                    {
                        continue;
                    }
                    else
                    {
                        strNewFormula = strBack.Insert(i, ")");
                        break;
                    }
                }
            }
            else if (strBack.StartsWith("Math."))
            {
                // -1 means no '(' has been seen yet, so the name before the first parenthesis is
                // skipped; e.g. "Math.sqrt(x)+1" becomes "Math.sqrt(x))+1". This test has to come
                // before the letter branch, which would end a "Math." exponent at its dot.
                nDepth = -1;
                for (i = 0; i < nCount; i++)
                {
                    string strChar = strBack.Substring(i, 1);
                    if (0 != nDepth)
                    {
                        if ("(" == strChar)
                        {
                            if (-1 == nDepth)
                            {
                                nDepth = 1;
                            }
                            else
                            {
                                nDepth += 1;
                            }
                            continue;
                        }
                        else if (strChar == ")")
                        {
                            nDepth -= 1;
                            continue;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else
                    {
                        strNewFormula = strBack.Insert(i, ")");
                        break;
                    }
                }
            }
            else if ("-" == str && nCount > 1)
            {
                // A negative exponent keeps its sign and ends where the rest of it ends.
                strNewFormula = "-" + this.TransMathPowRight(strBack.Substring(1));
            }
            else if (char.IsLetter(strBack, 0))
            {
                // A named exponent, such as a dimension, ends at the first character that is
                // neither a letter nor a digit.
                for (i = 0; i < nCount; i++)
                {
                    // E.g. "h2+1" gives "h2)+1"; an underscore or '.' also ends the name.
                    if (!char.IsLetterOrDigit(strBack, i))
                    {
                        strNewFormula = strBack.Insert(i, ")");
                        break;
                    }
                }
            }

            // Reached when no terminator follows, e.g. a lone number or name at the end.
            if (strNewFormula == null)
            {
                strNewFormula = strBack + ")";
            }
            return strNewFormula;
        }

        /// <summary>
        /// Replaces each occurrence of each property name with its value and, if any replacement
        /// happened, wraps the formula as "(formula)*factor". Returns false as soon as an
        /// occurrence is not bounded by an operator or the formula edge, and replacements already
        /// made stay in strFormula. Otherwise returns true, also when no name was found.
        /// </summary>
        protected bool ReplaceDimension(double dUnitValue, ref string strFormula, List<SCalculatedProperty> geoDims)
        {
            bool bReplaced = false;
            int nFormulaLength = strFormula.Length;
            // Properties are applied in list order to the formula as already rewritten, so a later
            // name can match text inserted by an earlier value.
            foreach (SCalculatedProperty geoDim in geoDims)
            {
                int nTemNameCount = geoDim.propertyName.Length;
                int nTemIndex = strFormula.IndexOf(geoDim.propertyName);
                while (-1 != nTemIndex)
                {
                    string strOtherCharacter;
                    // Only a name that starts the formula skips the left check.
                    if (nTemIndex - 1 >= 0)
                    {
                        strOtherCharacter = strFormula.Substring(nTemIndex - 1, 1);
                        // E.g. name "L" in "L1+L" is found at 0 with '1' after it, so the method
                        // returns false without reaching the second "L".
                        if (!m_listOperators.Contains(strOtherCharacter))
                        {
                            return false;
                        }
                    }
                    if (nTemIndex + nTemNameCount < nFormulaLength)
                    {
                        strOtherCharacter = strFormula.Substring(nTemIndex + nTemNameCount, 1);
                        if (!m_listOperators.Contains(strOtherCharacter))
                        {
                            return false;
                        }
                    }

                    // Values go in as raw text, without parentheses. Trace with L = "3" and factor
                    // 1000: "L*2" becomes "3*2", then "(3*2)*1000".
                    strFormula = strFormula.Remove(nTemIndex, nTemNameCount).Insert(nTemIndex, geoDim.propertyValue);
                    bReplaced = true;

                    // The length is refreshed because the value may be longer or shorter than the
                    // name, and the next search starts after the inserted value so that value is
                    // not rescanned.
                    nFormulaLength = strFormula.Length;
                    int nIndex = geoDim.propertyValue.Length + nTemIndex;
                    if (nIndex >= nFormulaLength)
                    {
                        break;
                    }
                    nTemIndex = strFormula.IndexOf(geoDim.propertyName, nIndex);
                    if (-1 == nTemIndex)
                    {
                        break;
                    }
                }
            }
            if (bReplaced)
            {
                // The invariant culture keeps '.' as the decimal separator in the factor.
                strFormula = "(" + strFormula + ")*" + dUnitValue.ToString(CultureInfo.InvariantCulture);
            }
            return true;
        }
    }
}
