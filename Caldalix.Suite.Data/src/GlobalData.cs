/*
 * Exposes two fixed strings, an organization name and a support phone number, as static read-only
 * properties.
 */
namespace Caldalix.Suite.Data
{
    public static class GlobalData
    {
        public static string Organization
        {
            get { return "Northwind Legal"; }
        }

        public static string SupportPhone
        {
            get { return "1-800-555-0100"; }
        }
    }
}
