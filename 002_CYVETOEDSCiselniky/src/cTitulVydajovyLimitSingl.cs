/*
 * Saves a cTitulVydajovyLimit on the server and handles new and existing objects differently. An
 * existing object is saved directly. A new one is saved inside its own transaction, and only if
 * _eTitulVydajovyLimit has no row with the same EKodyFunkceStatu_id under the AktualniSysRok
 * option. Otherwise it throws a message-box exception.
 */
using System;
using System.Collections;
using System.Data;
using CYVETO.EDS.Base;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.EDS.Ciselniky 
{
	/// <summary>
	/// Summary description for cTitulVydajovyLimitSingl.
	/// </summary>
	[ServerSide(ServerMode.Singleton)]
	internal class cTitulVydajovyLimitSingl : cIsprofinCommunicationSingle 
	{
		public cTitulVydajovyLimitSingl()
		{
		}

		/// <summary>
		/// Метод сохранения лимитов трансфертов.
		/// </summary>
		[MethodSinglAttribute()]
		public void SaveLimit(DBGuid sId, cTitulVydajovyLimit cTitulVydajovyLimit)
		{
			try
			{
					// Создаем условие выборки аналогичных записей. Если такие найдены поднимаем исключение.
					string strSQLParam = "eKodyFunkceStatu_id = '" + cTitulVydajovyLimit.EKodyFunkceStatu_id.ToString().Replace("'", "''") + "'";
					Hashtable htDodatky=new Hashtable();
					htDodatky.Add("AktualniSysRok",true);
					// The filter and the option table are built before this branch but used only
					// for new objects; an existing object's ServerSave runs here without a
					// transaction.
					if(!cTitulVydajovyLimit.JeToNovyObjekt)
						cTitulVydajovyLimit.ServerSave();
					else
					try
					{
						cTitulVydajovyLimit.BeginTransaction();
						DataTable tblFind = cBaseDataCommunication.VratTabulkuZSQL("_eTitulVydajovyLimit", sId,strSQLParam, htDodatky);
						if (tblFind.Rows.Count > 0)
							throw new OnlyMessageBoxException("Záznam byl změněn jiným uživatelem.\r\nOperace byla zrušena");
						cTitulVydajovyLimit.ServerSave();
						cTitulVydajovyLimit.CommitTransaction();
					}
					catch (System.Exception)
					{
						cTitulVydajovyLimit.RollbackTransaction();
						throw;
					}
			}
			catch (System.Exception)
			{
				throw;
			}

		}

	}



}
