using System.Linq;
using AsterNET.FastAGI.Command;

namespace AsterNET.Extensions.FastAGI.Helpers
{
	//Values allowed to be input per Digit at voicemailmain
	public enum VoicemailFolders { INBOX, Old, Work, Family, Friends, Cust1, Cust2, Cust3, Cust4, Cust5 };

	/*
     * p - Consider the mailbox parameter as a prefix to the mailbox that is entered by the caller.
     * g([x]) - Use the specified amount of gain when recording the voicemail message. The units are whole-number decibels (dB).
     * s - Skip checking the passcode for the mailbox.
     * a([folder]) - Skip folder prompt and go directly to folder specified. Defaults to INBOX
    */
        
    public class VoicemailMainOptions
    {

        public static string Prefix()
        {
            return "p";
        }

        public static string Gain(int gain)
        {
            return string.Format("g({0})", gain.ToString());
        }

        public static string SkipPasswordCheck()
        {
            return "s";
        }

        /// <summary>
        /// The enum name is sent, so the folder text matches the member name's case, e.g.
        /// "a(INBOX)".
        /// </summary>
        public static string AutoPlay(VoicemailFolders folder)
        {
            return string.Format("a({0})", folder.ToString());
        }
    }

    public class VoicemailMainHelper
    {  
        //Allows the calling party to check voicemail.

        public static ExecCommand VoicemailMain()
        {
            // A null mailbox is written as an empty field, giving ",".
            return VoicemailMain(null);
        }

        public static ExecCommand VoicemailMain(string mailbox)
        {
            return VoicemailMain(mailbox, null, new string[] { });
        }

        public static ExecCommand VoicemailMain(string mailbox, string context)
        {
            return VoicemailMain(mailbox,context, new string[] {});
        }

        /// <summary>
        /// E.g. ("100", "default", "s") gives "100@default,s"; with no context it gives "100,s".
        /// </summary>
        public static ExecCommand VoicemailMain(string mailbox, string context, params string[] options)
        {
            // A null options array makes string.Join throw.
            var opts = string.Join("", options);
            string @params;

            // Null and empty context both drop the "@context" part.
            if (!string.IsNullOrEmpty(context))
                @params = string.Format("{0}@{1},{2}", mailbox, context, opts);
            else
                @params = string.Format("{0},{1}", mailbox, opts);

            return new ExecCommand("VoicemailMain", @params);
        }

    }
}
