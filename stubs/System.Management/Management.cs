// Stand-in for System.Management (WMI): Mono's assembly throws NotImplementedException and
// this machine has no WMI, so a query finds no objects.
using System.Collections.Generic;

namespace System.Management
{
    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public object this[string name]
        {
            get { return properties[name]; }
        }
    }

    public class ManagementObjectSearcher
    {
        public ManagementObjectSearcher(string query)
        {
        }

        /// <summary>
        /// The query is ignored and no objects are ever found, unlike System.Management, which runs
        /// the WMI query.
        /// </summary>
        public IEnumerable<ManagementObject> Get()
        {
            return new ManagementObject[0];
        }
    }
}
