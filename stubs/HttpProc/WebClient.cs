// Stand-in for the outside HTTP helper library HttpProc, which can't be had here. It holds only the
// members that User.cs and Picture.cs call, over HttpWebRequest. Requests take .NET's default web
// proxy, so with http_proxy set they reach the stand-in server (stubs/server.py).
using System.IO;
using System.Net;
using System.Text;

namespace HttpProc
{
    public class WebClient
    {
        /// <summary>Cookies sent with every request and filled from every response.</summary>
        public CookieContainer CookieContainer = new CookieContainer();
        /// <summary>Encoding of text sent by Post and read into RespHtml.</summary>
        public Encoding Encoding = Encoding.Default;
        /// <summary>Text of the last GetHtml or Post response.</summary>
        public string RespHtml = "";

        public string GetHtml(string url)
        {
            return GetHtml(url, false);
        }

        public string GetHtml(string url, bool fromCache)
        {
            RespHtml = Encoding.GetString(GetData(url, fromCache));
            return RespHtml;
        }

        public string Post(string url, string data)
        {
            HttpWebRequest request = CreateRequest(url, false);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            byte[] body = Encoding.GetBytes(data);
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }
            RespHtml = Encoding.GetString(Read(request));
            return RespHtml;
        }

        /// <summary>
        /// Response body as bytes; fromCache false asks every cache on the way for a fresh copy.
        /// </summary>
        public byte[] GetData(string url, bool fromCache)
        {
            return Read(CreateRequest(url, fromCache));
        }

        private HttpWebRequest CreateRequest(string url, bool fromCache)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.CookieContainer = CookieContainer;
            if (!fromCache)
                request.Headers[HttpRequestHeader.CacheControl] = "no-cache";
            return request;
        }

        private static byte[] Read(HttpWebRequest request)
        {
            using (WebResponse response = request.GetResponse())
            using (Stream stream = response.GetResponseStream())
            {
                MemoryStream data = new MemoryStream();
                stream.CopyTo(data);
                return data.ToArray();
            }
        }
    }
}
