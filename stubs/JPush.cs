// Stand-in for the JPush Unity plug-in (JPush): its JSON helper.
using System.Collections.Generic;

namespace JPush
{
    public static class JsonHelper
    {
        /// <summary>Writes the list as a JSON array.</summary>
        public static string ToJson<T>(List<T> list)
        {
            return System.Text.Json.JsonSerializer.Serialize(list);
        }
    }
}
