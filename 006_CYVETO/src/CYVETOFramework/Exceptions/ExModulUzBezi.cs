using System;

namespace CYVETO.CYVETOFramework.Exceptions
{
	/// <summary>
	/// Modul uz bezi.
	/// </summary>
	public class ExModulUzBezi : Exception
	{
		/// <summary>
		/// Constructor.
		/// </summary>
        public ExModulUzBezi()
            : base()
		{
		}
    }
}
