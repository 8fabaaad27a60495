using System.Configuration;

namespace Utility
{
    /// <summary>
    /// Reads the application's settings (Web.config or App.config appSettings).
    /// </summary>
    public static class AppSettings
    {
        public static string GetVendorId()
        {
            return ConfigurationManager.AppSettings["VendorId"];
        }

        public static string GetAppKey()
        {
            return ConfigurationManager.AppSettings["AppKey"];
        }

        public static string GetApplicationId()
        {
            return ConfigurationManager.AppSettings["ApplicationId"];
        }

        public static string GetCRMLiveWebURL()
        {
            return ConfigurationManager.AppSettings["CRMLiveWebURL"];
        }

        public static string GetAddressBook()
        {
            return ConfigurationManager.AppSettings["AddressBook"];
        }

        public static string GetAddressBookLogin()
        {
            return ConfigurationManager.AppSettings["AddressBookLogin"];
        }

        public static string GetAddressBookPasswd()
        {
            return ConfigurationManager.AppSettings["AddressBookPasswd"];
        }
    }
}
