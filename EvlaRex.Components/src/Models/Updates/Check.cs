using System.Xml.Serialization;

namespace EvlaRex.Components.Models.Updates
{
    /// <summary>
    /// Regla que se cumple cuando la versión actual es igual ("eq"), menor ("less") o mayor ("great")
    /// que Origin; Texts explica el motivo en cada idioma.
    /// </summary>
    public class Check
    {
        [XmlAttribute]
        public string Condition { get; set; }

        [XmlAttribute]
        public string Origin { get; set; }

        [XmlElement("Text")]
        public CheckText[] Texts { get; set; }
    }
}
