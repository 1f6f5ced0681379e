/*
 * Process-wide static values: startup arguments set by Main, two directory paths, and the server
 * base URL used by CheckIDEVersion.
 */
using System;

namespace GarroTix
{
    public class ConstObject
    {
        public static String[] strStartArgs;

        public const string strConstZero = "0";

        public static String strApplicationStartPath = String.Empty;//应用程序目录
        public static String strSysDocment = String.Empty;//系统文档目录

        public static String strBaseURL = String.Empty;//基础URL
    }
}
