using System;
using System.IO;

namespace EvlaRex.Components.Loggers
{
    /// <summary>
    /// Registrador en texto plano: una línea por entrada, con la fecha y los valores separados por tabuladores.
    /// </summary>
    public class PlainTextLogWriter : BaseLogWriter
    {
        public PlainTextLogWriter(string nombre)
            : base(nombre)
        {
        }

        protected override string Extension
        {
            get { return ".log"; }
        }

        protected override void EscribirLinea(string path, string[] args)
        {
            File.AppendAllText(path, string.Format("{0:dd/MM/yyyy HH:mm:ss}\t{1}{2}", DateTime.Now, string.Join("\t", args), Environment.NewLine));
        }
    }
}
