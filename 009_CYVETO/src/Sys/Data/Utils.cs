/*
 * Answers whether a fixed host replies to one ping, and caches that answer in a static field for
 * the life of the process.
 */
using System;
using System.Net.NetworkInformation;

namespace CYVETO.Sys.Data
{
    public class Utils
    {
        private static Boolean? jsemNaProsekuCache;
        public static bool JsemNaProseku()
        {
            var jsem = false;
            // Only the first call pings; its result, true or false, is stored, so later calls
            // reuse it even after a failed ping.
            if (!jsemNaProsekuCache.HasValue)
                jsemNaProsekuCache = probehPing("office.example");

            if (jsemNaProsekuCache.HasValue)
                jsem = jsemNaProsekuCache.Value;
            
            return jsem;
        }
        private static Boolean probehPing(String hostAdress)
        {
            bool jsemvpohode = false;
            try
            {
                System.Net.NetworkInformation.Ping pingSender = new System.Net.NetworkInformation.Ping();
                PingOptions options = new PingOptions();
                options.DontFragment = true;
                string jakysit = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";
                byte[] buffer = System.Text.Encoding.ASCII.GetBytes(jakysit);
                int timeout = 120;
                // Sends one 32-byte ASCII payload with a 120 ms timeout; any exception from Send
                // or a non-Success status leaves the result false.
                PingReply reply = pingSender.Send(hostAdress, timeout, buffer, options);

                jsemvpohode = reply.Status == IPStatus.Success;
            }
            catch (Exception e)
            {
                string s = e.ToString();
            }
            return jsemvpohode;
        }


    }
}
