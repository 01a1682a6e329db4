/*
 * Groups two byte constants, 100 and 200, in a struct marked Serializable.
 */
using System;
using CYVETO.CYVETOFramework;

namespace CYVETO.CYVETOFramework
{
    [Serializable]
    public struct DBFKonstanty
    {
        public const byte LanguageCP852 = 100;
        public const byte LanguageCP1250 = 200;
    }
}
