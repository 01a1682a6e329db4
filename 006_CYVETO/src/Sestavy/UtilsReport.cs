/*
 * Puts a trimmed string under a key in a Hashtable of report formula values, replacing any
 * existing entry; a null value leaves the table unchanged.
 */
using System;
using System.Collections;
using CrystalDecisions.Shared;
using CYVETO.Sys;

namespace CYVETO.Sestavy
{
    public class UtilsReport
    {
        public static void AddFormulaField(ref Hashtable formulaFields, String key, String sValue)
        {
            if (sValue != null)
            {
                if (formulaFields.Contains(key))
                {
                    formulaFields[key] = sValue.Trim();
                }
                else
                {
                    formulaFields.Add(key, sValue.Trim());
                }
            }
        }
    }
}
