using System.Net;

namespace FENVEVIOUtility
{
    public class FileManage
    {
        /// <summary>
        /// Decodes a URL-encoded reply of the course service.
        /// </summary>
        public static string MyUrlDeCode(string str) => WebUtility.UrlDecode(str);
    }
}
