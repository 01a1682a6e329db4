/*
 * Declares an internal class with only an empty constructor.
 */
namespace CYVETO.Sys
{
    class SignerAndTimeStamper
    {
        public SignerAndTimeStamper()
        {
        }
    }
}
