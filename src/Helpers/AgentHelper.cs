/*
 * Builds an Exec command that runs AgentLogin with an agent number and options.
 */
using AsterNET.FastAGI.Command;

namespace AsterNET.Extensions.FastAGI.Helpers
{
    public class AgentHelper
    {         
        public static ExecCommand AgentLogin(string agentNumber, params string[] options)
        {
            // Options are joined with no separator, so "s" and "x" become "sx".
            return new ExecCommand("AgentLogin", string.Format("{0},{1}", agentNumber, string.Join("", options)));     
        }
    }
}
