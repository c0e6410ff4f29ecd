/*
 * Builds an Exec command that runs the AGI application with a script name and its arguments.
 */
using System.Linq;
using AsterNET.FastAGI;
using AsterNET.FastAGI.Command;

namespace AsterNET.Extensions.FastAGI.Helpers
{  
    public class AGIHelper
    {
            //Sends concatenated AGI Commands.
            public static ExecCommand AGI(string agi, params string[] arguments)
            {
                var args = string.Join(",", arguments);
                // With no arguments the result still ends in a comma, e.g. "s,".
                return new ExecCommand("AGI", string.Format("{0},{1}", agi, args));
            }
    }
}
