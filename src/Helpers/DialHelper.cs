using System;
using System.Linq;
using System.Runtime.InteropServices;
using AsterNET.FastAGI.Command;
using AsterNET.FastAGI;

namespace AsterNET.Extensions.FastAGI.Helpers
{
	/// <summary>
	/// Names must match DIALSTATUS values, ignoring case, for Enum.Parse to succeed.
	/// </summary>
	public enum DialStatus
	{
        Answer,
        Busy,
        NoAnswer,
        Cancel,
        Congestion,
        ChanUnavail,
        DontCall,
        Torture,
        InvalidARGs
	}

    /*
     * A - play an announcement to the called party, using <filename> as the file.
     * C - reset the call detail record (CDR) for this call.
     * c - Causes the Dial() to return “ANSWERED_ELSEWHERE” if the call is indeed answered elsewhere
     * D([called][:calling]) - send the specified DTMF strings after the called party has answered, but before the call gets bridged. The called string is sent first, the calling string is second. If one is omitted, no DTMF is sent to that party.
     * d - allow the calling user to dial a 1 digit extension while waiting for a call to be answered. Exit to that extension if it exists in the current context, or the context defined in the EXITCONTEXT variable, if it exists.
     * e - execute the “h” extension for peer after the call ends
     * F([context^exten^priority]) - when the caller hangs up, transfer the called party to the specified destination and start execution at that location.
     * f - force the callerid of the calling channel to be set as the extension associated with the channel using a hint.
     * G([context^exten^priority]) - If the call is answered, transfer the calling party to the specified priority and the called party to the specified destination and priority
     * g - Proceed with dialplan execution at the current extension if the destination channel hangs up
     * H - Allow the calling party to hang up by hitting the ‘*’ DTMF digit.
     * h - Allow the called party to hang up by hitting the ‘*’ DTMF digit.
     * i - Ignore all redirects on the dialed interface
     * j - Jump to priority n+101 if the called user is busy is busy
     * K - Allow the calling party to enter the paring extension ( from features.conf) to put the peer channel on parking on PBX
     * k - Allow the called party to enter the paring extension to put the peer channel on parking on PBX.
     * L(x[:y][:z]) - Limit the call to ‘x’ ms. Play a warning when ‘y’ ms are left. Repeat the warning every ‘z’ ms. The following special variables can be used with this option:
     * LIMIT_PLAYAUDIO_CALLER               yes|no (default yes)
     * LIMIT_PLAYAUDIO_CALLEE
     * LIMIT_TIMEOUT_FILE                  File to play when time is up.
     * LIMIT_CONNECT_FILE                  File to play when call begins.
     * LIMIT_WARNING_FILE                  File to play as warning if y is defined. The default is to say the time remaining.
     * m - Provide hold music to the calling party until a requested channel answers. A specific MusicClass can be specified.
     * M(x) - Execute the Macro for the callee channel before the call is connected
     * N - Turn off call screening.
     * n([delete]) - Privacy manager introduction; delete decides whether a recorded introduction is removed.
     * O([mode]) - Enable the given operator mode.
     * o - Use the caller ID of the calling channel on the called channel, as in version 1 behaviour.
    */

    public class DialOptions
    {
        public static string AnnounceToCallee(string sound_file)
        {
            // E.g. AnnounceToCallee("hello") gives "A(hello)".
            return string.Format("A({0})", sound_file);
        }

        public static string ResetCDR()
        {
            return "C";
        }

        public static string AnsweredElsewhere()
        {
            return "c";
        }

        public static string DTMFAfterAnswer(string digits)
        {
            // Digits go inside the parentheses unchanged, so "12:34" sends 12 to the called party
            // and 34 to the caller.
            return string.Format("D({0})", digits);
        }

        public static string DTMFJump()
        {
            return "d";
        }

        public static string ExecuteHAsPeer()
        {
            return "e";
        }

        public static string TransferOnCallerHangup(string context, string extension, string priority)
        {
            // Parts are joined with '^', e.g. ("ctx", "100", "1") gives "F(ctx^100^1)".
            return string.Format("F({0}^{1}^{2})", context, extension, priority);
        }


        public static string ForceCallerIDAsHint()
        {
            return "f";
        }

        public static string TransferPartiesOnAnswer(string context, string extension, string priority)
        {
            // Same '^' layout as TransferOnCallerHangup, but under the G option.
            return string.Format("G({0}^{1}^{2})", context, extension, priority);
        }

        public static string ContinueOnCalleeHangup()
        {
            return "g";
        }

        public static string AllowCallerHangupOnStar()
        {
            return "H";
        }

        public static string AllowCalleeHangupOnStar()
        {
            return "h";
        }

        public static string IgnoreForwardingRequests()
        {
            return "i";
        }

        public static string JumpToOnBusy()
        {
            return "j";
        }

        public static string AllowCallerToPark()
        {
            return "K";
        }

        public static string AllowCalleeToPark()
        {
            return "k";
        }

        public static string LimitAndWarn(int limit, int warnAt, int repeatEvery)
        {
            // All three values are in milliseconds, e.g. (60000, 10000, 5000) gives
            // "L(60000:10000:5000)".
            return string.Format("L({0}:{1}:{2})", limit, warnAt, repeatEvery);
        }

        public static string ExecuteMacroOnConnect(string macro)
        {
            return string.Format("M({0})", macro);
        }

        public static string UseMusicOnHold()
        {
            return "m";
        }

        public static string TurnOffCallScreening()
        {
            return "N";
        }

        /// <summary>
        /// The int is written as a number, e.g. 1 gives "n(1)".
        /// </summary>
        public static string PrivacyManagerIntroduction(int delete)
        {
            return string.Format("n({0})", delete);
        }

        public static string Mode(int mode)
        {
            return string.Format("O({0})", mode);
        }

        public static string UseV1CallerID()
        {
            return "o";
        }
    }
    /// <summary>
    /// Builds Dial argument strings in the order peer, timeout, options, url.
    /// </summary>
    public class DialHelper
    {
        public static ExecCommand Dial(string peer, int timeout,[Optional] string url ,[Optional]params string[] options)
        {
            string arguments;
            // A null options array drops both options and url, so a url is ignored unless options
            // are also given.
            if (options == null)
               arguments = string.Format("{0},{1}", peer, timeout);
            else
            if (url == null)
                arguments = string.Format("{0},{1},{2}", peer, timeout, string.Join("", options));
            else
                arguments = string.Format("{0},{1},{2},{3}", peer, timeout, string.Join("", options), url);
            // Returns the command without sending it; use the channel overload to get a status.
            return new ExecCommand("Dial", arguments);
        }

        /// <summary>
        /// Sends Dial, then reads DIALSTATUS; the order matters because the variable is only set
        /// once Dial has returned.
        /// </summary>
        public static DialStatus Dial(AGIChannel channel, string peer, int timeout, [Optional] string url, [Optional]params string[] options)
        {
            string arguments;
            if (options == null)
                arguments = string.Format("{0},{1}", peer, timeout);
            else if (url == null)
                arguments = string.Format("{0},{1},{2}", peer, timeout, string.Join("", options));
            else
                arguments = string.Format("{0},{1},{2},{3}", peer, timeout, string.Join("", options), url);

            channel.SendCommand(new ExecCommand("Dial", arguments));
            channel.SendCommand(new GetVariableCommand("DIALSTATUS"));            
            // Parsing ignores case; a reply not matching a DialStatus name throws
            // ArgumentException.
            return (DialStatus)Enum.Parse(typeof(DialStatus), channel.LastReply.Extra, true);
        }
    }
}
