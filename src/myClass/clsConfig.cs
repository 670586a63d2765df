/*
 * Holds the program's settings in static properties, which Init fills from appSettings through
 * clsPubConstant.m_GetAppConfig. Until Init runs, the properties keep their defaults of null, 0
 * and false. Init reads every key again on each call, so calling it later picks up values saved in
 * the meantime.
 */
namespace myClass
{
    /// <summary>
    /// 系统配置：启动时从 App.config 读入（显示App.config 按钮以反射列出全部属性）
    /// </summary>
    public class clsConfig
    {
        public static string AmiIp { get; set; }
        public static int AmiPort { get; set; }
        public static string AmiUser { get; set; }
        public static string AmiPwd { get; set; }
        public static string BelvaLorHtmlUrl { get; set; }
        public static string CheckVersionNumberUrl { get; set; }
        public static string http_AstEvents { get; set; }
        public static string http_AstEventUrl { get; set; }
        public static string py_AstEvents { get; set; }
        public static string IpPbxId { get; set; }
        public static bool IsCdrEventLog { get; set; }
        public static string ResetTime { get; set; }

        /// <summary>
        /// 从 App.config 读入全部配置
        /// </summary>
        public static void Init()
        {
            AmiIp = clsPubConstant.m_GetAppConfig("AmiIp");
            // A missing key comes back as "", and int.Parse throws FormatException on "". So
            // AmiPort must exist and be numeric, or Init stops here and the properties after it
            // stay unset.
            AmiPort = int.Parse(clsPubConstant.m_GetAppConfig("AmiPort"));
            AmiUser = clsPubConstant.m_GetAppConfig("AmiUser");
            AmiPwd = clsPubConstant.m_GetAppConfig("AmiPwd");
            BelvaLorHtmlUrl = clsPubConstant.m_GetAppConfig("BelvaLorHtmlUrl");
            CheckVersionNumberUrl = clsPubConstant.m_GetAppConfig("CheckVersionNumberUrl");
            http_AstEvents = clsPubConstant.m_GetAppConfig("http_AstEvents");
            http_AstEventUrl = clsPubConstant.m_GetAppConfig("http_AstEventUrl");
            py_AstEvents = clsPubConstant.m_GetAppConfig("py_AstEvents");
            IpPbxId = clsPubConstant.m_GetAppConfig("IpPbxId");
            // bool.Parse accepts only "True" or "False" in any letter case. A missing key gives
            // "", which throws.
            IsCdrEventLog = bool.Parse(clsPubConstant.m_GetAppConfig("IsCdrEventLog"));
            ResetTime = clsPubConstant.m_GetAppConfig("ResetTime");
        }
    }
}
