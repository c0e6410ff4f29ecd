using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using AsterNET.FastAGI.Command;
using AsterNET.FastAGI;
using AsterNET.Extensions.FastAGI.Helpers;
using AsterNET.Extensions.FastAGI.ExtensionMethods;

namespace AsterNET.Extensions.FastAGI.AGIScript
{
    /// <summary>
    /// Base for scripts that run dialplan applications on the current channel; every method here
    /// builds its command through a helper and sends it on Channel.
    /// </summary>
    public abstract class AGIScript : AsterNET.FastAGI.AGIScript
    {
        //sends Dial to current channel and waits for giving the dialstatus and its optional url
        public DialStatus Dial(string peer, int timeout, [Optional] string url, [Optional] params string[] options)
        {
            // Blocks until Dial returns, then reads DIALSTATUS back from the channel; see
            // DialHelper for how peer, timeout, options and url are joined.
            return DialHelper.Dial(Channel, peer, timeout, url, options);
        }

        //sends a busy to the current channel
        public void Busy(int seconds = 0)
        {
            // Zero or a negative value sends Busy with an empty argument, so no duration is
            // passed.
            Channel.SendCommand(BusyHelper.Busy(seconds));
        }

        //Sends concatenated AGI Commands.
        public void AGI(string agi, params string[] arguments)
        {
            // Arguments are comma-joined after the script name, e.g. AGI("x.agi", "a", "b") sends
            // "x.agi,a,b".
            Channel.SendCommand(AGIHelper.AGI(agi, arguments));
        }

        /// <summary>
        /// Records the channel into filename; command, if given, is passed after the options.
        /// </summary>
        public void MixMonitor(string filename, string command = null, params string[] options)
        {
            Channel.SendCommand(MixMonitorHelper.MixMonitor(filename, command, options));
        }

        //Originates a call from current  channel
        public OriginateStatus Originate(string tech, OriginateType type, string arg1, string arg2, string arg3)
        {
            // Returns the parsed ORIGINATE_STATUS; arg3 is left out of the command when null or
            // empty.
            return OriginateHelper.Originate(Channel, tech, type, arg1, arg2, arg3);
        }

        //Receives a fax into the given file.
        public void ReceiveFax(string filename, params string[] options)
        {
            Channel.SendCommand(ReceiveFaxHelper.ReceiveFax(filename, options));
        }

        public void Ringing()
        {
            Channel.SendCommand(RingingHelper.Ringing());
        }

        //Send an Event to the manager interface.
        public void UserEvent(string eventName, params KeyValuePair<string,string>[] fields)
        {
            // Each field is sent as "Key:Value", and fields are joined by commas.
            Channel.SendCommand(UserEventHelper.UserEvent(eventName, fields));
        }

        //Send an Event to the manager interface.
        public void UserEvent(string eventName, string body)
        {
            Channel.SendCommand(UserEventHelper.UserEvent(eventName, body));
        }
        
        //Leaves a voicemail for the given mailbox
        public void Voicemail(string mailbox)
        {
            Channel.SendCommand(VoicemailHelper.Voicemail(mailbox));
        }
        //Leaves a voicemail for the given mailbox in  context
        public void Voicemail(string mailbox, string context)
        {
            Channel.SendCommand(VoicemailHelper.Voicemail(mailbox,context));
        }
        //Leaves a voicemail for the given mailbox
        public void Voicemail(string mailbox, params string[] flags)
        {
            // Context is null here, so the mailbox is sent without an "@context" part.
            Channel.SendCommand(VoicemailHelper.Voicemail(mailbox, null, flags));

        }
        //Leaves a voicemail for the given mailbox in  context
        public void Voicemail(string mailbox, string context, params string[] flags)
        {
            Channel.SendCommand(VoicemailHelper.Voicemail(mailbox, context, flags));

        }

        /// <summary>
        /// Sends VoicemailMain with no mailbox and no context.
        /// </summary>
        public void VoicemailMain()
        {
            Channel.SendCommand(VoicemailMainHelper.VoicemailMain());
        }

        //checks the given mailbox or if left blank, the caller can login and check the mailbox and change his/her security settings
        public void VoicemailMain(string mailbox)
        {
            Channel.SendCommand(VoicemailMainHelper.VoicemailMain(mailbox));
        }

        //Checks the given mailbox or if left blank, the caller can login and check the mailbox and change their security settings. If not specified, will determine the context to use based on the channel name
        public void VoicemailMain(string mailbox, string context)
        {
            Channel.SendCommand(VoicemailMainHelper.VoicemailMain(mailbox, context));
        }

        //Checks the given mailbox or if left blank, the caller can login and check the mailbox and change their security settings. If not specified, will determine the context to use based on the channel name
        public void VoicemailMain(string mailbox, string context, params string[] options)
        {
            Channel.SendCommand(VoicemailMainHelper.VoicemailMain(mailbox, context, options));
        }

        //Waits for the given number of seconds.
        public void Wait(int seconds)
        {
            // Seconds is sent as is; no range check is made here.
            Channel.SendCommand(WaitHelper.Wait(seconds));
        }
    }
}
