using System.IO;
using System.Xml.Serialization;

namespace EvlaRex.Components.Models.Updates
{
    /// <summary>
    /// Lee la lista de reglas de actualización (raíz &lt;Updates&gt; con elementos &lt;Update&gt;).
    /// </summary>
    public static class UpdatesSerializer
    {
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(Update[]), new XmlRootAttribute("Updates"));

        public static Update[] Deserialize(TextReader reader)
        {
            return (Update[])Serializer.Deserialize(reader);
        }
    }
}
