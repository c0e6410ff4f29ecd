using System.Linq;
using AsterNET.FastAGI.Command;

namespace AsterNET.Extensions.FastAGI.Helpers
{
    public enum VMStatus
    {
        Success,
        UserExit,
        Failed
    }

    /*
     * s - Skip the playing of the instructions at the beginning of the Leave Message process..
     * u - Playback the “unavailable” greeting.
     * b - Playback the “busy” greeting.
     * g([x]) - Amplify incoming voice messages by a factor of x (negative numbers are OK, and amplify speech in the caller -> voicemail server direction).
    */
    public class VoicemailOptions
    {
        public static string SkipInstructions()
        {
            return "s";
        }

        public static string Unavailable()
        {
            return "u";
        }

        public static string Busy()
        {
            return "b";
        }

        /// <summary>
        /// E.g. AdjustGain(-3) gives "g(-3)".
        /// </summary>
        public static string AdjustGain(int gain)
        {
            return string.Format("g({0})", gain.ToString());
        }
    }

    public class VoicemailHelper
    {
        //sets the variable VMSTATUS depending on whether if the caller hanged up while leaving a message
        public static ExecCommand Voicemail(string mailbox)
        {
            // Passes an empty context, which the main overload treats like null.
            return Voicemail(mailbox, "");
        }

        public static ExecCommand Voicemail(string mailbox,string context)
        {
            return Voicemail(mailbox,context,new string[]{});
        }

        public static ExecCommand Voicemail(string mailbox,params string[] flags)
        {
            // Context is null, so no "@context" part is written.
            return Voicemail(mailbox, null, flags);
        }

        /// <summary>
        /// E.g. ("100", "default", "u") gives "100@default,u"; an empty flags array leaves a
        /// trailing comma.
        /// </summary>
        public static ExecCommand Voicemail(string mailbox, string context, params string[] flags)
        {
            string @params;

            // Null and empty context are both treated as no context.
            if(!string.IsNullOrEmpty(context))
                @params = string.Format("{0}@{1},{2}", mailbox,context, string.Join("", flags));
            else
                @params = string.Format("{0},{1}", mailbox, string.Join("", flags));

            return new ExecCommand("Voicemail", @params);
        }
    }
}
