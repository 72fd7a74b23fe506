/*
 * Holds a fixed catalog of three device types, each with a display name, default user, zone count
 * and relay count. The static constructor builds the shared array once. Lookup scans it by enum
 * value, and equality compares only that value.
 */
using System;
namespace EvlaRex.Components.Models
{
    public class TipoDispositivoInfo
    {
        static TipoDispositivoInfo[] _store;
        /// <summary>
        /// The private constructor limits instances to those made inside this class, so the catalog
        /// entries are the only ones.
        /// </summary>
        private TipoDispositivoInfo() { }
        static TipoDispositivoInfo()
        {
            TipoDispositivoInfo[] dispositivosDict = {
                                           new TipoDispositivoInfo() { Nombre ="ZSM-1000", Tipo=MireTro.TipoDispositivo.Zsm1000, NumeroZonas=1, NumeroReles=0, UsuarioPorDefecto="ZSM1000"},
                                           new TipoDispositivoInfo() { Nombre="ZSM-1050", Tipo=MireTro.TipoDispositivo.Zsm1050, NumeroZonas=4, NumeroReles=4, UsuarioPorDefecto="ZSM1050"},
                                           new TipoDispositivoInfo() { Nombre ="ZSM-1040",Tipo =MireTro.TipoDispositivo.Zsm1040, NumeroZonas=16, NumeroReles=4, UsuarioPorDefecto ="ZSM1040"}};
            _store = dispositivosDict;
        }
        #region Operadores
        public static bool operator ==(TipoDispositivoInfo a1, TipoDispositivoInfo a2)
        {
            // Two nulls compare equal, while a single null compares unequal, without dereferencing
            // either side.
            if (ReferenceEquals(a1, null) || ReferenceEquals(a2, null))
                return ReferenceEquals(a1, a2);
            // Name, counts and user are ignored, so equality rests on the enum value alone.
            return a1.Tipo == a2.Tipo;
        }
        public static bool operator !=(TipoDispositivoInfo a1, TipoDispositivoInfo a2)
        {
            return !(a1 == a2);
        }
        #endregion
        public string Nombre { get; private set; }
        public MireTro.TipoDispositivo Tipo { get; private set; }
        public string UsuarioPorDefecto{get;private set;}
        public int NumeroZonas { get; private set; }
        public int NumeroReles { get; private set; }
        public static TipoDispositivoInfo GetInfo(MireTro.TipoDispositivo tipo)
        {
            // The scan runs backwards, so if two entries shared a Tipo, the later one would be
            // returned.
            for (int i = _store.Length - 1; i >= 0; i--)
            {
                if (_store[i].Tipo == tipo)
                {
                    return _store[i];
                }
            }
            // An enum value with no catalog entry throws rather than returning null.
            throw new NotImplementedException("El tipo de dispositivo no tiene una descripcion");
        }
        /// <summary>
        /// Lists the entries in construction order: ZSM-1000, ZSM-1050, ZSM-1040.
        /// </summary>
        public static TipoDispositivoInfo[] TiposEnMercado { get { return _store; } }
    }
}
