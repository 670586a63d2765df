/*
 * A minimal HTTP/1.0 server built on a TcpListener. StartListen blocks while accepting connections
 * and hands each one to a background thread. There HttpProcessor reads the request line, the
 * headers and any Content-Length body, a 200 text/plain header is written, and the GetRequest or
 * PostRequest handlers write the reply body into outputStream. StartListen returns only after
 * CloseListen stops the listener. Each connection serves exactly one request.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace myClass
{
    /// <summary>
    /// http api 服务器：GET 触发 GetRequest，POST 触发 PostRequest，处理者写入 p.outputStream 的内容即应答正文
    /// </summary>
    public class clsHttpServer
    {
        public delegate void GetRequestEventHandler(HttpProcessor p);
        public delegate void PostRequestEventHandler(HttpProcessor p, string inputData);

        public event GetRequestEventHandler GetRequest;
        public event PostRequestEventHandler PostRequest;

        TcpListener _listener;

        public clsHttpServer(string strIp, int intPort)
        {
            _listener = new TcpListener(IPAddress.Parse(strIp), intPort);
        }

        /// <summary>
        /// 开始监听，每个连接在自己的线程上处理；CloseListen 之后返回
        /// </summary>
        public void StartListen()
        {
            _listener.Start();
            try
            {
                while (true)
                {
                    // AcceptTcpClient blocks. Once CloseListen stops the listener it throws
                    // SocketException or ObjectDisposedException, and the catches below treat
                    // either as a normal return.
                    HttpProcessor _processor = new HttpProcessor(_listener.AcceptTcpClient());
                    // _processor is declared inside the loop, so each thread's lambda captures its
                    // own request object.
                    Thread _thread = new Thread(() => m_Process(_processor));
                    _thread.IsBackground = true;
                    _thread.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        public void CloseListen()
        {
            _listener.Stop();
        }

        void m_Process(HttpProcessor p)
        {
            try
            {
                using (p.socket)
                {
                    string _strBody = p.m_ReadRequest();
                    // The status line and headers go out before any handler runs, so handlers
                    // cannot change the status and everything they write becomes the body.
                    p.outputStream.Write("HTTP/1.0 200 OK\r\nContent-Type: text/plain; charset=utf-8\r\nConnection: close\r\n\r\n");
                    // Any method other than POST, such as HEAD or PUT, goes to GetRequest.
                    if (p.http_method == "POST")
                    {
                        PostRequest?.Invoke(p, _strBody);
                    }
                    else
                    {
                        GetRequest?.Invoke(p);
                    }
                    // StreamWriter buffers its output. Disposing the socket does not flush that
                    // buffer, so without this call the reply could be lost.
                    p.outputStream.Flush();
                }
            }
            catch (Exception ex)
            {
                clsLogHelper.m_CreateErrorLogTxt("clsHttpServer m_Process", ex.Message, "");
            }
        }
    }

    /// <summary>
    /// 一个 http 请求：http_url 为请求行中的目标（如 /?action=...），outputStream 写应答
    /// </summary>
    public class HttpProcessor
    {
        public TcpClient socket;
        public string http_method;
        public string http_url;
        public StreamWriter outputStream;

        public HttpProcessor(TcpClient tcpClient)
        {
            socket = tcpClient;
            outputStream = new StreamWriter(tcpClient.GetStream(), new UTF8Encoding(false));
        }

        /// <summary>
        /// 读请求行和头；POST 时按 Content-Length 读出正文返回
        /// </summary>
        public string m_ReadRequest()
        {
            NetworkStream _stream = socket.GetStream();
            // An empty first line splits into a single "", giving method "" and url "/". Such a
            // request is then handled as a GET.
            string[] _arrRequest = m_ReadLine(_stream).Split(' ');
            http_method = _arrRequest[0].ToUpper();
            http_url = _arrRequest.Length > 1 ? _arrRequest[1] : "/";
            int _intLength = 0;
            string _strLine;
            while ((_strLine = m_ReadLine(_stream)) != "")
            {
                if (_strLine.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                {
                    // Substring(15) skips the 15-character header name. A non-numeric value throws
                    // FormatException, which m_Process catches and logs.
                    _intLength = int.Parse(_strLine.Substring(15).Trim());
                }
            }
            byte[] _arrBody = new byte[_intLength];
            // Read may return fewer bytes than requested, so it loops until the body is full. If
            // the peer closes early, the rest of the array stays zero.
            for (int i = 0, n; i < _intLength; i += n)
            {
                if ((n = _stream.Read(_arrBody, i, _intLength - i)) == 0)
                {
                    break;
                }
            }
            return Encoding.UTF8.GetString(_arrBody);
        }

        /// <summary>
        /// 逐字节读一行（不越过正文），去掉行尾 \r\n
        /// </summary>
        static string m_ReadLine(Stream stream)
        {
            StringBuilder _sb = new StringBuilder();
            int c;
            while ((c = stream.ReadByte()) != -1 && c != '\n')
            {
                if (c != '\r')
                {
                    _sb.Append((char)c);
                }
            }
            return _sb.ToString();
        }
    }
}
