/*
 * Plain data shape for the JSON object returned by the server.
 */
namespace GarroTix
{
   public class ServerReturnObject
    {
        public string errcode { get; set; }
        public string errmsg { get; set; }
        public string version { get; set; }

    }
}
