using System.Linq;
using AsterNET.FastAGI.Command;
using AsterNET.Extensions.FastAGI.Helpers;

namespace AsterNET.Extensions.FastAGI.Helpers
{
    /*
     * b - Saves only the audio (ie the bridge).
     * a - Append to the file instead of overwriting it.
     * v([x]) - Adjust the heard volume by a factor of x (-4,4), adjust upwards if omitted
     * V([x]) - Adjust the spoken volume by a factor of x (-4,4), adjust upwards if omitted
     * W([x]) - Adjust both, heard and spoken volumes by a factor of x (-4,4), adjust upwards if omitted.
    */
    public class MixMonitorOptions
    {
        public static string OnlyWhenBridged()
        {
            return "b";
        }

        public static string AppendToFile()
        {
            return "a";
        }
        /// <summary>
        /// Values go in unchecked; the option table above gives -4 to 4 as the range.
        /// </summary>
        public static string AdjustHeardVolume(int byFactor)
        {
            return string.Format("v({0})", byFactor);
        }

        public static string AdjustSpokenVolume(int byFactor)
        {
            return string.Format("V({0})", byFactor);
        }

        public static string AdjustOverallVolume(int byFactor)
        {
            return string.Format("W({0})", byFactor);
        }
    }

    public class MixMonitorHelper
    {
        /// <summary>
        /// Options come before command in the argument list; with no options the file is followed
        /// by an empty field.
        /// </summary>
        public static ExecCommand MixMonitor(string filename,string command = null ,params string[] options)
        {
            string arguments;
            // A null options array makes string.Join throw ArgumentNullException.
            var opts = string.Join("", options);

            if (command == null)
                arguments = string.Format("{0},{1}", filename, opts);
            else
                arguments = string.Format("{0},{1},{2}", filename, opts, command);

            return new ExecCommand("MixMonitor", arguments);
        }
    }
}
