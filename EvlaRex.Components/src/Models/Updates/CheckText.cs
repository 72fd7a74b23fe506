using System.Xml.Serialization;

namespace EvlaRex.Components.Models.Updates
{
    /// <summary>
    /// Texto de una regla en un idioma (código de dos letras).
    /// </summary>
    public class CheckText
    {
        [XmlAttribute]
        public string Lang { get; set; }

        [XmlText]
        public string Text { get; set; }
    }
}
