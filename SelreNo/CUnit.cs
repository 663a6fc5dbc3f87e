/*
 * Pairs names with unit strings; CRootObject holds these pairs in a Parameters list that starts
 * empty, so entries can be added straight away.
 */
using System.Collections.Generic;

namespace SelreNo
{
    class CUnit
    {
        public string name;
        public string unit;

        public CUnit(string strName, string strUnit)
        {
            name = strName;
            unit = strUnit;
        }
    }


    class CRootObject
    {
        public List<CUnit> Parameters = new List<CUnit>();
    }
}
