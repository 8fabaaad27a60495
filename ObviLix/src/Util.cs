using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using ObviLix.Utility;

namespace ObviLix
{
    public enum PlatformType
    {
        CRMLive,
        OnPremise
    }

    public class Util
    {
        /// <summary>
        /// The Platform setting; CRMLive when it is absent.
        /// </summary>
        public static PlatformType GetPlatformType()
        {
            string platform = ConfigurationManager.AppSettings["Platform"];
            return string.IsNullOrEmpty(platform) ? PlatformType.CRMLive : (PlatformType)System.Enum.Parse(typeof(PlatformType), platform, true);
        }

        public static MemoryStream GetMemoryStream(string url)
        {
            using (WebClient client = new WebClient())
            {
                return new MemoryStream(client.DownloadData(url));
            }
        }

        public static CustomChild.Read.CustomChild GetQuoteCustomChild(PrideRoClient client, string applicationId, string quoteKey)
        {
            var criteria = new List<Criteria>();
            criteria.Add(new Criteria("ApplicationId", applicationId));
            criteria.Add(new Criteria("Key", quoteKey));
            return client.CustomChildRead(criteria.CriteriaFactory()).FirstOrDefault();
        }
    }
}
