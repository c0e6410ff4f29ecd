/*
 * Declares a helper class that has no members.
 */
using AsterNET.FastAGI.Command;

namespace AsterNET.Extensions.FastAGI.Helpers
{
    public class QueueHelper
    {
    }
}
