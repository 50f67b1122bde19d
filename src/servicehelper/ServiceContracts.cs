/*
 * Declares the helper and importer contracts and the Vendors enum whose values select an importer.
 */
namespace IOCbinding
{
    public interface ILaunchServiceHelper
    {
        string LaunchService(Vendors show);
    }

    public interface IShowImport
    {
        string ImportData(out string result);
    }

    public interface IVendorA
    {
    }

    public interface IVendorB
    {
    }

    public enum Vendors
    {
        /// <summary>
        /// None is the default that Program keeps when no vendor is configured.
        /// </summary>
        None = 0,
        VendorA = 1,
        VendorB = 2,
        VendorC = 3,
    }
}
