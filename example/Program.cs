/*
 * Runs a FastAGI server on the loopback address that serves one TCP connection at a time. For each
 * connection it reads the AGI header lines up to the first blank one and prints the request. It
 * then runs a CallScript over the same reader and writer. CallScript rings, waits a second and
 * dials SIP/100 for 30 seconds with music on hold, then prints the dial status. It goes to
 * voicemail for 100 on any status but Answer.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using AsterNET.FastAGI;
using AsterNET.Extensions.FastAGI.Helpers;

namespace Example
{
    //Rings, waits, dials SIP/100 and leaves a voicemail for 100 when nobody answers.
    public class CallScript : AsterNET.Extensions.FastAGI.AGIScript.AGIScript
    {
        public override void Service()
        {
            Ringing();
            Wait(1);
            var status = Dial("SIP/100", 30, null, DialOptions.UseMusicOnHold());
            Console.WriteLine(status);
            if (status != DialStatus.Answer)
                Voicemail("100", new[] { VoicemailOptions.Unavailable() });
        }
    }

    //Does the FastAGI host's part: serves one connection after another, each with a CallScript.
    public static class Program
    {
        public static void Main(string[] args)
        {
            // With no argument the port is 4573; a first argument that is not a number makes
            // int.Parse throw before anything listens.
            var port = args.Length > 0 ? int.Parse(args[0]) : 4573;
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Listening on 127.0.0.1:{0}", port);
            while (true)
            {
                using (var client = listener.AcceptTcpClient())
                using (var stream = client.GetStream())
                {
                    // One reader serves both the header and the script, because a StreamReader may
                    // already have buffered the bytes that follow the blank line.
                    var reader = new StreamReader(stream);
                    var writer = new StreamWriter(stream);
                    string line;
                    // ReadLine returns null at end of stream, which also ends the header loop.
                    while (!string.IsNullOrEmpty(line = reader.ReadLine()))
                        if (line.StartsWith("agi_request:"))
                            Console.WriteLine(line.Substring("agi_request:".Length).Trim());
                    new CallScript().Run(new AGIChannel(reader, writer));
                }
            }
        }
    }
}
