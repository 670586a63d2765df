/*
 * Returns true only for a non-empty string made entirely of ASCII digits 0–9. For example, "-1",
 * "1.5", " 7" and full-width digits all give false.
 */
namespace myClass
{
    /// <summary>
    /// 字符串帮助类
    /// </summary>
    public class clsStringHelper
    {
        /// <summary>
        /// 非空且全为数字时返回 true
        /// </summary>
        public static bool m_IsNumberic(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return false;
            }
            foreach (char c in str)
            {
                if (c < '0' || c > '9')
                {
                    return false;
                }
            }
            return true;
        }
    }
}
