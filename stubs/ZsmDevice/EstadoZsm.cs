// State of the ZsmDevice stand-in (see Program.cs), kept in <state folder>/estado.bin.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using MireTro;

namespace ZsmDevice
{
    [Serializable]
    public class EstadoZsm
    {
        public TipoDispositivo Tipo;
        public Version Version = new Version(1, 0);
        public string Mac;
        public TimeSpan DesfaseReloj;
        public ModoTransferencia ModoTransferencia = ModoTransferencia.Bloque;
        public ConfiguracionDispositivo Configuracion = new ConfiguracionDispositivo();
        public ConfiguracionZsm1050 Configuracion1050 = new ConfiguracionZsm1050();
        public ConfiguracionSip ConfiguracionSip = new ConfiguracionSip();
        public Alarma[] Alarmas = new Alarma[4];
        public List<MensajeProgramado> Mensajes = new List<MensajeProgramado>();
        public List<MensajeInstantaneo> Instantaneos = new List<MensajeInstantaneo>();
        public List<BotonAsignado> Botones = new List<BotonAsignado>();
        /// <summary>
        /// Id de cada archivo de audio por su path relativo a la carpeta de estado.
        /// </summary>
        public Dictionary<string, short> IdsArchivos = new Dictionary<string, short>();
        public short SiguienteIdArchivo = 1;

        public static EstadoZsm Nuevo(string nombre, string password, TipoDispositivo tipo, int puerto)
        {
            var estado = new EstadoZsm { Tipo = tipo, Mac = "02005A53" + (puerto & 0xFFFF).ToString("X4") };
            estado.Configuracion1050.Nombre = nombre;
            estado.Configuracion1050.PasswordRed = password;
            estado.Configuracion1050.EsDhcp = false;
            estado.Configuracion1050.Ip = "127.0.0.1";
            estado.Configuracion1050.MascaraRed = "255.0.0.0";
            estado.Configuracion1050.PuertaEnlace = "127.0.0.1";
            estado.Configuracion1050.PuertoComunicaciones = (ushort)puerto;
            estado.Configuracion.NombreEquipo = nombre;
            estado.Configuracion.PasswordRed = password;
            // No front-panel password yet: the settings form compares the old one with it.
            estado.Configuracion.PasswordFisico = "";
            estado.Configuracion.IP = new[] { 127, 0, 0, 1 };
            estado.Configuracion.MascaraRed = new[] { 255, 0, 0, 0 };
            estado.Configuracion.PuertaEnlace = new[] { 127, 0, 0, 1 };
            estado.Configuracion.PuertoComunicaciones = puerto;
            estado.Configuracion.PuertoTFTP = 69;
            estado.ReiniciarAlarmas();
            for (ushort boton = 0; boton < 4; boton++) estado.Botones.Add(BotonAsignado.CrearNoAsignado(boton));
            return estado;
        }

        public void ReiniciarAlarmas()
        {
            for (ushort i = 0; i < Alarmas.Length; i++) Alarmas[i] = new Alarma { Sensor = i };
        }

        public string NombreRed
        {
            get { return Tipo == TipoDispositivo.Zsm1040 ? Configuracion.NombreEquipo : Configuracion1050.Nombre; }
        }

        public string PasswordRed
        {
            get { return Tipo == TipoDispositivo.Zsm1040 ? Configuracion.PasswordRed : Configuracion1050.PasswordRed; }
        }

        public DateTime FechaHora
        {
            get { return DateTime.Now + DesfaseReloj; }
        }

        public static EstadoZsm Cargar(string path)
        {
            using (var archivo = File.OpenRead(path))
                return (EstadoZsm)new BinaryFormatter().Deserialize(archivo);
        }

        public void Guardar(string path)
        {
            using (var archivo = File.Create(path))
                new BinaryFormatter().Serialize(archivo, this);
        }
    }
}
