/*
 * Abstract base for transfer builders that holds the target system and file type, and issues
 * random ids from one Random shared by every builder instance.
 */
using System;

namespace MireTro{

	public abstract class TransferenciasBuilder
    {
		private static readonly Random _random = new Random();
        public int CrearId()
        {
            return _random.Next();
        }

        public int IdSistema{ get; protected set; }
        public TipoArchivo Tipo{ get; protected set; }

        protected TransferenciasBuilder ()
        {
        }



    }

	
}
