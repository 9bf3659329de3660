/*
 * Exposes broker connection settings from appSettings, read again on every property access.
 * PersistMode is additionally parsed as a boolean.
 */
using System.Configuration;

namespace MessageQuque.Common
{
    /// <summary>
    /// 队列配置，读取应用程序配置文件的appSettings；
    /// </summary>
    public static class Config
    {
        public static string UserName => ConfigurationManager.AppSettings["UserName"];

        public static string Password => ConfigurationManager.AppSettings["Password"];

        public static string VirtualHost => ConfigurationManager.AppSettings["VirtualHost"];

        public static string UriAddress => ConfigurationManager.AppSettings["UriAddress"];

        /// <summary>
        /// bool.Parse throws when the key is missing or holds anything other than true or false,
        /// ignoring case.
        /// </summary>
        public static bool PersistMode => bool.Parse(ConfigurationManager.AppSettings["PersistMode"]);
    }
}
