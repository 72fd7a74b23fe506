/*
 * Exception for a system id with no match; Message is rebuilt from IdSistema on every read, since
 * the base gets no message.
 */
using System;

namespace MireTro
{
	public class ZsmNotFoundException : Exception
	{
        public int IdSistema { get; private set; }

		public ZsmNotFoundException (int id)
		{
            this.IdSistema = id;
		}
        public override string Message
        {
            get
            {
                return string.Format("No se pudo encontrar el sistema con id {0}", IdSistema);
            }
        }
	}
}
