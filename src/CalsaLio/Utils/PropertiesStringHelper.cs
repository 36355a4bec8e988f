using System.Linq;

namespace CalsaLio.Utils
{
    /// <summary>
    /// ToString lists each public property as "Name: value", one a line.
    /// </summary>
    public abstract class PropertiesStringHelper
    {
        public override string ToString()
        {
            return string.Join("\n", GetType().GetProperties().Select(p => $"{p.Name}: {p.GetValue(this)}"));
        }
    }
}
