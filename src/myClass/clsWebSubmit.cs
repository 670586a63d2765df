/*
 * Posts a form-encoded string to a URL synchronously and returns the reply decoded as UTF-8.
 * strParam is sent unchanged, so callers must URL-encode it. HTTP error statuses surface as
 * WebException.
 */
using System.Net;
using System.Text;

namespace myClass
{
    /// <summary>
    /// 网页提交类
    /// </summary>
    public class clsWebSubmit
    {
        /// <summary>
        /// 以表单（application/x-www-form-urlencoded, UTF-8）POST 参数，返回应答内容
        /// </summary>
        public string m_PostSubmit(string strUrl, string strParam)
        {
            using (WebClient _wc = new WebClient())
            {
                _wc.Encoding = Encoding.UTF8;
                _wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                return _wc.UploadString(strUrl, "POST", strParam);
            }
        }
    }
}
