// Stand-in for the vendor's licence server, which cannot be reached here.
// It always refuses: it holds no key, accepts no key and contacts no network address.

namespace VendorLicensing
{
    public static class LicenseServer
    {
        public static bool Activate(string email, string serial, out string message)
        {
            message = "The licence server cannot be reached; the serial number was not accepted.";
            return false;
        }
    }
}
