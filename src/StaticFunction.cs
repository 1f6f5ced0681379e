/*
 * Static, stateless helpers for the launcher: a registry check for the full .NET Framework 4
 * install, zip extraction, recursive folder removal, XML save and load of a typed object, and
 * running a program hidden until it exits, with quoting for one of its arguments.
 */
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace GarroTix
{
    /// <summary>
    /// 公共静态方法
    /// </summary>
    public class StaticFunction
    {
        /// <summary>
        /// 检查是否已安装Framework 4.0(Full)
        /// </summary>
        public static bool CheckFrameworkVersion()
        {
            using (RegistryKey objKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full"))
            {
                // A missing key gives null and a missing Install value reads as 0, so only a value
                // of 1 returns true.
                return objKey != null && Convert.ToInt32(objKey.GetValue("Install", 0)) == 1;
            }
        }

        /// <summary>
        /// 解压文件到指定目录
        /// </summary>
        public static void UnZip(string strZipFile, string strTargetDir)
        {
            new FastZip().ExtractZip(strZipFile, strTargetDir, null);
        }

        /// <summary>
        /// 删除文件夹及其内容
        /// </summary>
        public static void DeleteFolder(string strDir)
        {
            // A missing folder is skipped rather than throwing.
            if (Directory.Exists(strDir))
            {
                Directory.Delete(strDir, true);
            }
        }

        /// <summary>
        /// 保存对象到XML文件
        /// </summary>
        public static void SaveToXml(string strPath, object obj, Type type, string strRoot)
        {
            using (StreamWriter objWriter = new StreamWriter(strPath))
            {
                // LoadFromXml passes no root override, so a file loads back only if strRoot
                // matches the type's own root name.
                new XmlSerializer(type, new XmlRootAttribute(strRoot)).Serialize(objWriter, obj);
            }
        }

        /// <summary>
        /// 从XML文件读取对象
        /// </summary>
        public static object LoadFromXml(string strPath, Type type)
        {
            using (StreamReader objReader = new StreamReader(strPath))
            {
                return new XmlSerializer(type).Deserialize(objReader);
            }
        }

        /// <summary>
        /// 无窗口运行程序，等待结束，退出码为0时返回true
        /// </summary>
        public static bool RunCmdNoWindow(string strFile, string strArgs)
        {
            ProcessStartInfo objInfo = new ProcessStartInfo(strFile, strArgs);
            // Shell execution must be off for CreateNoWindow to apply; the wait below has no
            // timeout.
            objInfo.UseShellExecute = false;
            objInfo.CreateNoWindow = true;
            objInfo.WindowStyle = ProcessWindowStyle.Hidden;
            using (Process objProcess = Process.Start(objInfo))
            {
                objProcess.WaitForExit();
                return objProcess.ExitCode == 0;
            }
        }

        /// <summary>
        /// 参数加引号，转义其中的引号及引号前和末尾的反斜杠
        /// </summary>
        public static string QuoteArgument(string strArg)
        {
            // Backslashes before a quote are doubled and the quote escaped, and trailing ones
            // doubled: a"b gives "a\"b" and c:\d\ gives "c:\d\\".
            return "\"" + Regex.Replace(Regex.Replace(strArg, @"(\\*)""", @"$1$1\"""), @"(\\+)$", "$1$1") + "\"";
        }
    }
}
