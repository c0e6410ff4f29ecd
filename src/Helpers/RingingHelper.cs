using AsterNET.FastAGI.Command;

namespace AsterNET.Extensions.FastAGI.Helpers
{
	public class RingingHelper
	{
		//Starts the sending of ringing to the channel.
		public static ExecCommand Ringing()
		{
			// Ringing takes no arguments.
			return new ExecCommand("Ringing");
		}
	}
}
