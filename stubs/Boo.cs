// Stands in for the runtimes of Boo and UnityScript, which the engine ships for the game's
// UnityScript files: only the two helpers those files call.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        /// <summary>UnityScript's + with a string: the two values joined as text.</summary>
        public static string op_Addition(object a, object b) =>
            Convert.ToString(a, CultureInfo.InvariantCulture) + Convert.ToString(b, CultureInfo.InvariantCulture);
    }
}

namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        /// <summary>The number the text reads, with a dot for decimals whatever the machine's culture.</summary>
        public static float parseFloat(string s) => float.Parse(s, CultureInfo.InvariantCulture);
    }
}
