/*
 * Holds one delivery check result: raw report text, delivered flag, error status and report time.
 */
using System;

namespace CYVETO.CYVETOFramework.Security
{
    public class MailObject
    {
        public string emlString;
        public bool delivered;
        public string error;
        public DateTime time;
    }
}
