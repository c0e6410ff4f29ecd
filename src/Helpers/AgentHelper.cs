using AsterNET.FastAGI.Command;

namespace AsterNET.Extensions.FastAGI.Helpers
{
    public class AgentHelper
    {         
        /// <summary>
        /// Always returns null; callers get no command to send.
        /// </summary>
        public static ExecCommand AgentLogin(string agentNumber, params string[] options)
        {
            return null;     
        }
    }
}
