/*
 * Tests the script extension methods and helpers. Each script runs over an AGIChannel that reads
 * scripted reply lines from a StringReader and writes commands into a StringWriter, and the test
 * compares the lines written. Dial and Originate each take two replies: one answers the EXEC, and
 * the other answers the GET VARIABLE whose parenthesised text becomes the returned status.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AsterNET.FastAGI;
using AsterNET.Extensions.FastAGI.ExtensionMethods;
using AsterNET.Extensions.FastAGI.Helpers;
using Xunit;

namespace AsterNET.Extensions.FastAGI.Tests
{
    public class ScriptTests
    {
        /// <summary>
        /// Lets each test give the script's work as a lambda that gets the script itself, so it can
        /// call the extension methods on it.
        /// </summary>
        private class Script : AsterNET.Extensions.FastAGI.AGIScript.AGIScript
        {
            private readonly Action<Script> body;

            public Script(Action<Script> body)
            {
                this.body = body;
            }

            public override void Service()
            {
                body(this);
            }
        }

        //Runs body as a script on a channel that answers with replies, then "200 result=0"; returns the lines sent.
        private static string[] Run(Action<Script> body, params string[] replies)
        {
            var sent = new StringWriter();
            // Four spare "200 result=0" lines follow the given replies, so commands with nothing
            // specific to check still get an answer. A script that sends more commands than
            // replies plus four makes ReadLine return null, and SendCommand throws.
            var answers = replies.Concat(Enumerable.Repeat("200 result=0", 4));
            new Script(body).Run(new AGIChannel(new StringReader(string.Join("\n", answers)), sent));
            // Each command ends in "\n", so RemoveEmptyEntries drops the empty piece after the
            // last one; "EXEC Ringing\n" gives just "EXEC Ringing".
            return sent.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
        }

        //Sends one command the way a script does, on a channel of its own; returns the line sent.
        private static string Send(AsterNET.FastAGI.Command.AGICommand command)
        {
            // Single throws unless exactly one line was written, so a helper's command must build
            // a single line.
            return Run(s => s.GetPrivateProperty<AGIChannel>("Channel").SendCommand(command)).Single();
        }

        [Fact]
        public void GetPrivatePropertyReadsTheScriptsChannel()
        {
            var channel = new AGIChannel(new StringReader(""), new StringWriter());
            var script = new Script(s => { });
            script.Run(channel);
            // Run stores the channel before Service runs, so the value read back must be the very
            // instance passed in.
            Assert.Same(channel, script.GetPrivateProperty<AGIChannel>("Channel"));
        }

        [Fact]
        public void DialSendsDialThenReadsDialStatus()
        {
            // Starts at Answer so the assertion can pass only if Dial's return value replaced it.
            var status = DialStatus.Answer;
            // The first reply answers EXEC Dial; the second answers GET VARIABLE DIALSTATUS, and
            // its text BUSY gives DialStatus.Busy.
            var sent = Run(s => status = s.Dial("SIP/100", 30, null, DialOptions.UseMusicOnHold()), "200 result=0", "200 result=1 (BUSY)");
            Assert.Equal(new[] { "EXEC Dial \"SIP/100,30,m\"", "GET VARIABLE DIALSTATUS" }, sent);
            Assert.Equal(DialStatus.Busy, status);
        }

        [Fact]
        public void DialWithoutOptionsAndWithUrl()
        {
            Assert.Equal("EXEC Dial \"SIP/100,30\"", Run(s => s.Dial("SIP/100", 30, null, null), "200 result=0", "200 result=1 (ANSWER)")[0]);
            // The options "m" and "h" are run together as "mh", and the URL comes after them; with
            // null URL and options only device and timeout remain.
            Assert.Equal("EXEC Dial \"SIP/100,30,mh,http://x\"", Run(s => s.Dial("SIP/100", 30, "http://x", "m", "h"), "200 result=0", "200 result=1 (ANSWER)")[0]);
        }

        [Fact]
        public void DialStatusThatNamesNoDialStatusThrows()
        {
            // NOSUCHSTATUS matches no DialStatus member, so the call throws ArgumentException
            // instead of returning a status.
            Assert.Throws<ArgumentException>(() => Run(s => s.Dial("SIP/100", 30), "200 result=0", "200 result=1 (NOSUCHSTATUS)"));
        }

        [Fact]
        public void DialCommandOnly()
        {
            Assert.Equal("EXEC Dial \"SIP/100,30,mh,http://x\"", Send(DialHelper.Dial("SIP/100", 30, "http://x", "m", "h")));
        }

        [Fact]
        public void BusyWithAndWithoutSeconds()
        {
            // Busy with no seconds still sends an empty quoted options part.
            Assert.Equal(new[] { "EXEC Busy \"5\"", "EXEC Busy \"\"" }, Run(s => { s.Busy(5); s.Busy(); }));
        }

        [Fact]
        public void AGIJoinsArguments()
        {
            Assert.Equal(new[] { "EXEC AGI \"x.agi,a,b\"" }, Run(s => s.AGI("x.agi", "a", "b")));
        }

        [Fact]
        public void MixMonitorPutsCommandAfterOptions()
        {
            var sent = Run(s =>
            {
                s.MixMonitor("call.wav", "/bin/done", MixMonitorOptions.AppendToFile(), MixMonitorOptions.AdjustHeardVolume(2));
                s.MixMonitor("call.wav", null, MixMonitorOptions.OnlyWhenBridged());
            });
            // Options are joined without separators, as in "a" plus "v(2)", and come before the
            // command; a null command leaves nothing after them.
            Assert.Equal(new[] { "EXEC MixMonitor \"call.wav,av(2),/bin/done\"", "EXEC MixMonitor \"call.wav,b\"" }, sent);
        }

        [Fact]
        public void OriginateSendsOriginateThenReadsOriginateStatus()
        {
            var status = OriginateStatus.Unknown;
            var sent = Run(s => status = s.Originate("SIP/100", OriginateType.Exten, "default", "200", "1"), "200 result=0", "200 result=1 (SUCCESS)");
            Assert.Equal(new[] { "EXEC Originate \"SIP/100,Exten,default,200,1\"", "GET VARIABLE ORIGINATE_STATUS" }, sent);
            Assert.Equal(OriginateStatus.Success, status);
        }

        [Fact]
        public void OriginateCommandOnlyLeavesOutEmptyArg3()
        {
            // A null last argument leaves no trailing comma.
            Assert.Equal("EXEC Originate \"SIP/100,App,Playback,hello\"", Send(OriginateHelper.Originate("SIP/100", OriginateType.App, "Playback", "hello", null)));
        }

        [Fact]
        public void ReceiveFaxWithOptions()
        {
            Assert.Equal(new[] { "EXEC ReceiveFax \"fax.tif,fs\"" }, Run(s => s.ReceiveFax("fax.tif", FaxOptions.AllowAudioFailback(), FaxOptions.SendManagerEvents())));
        }

        [Fact]
        public void RingingTakesNoArguments()
        {
            Assert.Equal(new[] { "EXEC Ringing" }, Run(s => s.Ringing()));
        }

        [Fact]
        public void UserEventWithFieldsAndWithBody()
        {
            var sent = Run(s =>
            {
                s.UserEvent("Done", new KeyValuePair<string, string>("a", "1"), new KeyValuePair<string, string>("b", "2"));
                s.UserEvent("Done", "text");
            });
            // Each field is written as key:value, and the fields are separated by commas.
            Assert.Equal(new[] { "EXEC UserEvent \"Done,a:1,b:2\"", "EXEC UserEvent \"Done,text\"" }, sent);
        }

        [Fact]
        public void VoicemailWithAndWithoutContext()
        {
            var sent = Run(s =>
            {
                s.Voicemail("100", "default", VoicemailOptions.SkipInstructions(), VoicemailOptions.Unavailable());
                s.Voicemail("100", new[] { VoicemailOptions.Busy() });
            });
            // A context is joined to the mailbox with "@".
            Assert.Equal(new[] { "EXEC Voicemail \"100@default,su\"", "EXEC Voicemail \"100,b\"" }, sent);
        }

        [Fact]
        public void VoicemailMainWithAndWithoutContext()
        {
            var sent = Run(s =>
            {
                s.VoicemailMain("100", "default", VoicemailMainOptions.SkipPasswordCheck(), VoicemailMainOptions.AutoPlay(VoicemailFolders.Old));
                s.VoicemailMain("100");
            });
            // With no options a trailing comma is still sent; AutoPlay(Old) renders as a(Old).
            Assert.Equal(new[] { "EXEC VoicemailMain \"100@default,sa(Old)\"", "EXEC VoicemailMain \"100,\"" }, sent);
        }

        [Fact]
        public void WaitSendsSeconds()
        {
            Assert.Equal(new[] { "EXEC Wait \"1\"" }, Run(s => s.Wait(1)));
        }

        [Fact]
        public void AgentLoginSendsAgentThenOptions()
        {
            Assert.Equal("EXEC AgentLogin \"1001,s\"", Send(AgentHelper.AgentLogin("1001", "s")));
        }
    }
}
