/*
 * Builds an Exec command that runs Wait, passing the seconds as text.
 */
using AsterNET.FastAGI.Command;

namespace AsterNET.Extensions.FastAGI.Helpers
{
    public class WaitHelper
    {
        public static ExecCommand Wait(int seconds)
        {
            return new ExecCommand("Wait", seconds.ToString());
        }
    }
}
