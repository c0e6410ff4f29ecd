// Stands in for an Asterisk PBX and is none: it connects to a FastAGI server, prints each command
// line it gets and answers it in AGI's form. Arguments: host, port, then NAME=VALUE variables.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;

namespace Asterisk
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var variables = new Dictionary<string, string>();
            for (var i = 2; i < args.Length; i++)
            {
                var pair = args[i].Split('=', 2);
                variables[pair[0]] = pair[1];
            }

            using (var client = new TcpClient(args[0], int.Parse(args[1])))
            using (var stream = client.GetStream())
            {
                var reader = new StreamReader(stream);
                var writer = new StreamWriter(stream);
                writer.Write(string.Format("agi_network: yes\nagi_request: agi://{0}:{1}/\n\n", args[0], args[1]));
                writer.Flush();
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    Console.WriteLine(line);
                    string value;
                    if (line.StartsWith("GET VARIABLE ") && variables.TryGetValue(line.Substring("GET VARIABLE ".Length), out value))
                        writer.Write(string.Format("200 result=1 ({0})\n", value));
                    else
                        writer.Write("200 result=0\n");
                    writer.Flush();
                }
            }
        }
    }
}
