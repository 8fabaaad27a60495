// Stand-in for the CRM maker's hosted-configuration client (Maximizer.Integrator.Config), which no
// registry serves. It keeps the sections in memory for the life of the process, per vendor id
// and app key.
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Maximizer.Integrator.Config
{
    public class HostedConfiguration
    {
        private static readonly ConcurrentDictionary<string, Dictionary<string, string>> sections =
            new ConcurrentDictionary<string, Dictionary<string, string>>();

        private readonly string vendorId;
        private readonly string appKey;

        public HostedConfiguration(string vendorId, string appKey)
        {
            this.vendorId = vendorId;
            this.appKey = appKey;
        }

        private Dictionary<string, string> Section(string section)
        {
            return sections.GetOrAdd(vendorId + "\n" + appKey + "\n" + section, s => new Dictionary<string, string>());
        }

        /// <summary>
        /// Returns a copy of the section's key-value pairs, so callers may delete while they walk it.
        /// </summary>
        public Dictionary<string, string> ReadConfigurationSection(string section)
        {
            Dictionary<string, string> values = Section(section);
            lock (values)
            {
                return new Dictionary<string, string>(values);
            }
        }

        public void WriteConfigurationValue(string section, string key, string value)
        {
            Dictionary<string, string> values = Section(section);
            lock (values)
            {
                values[key] = value;
            }
        }

        public void DeleteConfigurationValue(string section, string key)
        {
            Dictionary<string, string> values = Section(section);
            lock (values)
            {
                values.Remove(key);
            }
        }
    }
}
