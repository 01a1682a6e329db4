/*
 * Hashtable filled from two parallel string arrays, pairing keys[i] with values[i]; values must be
 * at least as long as keys, and a repeated key makes Add throw.
 */
using System;
using System.Collections;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Shrnutí pro Hash.
	/// </summary>
	public class IsHash : Hashtable
	{
		public IsHash()
		{
		}

        public IsHash(String[] keys, String[] values)
        {
            NaplnZeStringu(keys, values);
        }

        public void NaplnZeStringu(String[] keys, String[] values)
        {
            int i = 0;
            foreach (String key in keys)
            {
                Add(key, values[i]);
                i++;
            }
        }
	}
}
