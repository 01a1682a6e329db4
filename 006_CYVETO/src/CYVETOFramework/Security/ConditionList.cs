using System;

namespace CYVETO.CYVETOFramework.Security
{
    /// <summary>
    /// Podmínky, za kterých platí právo (lze je kombinovat). Test a Empty znamenají "bez podmínek",
    /// Reditelsky, Uradovy a VlastniStredisko porovnává RightConditions.PorovnejPodminky.
    /// </summary>
    [Flags]
    public enum ConditionList
    {
        Empty = 0,
        Test = 1,
        Reditelsky = 2,
        Uradovy = 4,
        VlastniStredisko = 8,
        Write = 16,
        Default = 32
    }
}
