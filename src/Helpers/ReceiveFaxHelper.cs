using System.Linq;
using AsterNET.FastAGI.Command;

namespace AsterNET.Extensions.FastAGI.Helpers
{
    /*
     *  d - Enable debugging.
        f - Allow audio fallback if the endpoint does not support T.38.
        s - Send events such as FAXSTATUS, FAXPAGES, etc, to the manager.
    */
    public class FaxOptions
    {
        public static string EnableDebug()
        {
            return "d";
        }

        public static string AllowAudioFailback()
        {
            return "f";
        }

        public static string SendManagerEvents()
        {
            return "s";
        }
    }

    public class ReceiveFaxHelper
    {
        /// <summary>
        /// With no options the result is "filename," with an empty options field.
        /// </summary>
        public static ExecCommand ReceiveFax(string filename, params string[] options)
        {
            // A null options array makes string.Join throw.
            var opt = string.Join("", options);
            var arguments = string.Format("{0},{1}", filename, opt);
            return new ExecCommand("ReceiveFax", arguments);
        }
    }
}
