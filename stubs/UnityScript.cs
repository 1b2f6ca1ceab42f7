// Stands in for the runtime of UnityScript, which the engine ships for the game's UnityScript
// files: only the helper those files call.
using System.Globalization;

namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        /// <summary>The number the text reads, with a dot for decimals whatever the machine's culture.</summary>
        public static float parseFloat(string s) => float.Parse(s, CultureInfo.InvariantCulture);
    }
}
