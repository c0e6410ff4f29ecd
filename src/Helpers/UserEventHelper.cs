/*
 * Builds Exec commands for UserEvent; the field overload formats its pairs into a body and passes
 * it to the string overload.
 */
using System.Collections.Generic;
using System.Linq;
using AsterNET.FastAGI.Command;

namespace AsterNET.Extensions.FastAGI.Helpers
{
    public class UserEventHelper
    {
        public static ExecCommand UserEvent(string eventName, params KeyValuePair<string,string>[] fields)
        {
            // Each pair becomes "key:value", joined by commas, e.g. (a,1),(b,2) gives "a:1,b:2".
            return UserEvent(eventName, string.Join(",", fields.Select(x => x.Key + ":" + x.Value)));
        }

		public static ExecCommand UserEvent(string eventName, string body)
        {
            return new ExecCommand("UserEvent", string.Format("{0},{1}", eventName, body));
        }
    }
}
