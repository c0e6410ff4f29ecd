/*
 * Builds an Exec command for the Busy application.
 */
using AsterNET.FastAGI.Command;

namespace AsterNET.Extensions.FastAGI.Helpers
{
    public class BusyHelper
    {
        public static ExecCommand Busy(int seconds = 0)
        {
            // Zero or negative seconds send an empty argument.
            return new ExecCommand("Busy", seconds > 0 ? seconds.ToString() : "");
        }      
    }
}
