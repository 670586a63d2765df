/*
 * Reads and writes the appSettings of the config file that belongs to this assembly's path. The
 * file is opened anew on every call.
 */
using System.Configuration;

namespace myClass
{
    /// <summary>
    /// 公共常量：读写程序自己的配置文件（BelvaLor.exe.config）的 appSettings
    /// </summary>
    public class clsPubConstant
    {
        /// <summary>
        /// 打开程序自己的配置文件（在测试宿主中运行时也是这个文件）
        /// </summary>
        static Configuration m_OpenConfig()
        {
            return ConfigurationManager.OpenExeConfiguration(typeof(clsPubConstant).Assembly.Location);
        }

        /// <summary>
        /// 读取 appSettings 的值，没有该键时返回 ""
        /// </summary>
        public static string m_GetAppConfig(string strKey)
        {
            KeyValueConfigurationElement _element = m_OpenConfig().AppSettings.Settings[strKey];
            return _element == null ? "" : _element.Value;
        }

        /// <summary>
        /// 写入 appSettings 的值并保存配置文件，下次启动读到的就是它
        /// </summary>
        public static void m_SetAppConfig(string strKey, string strValue)
        {
            Configuration _config = m_OpenConfig();
            // Remove comes before Add because Add on an existing key joins the new value to the
            // old one with a comma instead of replacing it. Removing a key that does not exist
            // does nothing.
            _config.AppSettings.Settings.Remove(strKey);
            _config.AppSettings.Settings.Add(strKey, strValue);
            _config.Save(ConfigurationSaveMode.Modified);
        }
    }
}
