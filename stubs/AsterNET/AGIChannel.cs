// Stand-in for the AsterNET library's FastAGI channel and script base, which no registry here
// serves: only the members that AsterNET.Extensions.FastAGI calls, and the entry a host needs.
using System.IO;
using AsterNET.FastAGI.Command;

namespace AsterNET.FastAGI
{
    //One reply line from Asterisk, such as "200 result=1 (ANSWER)".
    public class AGIReply
    {
        public AGIReply(string line)
        {
            var start = line.IndexOf('(');
            var end = line.LastIndexOf(')');
            if (start >= 0 && end > start)
                Extra = line.Substring(start + 1, end - start - 1);
        }

        //The text inside the parentheses, null where the line has none.
        public string Extra { get; private set; }
    }

    //Sends commands to Asterisk and reads one reply line for each.
    public class AGIChannel
    {
        private readonly TextReader reader;
        private readonly TextWriter writer;

        public AGIChannel(TextReader reader, TextWriter writer)
        {
            this.reader = reader;
            this.writer = writer;
        }

        public AGIReply LastReply { get; private set; }

        public void SendCommand(AGICommand command)
        {
            writer.Write(command.BuildCommand() + "\n");
            writer.Flush();
            var line = reader.ReadLine() ?? throw new EndOfStreamException("Asterisk closed the channel.");
            LastReply = new AGIReply(line);
        }
    }

    //Base of a script that a FastAGI host runs on one channel.
    public abstract class AGIScript
    {
        protected AGIChannel Channel { get; private set; }

        //Called by the host with the connection's channel.
        public void Run(AGIChannel channel)
        {
            Channel = channel;
            Service();
        }

        //The script's work, done on Channel.
        public abstract void Service();
    }
}
