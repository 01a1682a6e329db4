using System;

namespace CYVETO.EDS.Base
{
	public class ISPuserFunction
	{
		public ISPuserFunction()
		{
		}
		/// <summary>
		/// An empty string counts as valid. Shorter than nine characters fails; a number starting
		/// below "54" may have nine characters, otherwise ten.
		/// </summary>
		public static bool KontrolaRodneCislo(string RC)
		{
			// Kontrola rodneho cisla
			bool KontrolaRc=true;
			int Res=0;
			int Rc=0;

			if(RC!="")
			{
				if(RC.Length < 9)
					KontrolaRc=false;
				else if(RC.Length==9 && RC.Substring(0,2).CompareTo("54") < 0)
				{
					if(RC.Length!=9)
						KontrolaRc=false;
				}
				else 
				{
					if(RC.Length!=10)
						KontrolaRc=false;
					else
					{
						// Check digit is the first nine digits modulo 11, with remainder 10 read
						// as 0; e.g. 123456789 mod 11 = 1, so the tenth digit must be 1.
						Rc=Convert.ToInt32(RC.Substring(0,9));
						Res=Rc/11;
						Res=Rc-Res*11;
						if(Res==10)
							Res=0;
						if(Res.ToString()!=RC.Substring(9,1))
							KontrolaRc=false;
					}
				}
			}

			return KontrolaRc;
		}
	}
}
