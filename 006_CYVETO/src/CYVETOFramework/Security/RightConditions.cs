/*
 * Converts between ConditionList flag values and text, and checks whether an object's conditions
 * meet a rule's conditions. AccessRights uses String2Condition to parse each matched row's
 * podminky text, and PorovnejPodminky to compare the parsed rule with the caller's conditions.
 * String2Condition first lets isValidString filter the text down to defined member names, and
 * starts from the zero value when nothing usable remains.
 */
using System;
using System.Collections;
using CYVETO.CYVETOFramework.Security;

namespace CYVETO.CYVETOFramework.Security
{
    public sealed class RightConditions
    {
        /// <summary>
        /// Maps three ConditionList member names to display text.
        /// </summary>
        public Hashtable TransConditions = new Hashtable();
        public RightConditions()
        {
            TransConditions.Add("Reditelsky", "Ředitelství");
            TransConditions.Add("Uradovy", "Úřad");
            TransConditions.Add("VlastniStredisko", "Vlastní středisko");

        }
 
        /// <summary>
        /// Each of the three flags that is set in condList must also be set in condListObjektu.
        /// Checking stops at the first miss. For example, a rule Reditelsky|Uradovy against an
        /// object with only Reditelsky gives false. A rule with none of the three flags set always
        /// gives true.
        /// </summary>
        public static bool PorovnejPodminky(ConditionList condList, ConditionList condListObjektu)
        {
            bool returns = true;

            if (returns)
            {
                if ((condList & ConditionList.Reditelsky) > 0)
                {
                    returns = (condListObjektu & ConditionList.Reditelsky) > 0;
                }
            }
            if (returns)
            {
                if ((condList & ConditionList.Uradovy) > 0)
                {
                    returns = (condListObjektu & ConditionList.Uradovy) > 0;
                }
            }
            if (returns)
            {
                if ((condList & ConditionList.VlastniStredisko) > 0)
                {
                    returns = (condListObjektu & ConditionList.VlastniStredisko) > 0;
                }
            }
  
            return returns;
        }

        
        public string Condition2String(ConditionList cvalue)
        {
            string str;

            // The "G" format writes a combined flag value as comma-separated member names.
            str = cvalue.ToString("G");
            return str;
        }

        /// <summary>
        /// Returns true when the whole text parses as ConditionList. Otherwise it returns false and
        /// rewrites cvalue to a comma-joined list of only the defined member names, or to null if
        /// none are defined. For example, "Reditelsky, Xyz" fails the first parse and becomes
        /// "Reditelsky".
        /// </summary>
        private bool isValidString(ref string cvalue)
        {
            bool returns = true;
            ConditionList cCondList;
            try
            {
                cCondList = (ConditionList)Enum.Parse(typeof(ConditionList), cvalue);
            }
            catch (ArgumentException)
            {
                returns = false;


                // Spaces are removed before splitting so names such as " Uradovy" still match
                // Enum.IsDefined.
                string separator = cvalue.Replace(" ", "");
                string[] words = separator.Split(new Char[1] { ',' });

                if (words.Length > 0)
                {
                    System.Collections.IEnumerator i = words.GetEnumerator();
                    cvalue = null;
                    while (i.MoveNext())
                    {
                        try
                        {
                            cCondList = ConditionList.Test;
                            if (Enum.IsDefined(cCondList.GetType(), i.Current.ToString()))
                            {
                                if (cvalue == null)
                                {
                                    cvalue = i.Current.ToString();
                                }
                                else
                                {
                                    cvalue += ", " + i.Current.ToString();
                                }
                            }
                        }
                        catch (ArgumentException)
                        {
                            returns = false;
                        }
                    }
                }
            }
            return returns;
        }


        /// <summary>
        /// Starts from the zero ConditionList value, which is returned when the text is rejected
        /// and cvalue ends up null. Otherwise it parses either the original text or the filtered
        /// name list produced by isValidString.
        /// </summary>
        public ConditionList String2Condition(string cvalue)
        {
            ConditionList cCondList;

            cCondList = (ConditionList)Enum.ToObject(typeof(ConditionList), 0);
            
            if (this.isValidString(ref cvalue))
            {
                cCondList = (ConditionList)Enum.Parse(
                    typeof(ConditionList), cvalue);
            }
            else if (cvalue != null)
            {
                cCondList = (ConditionList)Enum.Parse(
                typeof(ConditionList), cvalue);
                   
            }
                    
                   
                
            return cCondList;
        }

        public bool CheckCondition(ConditionList conditions, Hashtable parms)
        {
            bool rightGranted = true;


            return rightGranted;
        }

    }
}
