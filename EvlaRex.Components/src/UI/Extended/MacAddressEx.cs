using System;
using System.Windows.Forms;

namespace Extended
{
    /// <summary>
    /// Entrada de una dirección MAC en seis campos de dos cifras hexadecimales.
    /// </summary>
    public class MacAddressEx : UserControl
    {
        private readonly TextBox[] _campos = new TextBox[6];

        public MacAddressEx()
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
            for (int i = 0; i < _campos.Length; i++)
            {
                _campos[i] = new TextBox { MaxLength = 2, Width = 30, CharacterCasing = CharacterCasing.Upper };
                panel.Controls.Add(_campos[i]);
            }
            Controls.Add(panel);
        }

        /// <summary>
        /// La MAC como doce cifras hexadecimales seguidas, sin separadores (p. ej. "0011223344AA").
        /// </summary>
        public string GetMAC()
        {
            string mac = string.Empty;
            foreach (TextBox campo in _campos)
                mac += campo.Text.Trim().PadLeft(2, '0');
            return mac;
        }
    }
}
