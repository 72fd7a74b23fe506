using System;
using System.Linq;
using MireTro;

namespace EvlaRex.Components.Models
{
    /// <summary>
    /// Pasa alarmas del dispositivo a modelos (con el nombre del audio) y de vuelta, buscando el
    /// archivo por nombre en el lector del dispositivo.
    /// </summary>
    public class AlarmaBuilder
    {
        private readonly ILectorArchivos _lectorArchivos;

        public AlarmaBuilder(ILectorArchivos lectorArchivos)
        {
            _lectorArchivos = lectorArchivos;
        }

        public AlarmaCompactable Build(Alarma alarma)
        {
            var archivo = alarma.AudioActivo
                ? _lectorArchivos.ArchivosAlarma.FirstOrDefault(a => a.IdArchivo == alarma.IDArchivo)
                : null;
            return new AlarmaCompactable
            {
                Activada = alarma.Activada,
                NumeroSensor = alarma.Sensor,
                Prioridad = alarma.Prioridad,
                Modo = alarma.Modo,
                EsDuracionAudio = alarma.DuracionAudio,
                DuracionAlarma = new TimeSpan(alarma.TiempoAlarma[0], alarma.TiempoAlarma[1], alarma.TiempoAlarma[2]),
                Reles = (bool[])alarma.RelesActivados.Clone(),
                // Las alarmas con zonas externas (ZSC) usan las 16; si no, las 4 internas.
                Zonas = (bool[])(alarma.Zonas.Any(z => z) ? alarma.Zonas : alarma.ZonasInternas).Clone(),
                UsaAudio = archivo != null,
                Audio = archivo?.Nombre
            };
        }

        public Alarma GetConfigurable(IAlarma alarma)
        {
            var resultado = new Alarma
            {
                HayAlarma = true,
                Activada = alarma.Activada,
                Sensor = Convert.ToUInt16(alarma.NumeroSensor),
                Prioridad = Convert.ToUInt16(alarma.Prioridad),
                Modo = ModoDeTipo(alarma.Tipo),
                DuracionAudio = alarma.Tipo == Enums.TipoAlarma.PulsoPorDuracionPista,
            };
            resultado.TiempoAlarma[0] = (short)alarma.DuracionAlarma.Hours;
            resultado.TiempoAlarma[1] = (short)alarma.DuracionAlarma.Minutes;
            resultado.TiempoAlarma[2] = (short)alarma.DuracionAlarma.Seconds;
            Copiar(alarma.Reles, resultado.RelesActivados);
            Copiar(alarma.Zonas, alarma.Zonas != null && alarma.Zonas.Length > resultado.ZonasInternas.Length ? resultado.Zonas : resultado.ZonasInternas);

            if (alarma.UsaAudio)
            {
                var archivo = _lectorArchivos.ArchivosAlarma.FirstOrDefault(a => a.Nombre == alarma.Audio);
                if (archivo != null)
                {
                    resultado.AudioActivo = true;
                    resultado.IDArchivo = (short)archivo.IdArchivo;
                    resultado.UbicacionAudio = archivo.MemoriaInterna;
                }
            }
            return resultado;
        }

        /// <summary>
        /// Copia de la configuración para otro sensor, con su propio estado de activación.
        /// </summary>
        public static IAlarma ClonarParaSensor(int indiceSensor, IAlarma alarma, bool activada)
        {
            return new AlarmaCompactable
            {
                Activada = activada,
                NumeroSensor = indiceSensor,
                Prioridad = alarma.Prioridad,
                Modo = ModoDeTipo(alarma.Tipo),
                EsDuracionAudio = alarma.Tipo == Enums.TipoAlarma.PulsoPorDuracionPista,
                DuracionAlarma = alarma.DuracionAlarma,
                Reles = alarma.Reles,
                Zonas = alarma.Zonas,
                UsaAudio = alarma.UsaAudio,
                Audio = alarma.Audio
            };
        }

        private static ModoAlarma ModoDeTipo(Enums.TipoAlarma tipo)
        {
            switch (tipo)
            {
                case Enums.TipoAlarma.Nivel: return ModoAlarma.Nivel;
                case Enums.TipoAlarma.Desactivador: return ModoAlarma.Desactivador;
                default: return ModoAlarma.Pulso;
            }
        }

        private static void Copiar(bool[] origen, bool[] destino)
        {
            if (origen == null) return;
            Array.Copy(origen, destino, Math.Min(origen.Length, destino.Length));
        }
    }
}
