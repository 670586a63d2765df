/*
 * Runs one SQL statement with positional parameters on a new connection for each call, which is
 * opened after the parameters are bound, disposed on return, and reports the affected row count.
 */
using MySqlConnector;

namespace myClass
{
    /// <summary>
    /// MySQL/MariaDB 帮助类（交给 python 脚本使用），连接串取 App.config 的 MySqlConnStr
    /// </summary>
    public class clsDBHelperMySQL
    {
        /// <summary>
        /// 执行 SQL，参数依次对应 @p0、@p1 …，返回受影响的行数
        /// </summary>
        public int m_ExecuteNonQuery(string strSql, params object[] arrParams)
        {
            using (MySqlConnection _conn = new MySqlConnection(clsPubConstant.m_GetAppConfig("MySqlConnStr")))
            using (MySqlCommand _cmd = new MySqlCommand(strSql, _conn))
            {
                for (int i = 0; i < arrParams.Length; i++)
                {
                    // Position i maps to the name @pi, so the third value binds to @p2.
                    _cmd.Parameters.AddWithValue("@p" + i, arrParams[i]);
                }
                _conn.Open();
                return _cmd.ExecuteNonQuery();
            }
        }
    }
}
