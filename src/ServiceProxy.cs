/*
 * Sends POST requests to a server and turns the reply into text or a ServerReturnObject.
 * CheckIDEVersion builds the query pairs for update/checkNewVersion and passes
 * ConstObject.strBaseURL as the base URL. It then deserializes the text that Request returns.
 * Request builds the URL, attaches one shared cookie container and reads the response as UTF-8. On
 * any error it shows a message box and returns null.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Security;
using System.IO;
using System.Net.Security;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace GarroTix
{
public class ServiceProxy
{
    public static string baseUrl;
 
    /// <summary>
    /// One container for every request, so cookies set by one reply are sent on later calls in the
    /// same process.
    /// </summary>
    private static CookieContainer cookie;


    static ServiceProxy()
    {
        baseUrl = "https://login.service.example/blueprint/login.html";
        cookie = new CookieContainer();
    }

   
    public static ServerReturnObject CheckIDEVersion(String strIDE,String  strVersion)
    {
        Dictionary<string, string> args = new Dictionary<string, string>();
        args.Add("modelName", "pcide");
        args.Add("version", strVersion);
        String strRe = Request("update", "checkNewVersion", args, null, ConstObject.strBaseURL);
        // A failed request, already shown by Request, is reported as null; a non-JSON body still throws.
        if (strRe == null) return null;
        return JsonConvert.DeserializeObject<ServerReturnObject>(strRe);
    }


    /// <summary>
    /// 请求服务器
    /// </summary>
    /// <param name="tag">标识符</param>
    /// <param name="cmd">方法</param>
    /// <param name="args">请求URL参数</param>
    /// <param name="data">请求 Json 包</param>
    private static string Request(string tag, string cmd, Dictionary<string, string> args,
                                     object data, string testBaseUrl = "")
    {
        try
        {
          

            // If ConstObject.strBaseURL was never set, the static baseUrl is used instead.
            if (string.IsNullOrEmpty(testBaseUrl)) testBaseUrl = baseUrl;
            StringBuilder sb = new StringBuilder();
            if (args != null)
                foreach (string key in args.Keys) sb.AppendFormat("&{0}={1}", key, args[key]);
            // For tag "update", cmd "checkNewVersion" and pairs modelName=pcide and version=1.0,
            // this gives base/update/checkNewVersion?modelName=pcide&version=1.0; TrimEnd drops
            // the lone "?" when there are no pairs.
            HttpWebRequest request = WebRequest.Create(string.Format("{0}/{1}/{2}?{3}", testBaseUrl, tag, cmd, sb.ToString().TrimStart('&')).TrimEnd('?')) as HttpWebRequest;
          
            request.ContentType = "application/x-www-form-urlencoded";
            request.Method = "POST";
           request.CookieContainer = cookie;

            if (data != null)
            {
                string datajson = "";
                byte[] btdata = Encoding.UTF8.GetBytes(datajson);
                request.ContentLength = btdata.Length;
                using (Stream stream = request.GetRequestStream()) stream.Write(btdata, 0, btdata.Length);
            }
            // GetResponse throws a WebException for error HTTP statuses, so those also end in the
            // catch below.
            using (WebResponse response = request.GetResponse())
            using (StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                string retdata = sr.ReadToEnd();

                return retdata;
            }
        }
        catch(Exception e )
        {
            MessageBox.Show(e.Message);
            return null;
        }
       
    }

}
}
