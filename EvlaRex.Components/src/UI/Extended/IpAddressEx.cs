using System;
using System.Windows.Forms;

namespace Extended
{
    /// <summary>
    /// Entrada de una dirección IPv4 en cuatro campos de 0 a 255.
    /// </summary>
    public class IpAddressEx : UserControl
    {
        private readonly NumericUpDown[] _campos = new NumericUpDown[4];

        public IpAddressEx()
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
            for (int i = 0; i < _campos.Length; i++)
            {
                _campos[i] = new NumericUpDown { Maximum = 255, Width = 36 };
                panel.Controls.Add(_campos[i]);
            }
            Controls.Add(panel);
        }

        /// <summary>
        /// Pone la dirección escrita como "a.b.c.d". Un texto que no lo es deja los campos igual.
        /// </summary>
        public void SetIP(string ip)
        {
            string[] partes = (ip ?? string.Empty).Split('.');
            byte[] numeros = new byte[4];
            if (partes.Length != 4)
                return;
            for (int i = 0; i < 4; i++)
            {
                if (!byte.TryParse(partes[i].Trim(), out numeros[i]))
                    return;
            }
            for (int i = 0; i < 4; i++)
                _campos[i].Value = numeros[i];
        }

        /// <summary>
        /// La dirección como "a.b.c.d".
        /// </summary>
        public string GetIP()
        {
            return string.Format("{0}.{1}.{2}.{3}", GetIPnum(0), GetIPnum(1), GetIPnum(2), GetIPnum(3));
        }

        /// <summary>
        /// El número del campo indicado (0 es el primero).
        /// </summary>
        public byte GetIPnum(int campo)
        {
            return (byte)_campos[campo].Value;
        }
    }
}
