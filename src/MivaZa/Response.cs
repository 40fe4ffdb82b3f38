/*
 * Serves one HTTP file download over an accepted TCP connection. It reads the request headers and
 * looks up the file by the number in the first path segment. It then writes a 200 or 206 header
 * block and streams the file's parts in order, skipping bytes before a requested Range start.
 * ReceiveRequestQuery runs first because both the headers and the body depend on the file and
 * start offset it returns.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.IO;
using Microsoft.Win32;
using System.Text.RegularExpressions;
using System.Threading;

namespace MivaZa
{
    class Response
    {
        private TcpClient client;
        private NetworkStream stream;

        public Response(TcpClient client)
        {
            this.client = client;
            // The stream is only read from and closed at the end; all sending goes through
            // client.Client directly.
            this.stream = client.GetStream();
        }

        public void DoWorkAsync()
        {
            // A background thread does not keep the process alive while a download is still
            // running.
            Thread thd = new Thread(new ThreadStart(DoWorkThread));
            thd.IsBackground = true;
            thd.Start();
        }

        private void DoWorkThread()
        {
            try
            {
                int startIndex;
                NetFile netFile = ReceiveRequestQuery(out startIndex);

                StringBuilder sbResp = new StringBuilder();
                if (startIndex > 0)
                {
                    sbResp.Append("HTTP/1.1 206 Partial Content\r\n");
                    sbResp.AppendFormat("Content-Range: bytes {0}-{1}/{2}\r\n", startIndex, netFile.Filesize - 1, netFile.Filesize);
                }
                else
                {
                    sbResp.Append("HTTP/1.1 200 OK\r\n");
                }

                // RFC 1123 dates are in GMT, so the clock is read as UTC.
                sbResp.AppendFormat("Date: {0}\r\n", DateTime.UtcNow.ToString("R"));
                sbResp.Append("Server: Microsoft-IIS/6.0\r\n");
                sbResp.Append("Accept-Ranges: bytes\r\n");
                // The length counts only the bytes from startIndex on, so it matches the body that
                // is actually sent after skipping.
                sbResp.Append("Content-Length: " + (netFile.Filesize - startIndex) + "\r\n");
                sbResp.Append("Content-Disposition: attachment; filename=\"" + netFile.Filename + "\"\r\n");
                sbResp.Append("Content-Type: " + GetContentType(netFile.Filename) + "\r\n");
                sbResp.Append("Connection: close\r\n");
                sbResp.AppendLine();

                byte[] respBuf = Encoding.Default.GetBytes(sbResp.ToString());
                client.Client.Send(respBuf);

                // Iteration stops at the first null entry, so any parts listed after it are not
                // sent.
                foreach (PartFileInfo part in netFile.PartFiles)
                {
                    if (part == null)
                    {
                        break;
                    }

                    // Parts are fixed at PartSize (480000) bytes, so this is the byte offset just
                    // past the part; e.g. PartNo 2 ends at 1440000.
                    int index = PartFileInfo.PartSize * (part.PartNo + 1);
                    if (index >= startIndex)
                    {
                        byte[] data = part.Download();

                        if (startIndex > 0)
                        {
                            // For example, startIndex 1000000 skips parts 0 and 1 (ending at
                            // 480000 and 960000), and part 2 ends at 1440000. The offset is then
                            // 480000 - 440000 = 40000, which is file byte 1000000. Zeroing
                            // startIndex makes later parts go out whole.
                            int offset = PartFileInfo.PartSize - (index - startIndex);
                            client.Client.Send(data, offset, data.Length - offset, SocketFlags.None);
                            startIndex = 0;
                        }
                        else
                        {
                            client.Client.Send(data);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // This also runs after a swallowed failure, so the connection is closed either
                // way.
                stream.Close();
                client.Close();
            }
        }

        private NetFile ReceiveRequestQuery(out int startIndex)
        {
            startIndex = 0;
            byte[] buff = new byte[4028];
            string query = "";
            int len = 0;

            // Reads until the blank line that ends the headers, so a request split across packets
            // keeps its Range header.
            do
            {
                len = stream.Read(buff, 0, buff.Length);
                query += Encoding.Default.GetString(buff, 0, len);
            } while (len > 0 && !query.Contains("\r\n\r\n"));

            // The first path segment is the key into G.PlayFiles; for example, "GET /42/a.mp3
            // HTTP/1.1" gives 42.
            Match m = Regex.Match(query, @"/(.+?)/.+? HTTP/1.1");
            NetFile netFile;
            lock (G.PlayFiles) netFile = G.PlayFiles[long.Parse(m.Groups[1].Value)];

            // Lowercasing lets the Range header match in any case. Only the range start is read,
            // so an end value is ignored.
            query = query.ToLower();
            m = Regex.Match(query, @"range: *bytes=(\d+)-");
            if (m.Success)
            {
                startIndex = int.Parse(m.Groups[1].Value);
            }

            // The full request has been read, so no further input is accepted on this connection.
            client.Client.Shutdown(SocketShutdown.Receive);

            return netFile;
        }

        private string GetContentType(string filename)
        {
            filename = filename.ToLower();

            //缺省值
            string defaultType = "application/octet-stream";

            // An ".rm" name is looked up as ".rmvb", so "a.rm" gets the type registered for .rmvb.
            if (filename.EndsWith(".rm"))
            {
                filename += "vb";
            }

            //返回filename的mime类型
            RegistryKey mimeRoot = null;
            string result = defaultType;

            try
            {
                // The extension's key under HKEY_CLASSES_ROOT holds the MIME type in its "Content
                // Type" value. A missing key or value leaves the default.
                mimeRoot = Registry.ClassesRoot.OpenSubKey(Path.GetExtension(filename));
                if (mimeRoot != null)
                {
                    result = mimeRoot.GetValue("Content Type", defaultType).ToString();
                }
            }
            finally
            {
                if (mimeRoot != null) mimeRoot.Close();
            }

            return result;
        }
    }
}
