/*
 * A radio button whose enabled state and displayed check follow an access level, Pristup, worked
 * out from session rights for GuidProPravo. Enabled and Checked are hidden with new. Each stores
 * the requested value in a field and then derives the base value from that field and the access
 * level, so RefreshSecurityStatus can reapply the request later. Under the XP visual style,
 * FlatStyle is fixed to System.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Security;
using CYVETO.Sys.XamlPrizpusobeni;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Basic;

[MDAName("CYVETOBasic:CYVETORadioButton")]
public class AvRadioButton : RadioButton, ISecurityWinControl, IUID, IDeveloperToolTip
{
    private string _textProDeveloperToolTip;

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string TextProDeveloperToolTip
    {
        get { return _textProDeveloperToolTip; }
        set { _textProDeveloperToolTip = value; }
    }
    private string uid;
    private string guidProPravo;
    private ConditionList condList;
    private Pristupnosti pristup = Pristupnosti.Zapis;
    /// <summary>
    /// This is the requested enabled state; the displayed state also requires Zapis access.
    /// </summary>
    private bool enabled = true;
    public AvRadioButton()
        : base()
    {

        if (Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.XP)
        {
            base.FlatStyle = FlatStyle.System;
        }
    }

    /// <summary>
    /// Assignments are ignored under the XP visual style, so the System style set in the
    /// constructor stays.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue(null)]
    public new FlatStyle FlatStyle
    {
        get
        {
            return base.FlatStyle;
        }
        set
        {
            if (Enviroment.VisualStyleClient != Enviroment.VisualStyleEnum.XP)
            {
                base.FlatStyle = value;
            }
        }
    }

    /// <summary>
    /// This goes through the hiding Checked setter, so the access-deny masking applies here as
    /// well.
    /// </summary>
    [DefaultValue(false)]//Default Checked na false
    public bool CYVETOChecked
    {
        get
        {
            return base.Checked;
        }
        set
        {
            Checked = value;
        }
    }

    [DefaultValue(null)]//Default uid na null
    public string UID
    {
        get { return uid; }
        set { uid = value; }
    }

    [DefaultValue(null)]//Default guidProPravo na null
    public string GuidProPravo
    {
        get { return guidProPravo; }
        set { guidProPravo = value; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public ConditionList CondList
    {
        get { return condList; }
        set { condList = value; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Pristupnosti Pristup
    {
        get
        {
            return pristup;
        }
        set
        {
            pristup = value;
            refreshniZobrazeni();
        }
    }

    /// <summary>
    /// Base Enabled is true only when enabling was requested and access is Zapis. Under Cteni or
    /// Nepovolen the control is disabled whatever Enabled was set to.
    /// </summary>
    private void refreshniZobrazeni()
    {
        if (enabled && pristup.Equals(Pristupnosti.Zapis))
        {
            base.Enabled = true;
        }
        else
        {
            base.Enabled = false;
        }
    }

    public void RefreshSecurityStatus()
    {
        if (GuidProPravo != null)
        {
            bool proverovat = true;
            // While access is Nepovolen the base shows DBBool.AccessDeny, so the requested value
            // is taken from _checked instead.
            bool pom = Pristup.Equals(Pristupnosti.Nepovolen) ? _checked : Checked;
            // When PravaSPodminkama reports conditions, the rights checks below also pass
            // CondList.
            bool jenPodminka = Utils.Utils.PravaSPodminkama(CondList);
            // Write, then read, then deny are tried in that order, and the first one that holds
            // wins. If none holds, Pristup keeps its previous value.
            if (!jenPodminka)
            {
                //Zápis
                if (proverovat && Session.Current.Rights.IsAccessWrite(GuidProPravo))
                {
                    Pristup = Pristupnosti.Zapis;
                    proverovat = false;
                }
                //Čtení
                if (proverovat && Session.Current.Rights.IsAccessRead(GuidProPravo))
                {
                    Pristup = Pristupnosti.Cteni;
                    proverovat = false;
                }
                //Zakázáno
                if (proverovat && Session.Current.Rights.IsAccessDeny(GuidProPravo))
                {
                    Pristup = Pristupnosti.Nepovolen;
                    proverovat = false;
                }
            }
            else
            {
                //Zápis
                if (proverovat && Session.Current.Rights.IsAccessWrite(GuidProPravo, CondList))
                {
                    Pristup = Pristupnosti.Zapis;
                    proverovat = false;
                }
                //Čtení
                if (proverovat && Session.Current.Rights.IsAccessRead(GuidProPravo, CondList))
                {
                    Pristup = Pristupnosti.Cteni;
                    proverovat = false;
                }
                //Zakázáno
                if (proverovat && Session.Current.Rights.IsAccessDeny(GuidProPravo, CondList))
                {
                    Pristup = Pristupnosti.Nepovolen;
                    proverovat = false;
                }
            }

            // Reapplying the saved value under the new access level masks it on entering Nepovolen
            // and restores it on leaving. For example, checked true under Zapis followed by deny
            // makes the base show AccessDeny while _checked keeps true, and a later write grant
            // shows true again.
            Checked = pom;
        }
    }

    [DefaultValue(true)]//Default Enabled na true
    public new bool Enabled
    {
        // This returns base.Enabled, so after setting Enabled = true under Cteni the getter still
        // reads false.
        get
        {
            return base.Enabled;
        }
        set
        {
            enabled = value;
            refreshniZobrazeni();
        }
    }

    private bool _checked;

    [DefaultValue(false)]//Default Checked na false
    public new bool Checked
    {
        get
        {
            return base.Checked;
        }
        // The request is always kept in _checked, even while Nepovolen keeps the base showing
        // DBBool.AccessDeny.
        set
        {
            _checked = value;
            if (Pristup.Equals(Pristupnosti.Nepovolen))
            {
                base.Checked = DBBool.AccessDeny;
            }
            else
            {
                base.Checked = _checked;
            }
        }
    }
}
