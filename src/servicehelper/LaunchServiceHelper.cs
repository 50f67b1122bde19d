/*
 * Maps each Vendors value to an importer and turns the importer's outcome into a readable message.
 * An empty error string from ImportData means success. Any other error string, or a vendor with no
 * mapping, becomes an error report.
 */
using IOCbinding;
using System.Collections.Generic;

namespace IOCbinding
{
    public class LaunchServiceHelper : ILaunchServiceHelper
    {
        private Dictionary<Vendors, IShowImport> _vendorDictionary;

        /// <summary>
        /// Only VendorA and VendorB are registered, so None and VendorC fall through to the
        /// unmapped branch.
        /// </summary>
        public LaunchServiceHelper(VendorA VendorA, VendorB VendorB)
        {
            _vendorDictionary = new Dictionary<Vendors, IShowImport>();
            _vendorDictionary.Add(Vendors.VendorA, VendorA);
            _vendorDictionary.Add(Vendors.VendorB, VendorB);
        }

        public string LaunchService(Vendors show)
        {
            string result = string.Empty;
            string errorMessage = string.Empty;
            string ImportOutputParam = string.Empty;

            if (_vendorDictionary.ContainsKey(show))
            {
                // ImportData returns the error text and supplies the payload through its out
                // parameter.
                errorMessage = _vendorDictionary[show].ImportData(out ImportOutputParam);
            }
            else
            {
               // For example, show = VendorC gives "VendorC is not mapped to a Vendor class."
               errorMessage = show.ToString() + " is not mapped to a Vendor class.";
            }

            if (string.IsNullOrWhiteSpace(errorMessage))
            {
                result = string.Format("The Service call is success with output:\n{0}", ImportOutputParam);
            }
            else
            {
                result = string.Format("The Service call completed with the following errors:\n{0}", errorMessage);
            }
            return result;
        }

    }
}
