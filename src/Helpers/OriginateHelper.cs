using System;
using AsterNET.FastAGI.Command;
using AsterNET.Extensions.FastAGI.Helpers;
using AsterNET.FastAGI;

namespace AsterNET.Extensions.FastAGI.Helpers
{
	/// <summary>
	/// The name, not the number, is sent, so "App" or "Exten" appear in the command.
	/// </summary>
	public enum OriginateType
	{
		App = 0,
		Exten
	}

	/// <summary>
	/// Names must match ORIGINATE_STATUS values, ignoring case, for parsing to succeed.
	/// </summary>
	public enum OriginateStatus
	{
		Failed = 0,
		Success,
		Busy,
		Congestion,
		Hangup,
		Ringing,
		Unknown
	}

	public enum QueueStatus
	{
		Timeout = 0,
		Full,
		JoinEmpty,
		LeaveEmpty,
		JoinUnavail,
		LeaveUnavail
	}

	public class OriginateHelper
    {

        //Calls $techDestination and executes $AppName (see documentation of Asterisk research) or sets the dialplan location (Exten,  context,  priority and optional CallerID) for the outbound call.
        //sets variable to <ORIGINATE_STATUS> with possible values of FAILED | SUCCESS | BUSY | CONGESTION | HANGUP | RINGING | UNKNOWN
        public static OriginateStatus Originate(AGIChannel channel, string tech, OriginateType type, string arg1, string arg2, string arg3)
        {
            string arguments;
            // A null or empty arg3 is left out, giving four fields instead of five.
            if (string.IsNullOrEmpty(arg3))
                arguments = string.Format("{0},{1},{2},{3}", tech, type.ToString(), arg1, arg2);
            else
                arguments = string.Format("{0},{1},{2},{3},{4}", tech, type.ToString(), arg1, arg2,arg3);

            // Originate runs first so that ORIGINATE_STATUS is set before it is read.
            channel.SendCommand(new ExecCommand("Originate", arguments));
            channel.SendCommand(new GetVariableCommand("ORIGINATE_STATUS"));
            // A reply that is not an OriginateStatus name throws ArgumentException.
            return (OriginateStatus)Enum.Parse(typeof(OriginateStatus), channel.LastReply.Extra, true);
        }
        
        /// <summary>
        /// Same argument layout as the channel overload, but only builds the command.
        /// </summary>
        public static ExecCommand Originate(string tech, OriginateType type, string arg1, string arg2, string arg3)
        {
            string arguments;
            if (string.IsNullOrEmpty(arg3))
                arguments = string.Format("{0},{1},{2},{3}", tech, type.ToString(), arg1, arg2);
            else
                arguments = string.Format("{0},{1},{2},{3},{4}", tech, type.ToString(), arg1, arg2, arg3);
            return new ExecCommand("Originate", arguments);
        }
    }
}
