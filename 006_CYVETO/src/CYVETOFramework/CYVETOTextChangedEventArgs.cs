/*
 * Event data for a text change, holding one flag that is set in the constructor and read through
 * VyvolanoProgramove.
 */
using System;


namespace CYVETO.CYVETOFramework
{
  public class CYVETOTextChangedEventArgs : EventArgs
  {
    private bool vyvolanoProgramove;

    public CYVETOTextChangedEventArgs(bool vyvolanoProgramove)
    {
      this.vyvolanoProgramove = vyvolanoProgramove;
    }

    public bool VyvolanoProgramove
    {
      get => vyvolanoProgramove;
      set => vyvolanoProgramove = true;
    }
  }
}
