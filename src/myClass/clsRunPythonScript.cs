/*
 * Runs a script text given as a string with IronPython and calls one of its functions.
 * py_InitPython gets a MySQL helper and a web-submit object. py_CdrEvent gets those two plus the
 * CDR string passed to the three-argument constructor. Each run creates a fresh engine and scope
 * and executes the whole script before looking up the function, so no Python state carries over
 * between runs. Failures are logged instead of thrown.
 */
using System;

namespace myClass
{
    /// <summary>
    /// 执行 IronPython 脚本：初始化脚本 py_InitPython(数据库帮助类, 网页提交类)，
    /// cdr脚本 py_CdrEvent(数据库帮助类, 网页提交类, cdr字符串)
    /// </summary>
    public class clsRunPythonScript
    {
        string _strScript;
        string _strCdrEvent;
        bool _blIsLog;

        public clsRunPythonScript(string strScript)
        {
            _strScript = strScript;
        }

        public clsRunPythonScript(string strScript, string strCdrEvent, bool blIsLog)
        {
            _strScript = strScript;
            _strCdrEvent = strCdrEvent;
            _blIsLog = blIsLog;
        }

        /// <summary>
        /// 解释执行脚本并取出其中的函数
        /// </summary>
        T m_GetFunction<T>(string strName)
        {
            Microsoft.Scripting.Hosting.ScriptEngine pythonEngine = IronPython.Hosting.Python.CreateEngine();
            Microsoft.Scripting.Hosting.ScriptScope pythonScope = pythonEngine.CreateScope();
            Microsoft.Scripting.Hosting.ScriptSource pythonSource = pythonEngine.CreateScriptSourceFromString(_strScript);
            pythonSource.Execute(pythonScope);
            // GetVariable throws if the script defines no variable with that name. Both callers
            // catch the exception and log it.
            return pythonScope.GetVariable<T>(strName);
        }

        /// <summary>
        /// 执行初始化脚本，返回脚本结果；出错时返回错误信息
        /// </summary>
        public string m_Run_InitPython()
        {
            try
            {
                Func<object, object, object> pyInit = m_GetFunction<Func<object, object, object>>("py_InitPython");
                // If the Python function returns None, the result is null and ToString throws. The
                // catch then logs the message and returns it.
                return pyInit(new clsDBHelperMySQL(), new clsWebSubmit()).ToString();
            }
            catch (Exception ex)
            {
                clsLogHelper.m_CreateErrorLogTxt("clsRunPythonScript m_Run_InitPython", "", ex.Message);
                return ex.Message;
            }
        }

        /// <summary>
        /// 把cdr交给cdr脚本，日志开关打开时记录结果
        /// </summary>
        public void m_RunScript_CdrEvent()
        {
            try
            {
                Func<object, object, object, object> pyCdrEvent = m_GetFunction<Func<object, object, object, object>>("py_CdrEvent");
                string _strRet = pyCdrEvent(new clsDBHelperMySQL(), new clsWebSubmit(), _strCdrEvent).ToString();
                // With logging off, a successful run leaves no trace; only failures reach the
                // error log.
                if (_blIsLog)
                {
                    clsLogHelper.m_log("CdrEvent " + _strCdrEvent + " Result -- " + _strRet);
                }
            }
            catch (Exception ex)
            {
                clsLogHelper.m_CreateErrorLogTxt("clsRunPythonScript m_RunScript_CdrEvent", _strCdrEvent, ex.Message);
            }
        }
    }
}
