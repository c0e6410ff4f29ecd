using System.Linq;
using AsterNET.FastAGI.Command;
using AsterNET.FastAGI;
using System.Reflection;

namespace AsterNET.Extensions.FastAGI.ExtensionMethods
{
    /// <summary>
    /// Reflection helpers for reading members that are not public.
    /// </summary>
    public static class ExtensionMethodHelpers
    {
        /// <summary>
        /// returns a prop from a non public object
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static T GetPrivateProperty<T>(this object obj,string name)
        {
            // Uses the runtime type, so properties declared on the actual subclass are found.
            var t = obj.GetType();
            // Only non-public instance properties match; a missing name gives null and the next
            // line then throws.
            var property = t.GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic);
            // The cast throws if the property value is not of type T.
            return (T)property.GetValue(obj, null);
        } 
    }
}
