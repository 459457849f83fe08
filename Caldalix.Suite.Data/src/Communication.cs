/*
 * Extends ContactInfo with a single communication number string.
 */
using NullableTypes;


namespace Caldalix.Suite.Data
{
    public class Communication : ContactInfo
    {
        NullableString commNumber;

        public Communication(): base()
        { }

        public NullableString CommNumber
        {
            get { return commNumber; }
            set { commNumber = value; }
        }
    }
}
