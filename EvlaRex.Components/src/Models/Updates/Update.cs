using System.Xml.Serialization;

namespace EvlaRex.Components.Models.Updates
{
    /// <summary>
    /// Reglas para actualizar a la versión Target (y a las siguientes si IncludeNextVersions).
    /// </summary>
    public class Update
    {
        [XmlAttribute]
        public string Target { get; set; }

        [XmlAttribute]
        public bool IncludeNextVersions { get; set; }

        [XmlArrayItem("Check")]
        public Check[] Errors { get; set; }

        [XmlArrayItem("Check")]
        public Check[] Warnings { get; set; }
    }
}
