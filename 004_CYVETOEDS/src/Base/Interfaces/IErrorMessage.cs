/*
 * Declares a contract with one read-only string property, getter only.
 */
using System;

namespace CYVETO.EDS.Base.Interfaces
{
	public interface IErrorMessage
	{
		String ErrorMessageToolTipNadVykricnikemProNevyplneny
		{
			get;
		}
	}
}
