// ZsmDevice stand-in (see Program.cs): the device itself. Tests start it in-process with Start/Stop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using MireTro;

namespace ZsmDevice
{
    /// <summary>
    /// Un sistema ZSM simulado: escucha en 127.0.0.1, atiende a un cliente a la vez y contesta cada
    /// peticion con su estado, que guarda en la carpeta de estado.
    /// </summary>
    public partial class DispositivoZsm
    {
        static readonly Regex PatronActualizacion = new Regex(@"^ZSM(?:1000-|1040-)?(\d\d\d)_(\d\d)\.upd$");

        readonly string _dir;
        readonly string _pathEstado;
        readonly object _bloqueo = new object();
        int _puerto;
        EstadoZsm _estado;
        TcpListener _escucha;
        CanalZsm _cliente;
        Timer _reloj;
        MensajeDirecto _directo;
        Timer _finDirecto;
        IteracionMensajeProgramado _mensajeSonando;
        DateTime _ultimaComprobacion;

        public DispositivoZsm(int puerto, string dirEstado, string nombre, string password, TipoDispositivo tipo = TipoDispositivo.Zsm1050)
        {
            _puerto = puerto;
            _dir = Path.GetFullPath(dirEstado);
            Directory.CreateDirectory(_dir);
            _pathEstado = Path.Combine(_dir, "estado.bin");
            _estado = File.Exists(_pathEstado) ? EstadoZsm.Cargar(_pathEstado) : EstadoZsm.Nuevo(nombre, password, tipo, puerto);
            Guardar();
        }

        /// <summary>
        /// Puerto en que escucha (el elegido por el sistema si se pidio el 0).
        /// </summary>
        public int Puerto
        {
            get { return _puerto; }
        }

        public Version Version
        {
            get { return _estado.Version; }
        }

        public void Start()
        {
            _escucha = new TcpListener(IPAddress.Loopback, _puerto);
            _escucha.Start();
            _puerto = ((IPEndPoint)_escucha.LocalEndpoint).Port;
            _ultimaComprobacion = _estado.FechaHora;
            _reloj = new Timer(_ => ComprobarMensajes(), null, 1000, 1000);
            new Thread(Escuchar) { IsBackground = true, Name = "ZsmDevice " + _puerto }.Start();
            Iniciado?.Invoke();
        }

        public void Stop()
        {
            _reloj?.Dispose();
            _escucha?.Stop();
            SoltarCliente();
        }

        void Escuchar()
        {
            try
            {
                while (true)
                {
                    var cliente = _escucha.AcceptTcpClient();
                    new Thread(() => Atender(new CanalZsm(cliente))) { IsBackground = true }.Start();
                }
            }
            catch (Exception)
            {
                // Stop cierra la escucha.
            }
        }

        /// <summary>
        /// La primera peticion de un cliente es el login; despues se contestan sus peticiones hasta
        /// que se va.
        /// </summary>
        void Atender(CanalZsm canal)
        {
            try
            {
                var login = (PeticionZsm)canal.Recibir();
                var error = ErrorConexion.Ninguno;
                lock (_bloqueo)
                {
                    if (login.Operacion != OperacionZsm.Login || (string)login.Argumentos[0] != _estado.NombreRed || (string)login.Argumentos[1] != _estado.PasswordRed)
                        error = ErrorConexion.LOGIN_FALLADO;
                    else if (_cliente != null)
                        error = ErrorConexion.ConexionOcupada;
                    else
                        _cliente = canal;
                }
                canal.Enviar(new RespuestaZsm { Id = login.Id, Ok = error == ErrorConexion.Ninguno, Error = error });
                if (error != ErrorConexion.Ninguno)
                {
                    canal.Dispose();
                    return;
                }

                while (true)
                {
                    var peticion = (PeticionZsm)canal.Recibir();
                    var respuesta = new RespuestaZsm { Id = peticion.Id, Ok = true };
                    Action despues = null;
                    try
                    {
                        lock (_bloqueo)
                        {
                            respuesta.Resultado = Contestar(peticion.Operacion, peticion.Argumentos ?? new object[0], ref despues);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Tambien un archivo o carpeta que no existe (IOException): se rechaza la
                        // peticion, el cliente sigue conectado.
                        Console.Error.WriteLine("ZsmDevice: {0} rechazada: {1}", peticion.Operacion, ex.Message);
                        respuesta.Ok = false;
                    }
                    canal.Enviar(respuesta);
                    despues?.Invoke();
                }
            }
            catch (Exception)
            {
                // El cliente se ha ido o se ha soltado.
            }
            lock (_bloqueo)
            {
                if (_cliente == canal) _cliente = null;
            }
            canal.Dispose();
        }

        /// <summary>
        /// Cierra la conexion del cliente actual, como al reiniciar el sistema.
        /// </summary>
        void SoltarCliente()
        {
            CanalZsm cliente;
            lock (_bloqueo)
            {
                cliente = _cliente;
                _cliente = null;
            }
            cliente?.Dispose();
        }

        void Avisar(TipoEventoZsm tipo, object dato)
        {
            var cliente = _cliente;
            try
            {
                cliente?.Enviar(new EventoZsm { Tipo = tipo, Dato = dato });
            }
            catch (Exception)
            {
                // El cliente se ha ido.
            }
        }

        void Guardar()
        {
            _estado.Guardar(_pathEstado);
        }

        /// <summary>
        /// Contesta una peticion con el estado. Lo que haya que hacer despues de contestar
        /// (avisos, reinicio) va en despues.
        /// </summary>
        object Contestar(OperacionZsm operacion, object[] a, ref Action despues)
        {
            switch (operacion)
            {
                case OperacionZsm.LeerInfo:
                    return new InfoZsm
                    {
                        Tipo = _estado.Tipo,
                        Version = _estado.Version,
                        Mac = _estado.Mac,
                        NumeroZonas = _estado.Tipo == TipoDispositivo.Zsm1040 ? 16 : 4,
                        NumeroReles = 4,
                        ZonasZSC = false,
                        FechaHora = _estado.FechaHora,
                        ModoTransferencia = _estado.ModoTransferencia,
                        EstadoSip = _estado.ConfiguracionSip.Activado ? EstadoSip.Registrado : EstadoSip.Desconectado,
                        LlamandoSip = false,
                    };

                // Configuracion
                case OperacionZsm.LeerConfiguracion:
                    return _estado.Configuracion;
                case OperacionZsm.LeerConfiguracionZsm1050:
                    return _estado.Configuracion1050;
                case OperacionZsm.LeerConfiguracionSip:
                    return _estado.ConfiguracionSip;
                case OperacionZsm.GuardarConfiguracion:
                    _estado.Configuracion = (ConfiguracionDispositivo)a[0];
                    Guardar();
                    return null;
                case OperacionZsm.GuardarConfiguracionZsm1050:
                    _estado.Configuracion1050 = (ConfiguracionZsm1050)a[0];
                    Guardar();
                    return null;
                case OperacionZsm.GuardarConfiguracionSip:
                    {
                        var sip = (ConfiguracionSip)a[0];
                        bool cambioEstado = sip.Activado != _estado.ConfiguracionSip.Activado;
                        _estado.ConfiguracionSip = sip;
                        Guardar();
                        if (cambioEstado)
                            despues = () => Avisar(TipoEventoZsm.EstadoSipCambio, sip.Activado ? EstadoSip.Registrado : EstadoSip.Desconectado);
                        return null;
                    }
                case OperacionZsm.CambiarModoTransferencia:
                    _estado.ModoTransferencia = (ModoTransferencia)a[0];
                    Guardar();
                    return null;

                // Reloj y sistema
                case OperacionZsm.SincHoraFecha:
                    _estado.DesfaseReloj = (DateTime)a[0] - DateTime.Now;
                    _ultimaComprobacion = _estado.FechaHora;
                    Guardar();
                    despues = () => Avisar(TipoEventoZsm.HoraActualizada, _estado.FechaHora);
                    return null;
                case OperacionZsm.ResetSistema:
                case OperacionZsm.Reiniciar:
                    despues = Reiniciar;
                    return null;
                case OperacionZsm.CancelaEvento:
                    despues = () => { PararDirecto(); PararMensaje(); };
                    return null;

                // Alarmas
                case OperacionZsm.LeerAlarmas:
                    return _estado.Alarmas;
                case OperacionZsm.GuardarAlarma:
                    {
                        var alarma = (Alarma)a[0];
                        if (alarma.Sensor >= _estado.Alarmas.Length) throw new ArgumentOutOfRangeException("Sensor");
                        _estado.Alarmas[alarma.Sensor] = alarma;
                        Guardar();
                        return null;
                    }
                case OperacionZsm.CancelarAlarma:
                    return null;

                // Mensajes programados
                case OperacionZsm.LeerMensajes:
                    return _estado.Mensajes.OrderBy(m => m.PosicionMensaje).ToArray();
                case OperacionZsm.NuevoMensaje:
                    {
                        var mensaje = (MensajeProgramado)a[0];
                        var posicion = Enumerable.Range(0, Constants.LimiteMensajes).First(p => _estado.Mensajes.All(m => m.PosicionMensaje != p));
                        mensaje.PosicionMensaje = posicion;
                        _estado.Mensajes.Add(mensaje);
                        Guardar();
                        // The list goes first, so a client that follows the next messages already
                        // knows the new one.
                        var lista = _estado.Mensajes.OrderBy(m => m.PosicionMensaje).ToArray();
                        despues = () => { Avisar(TipoEventoZsm.CambioMensajes, lista); Avisar(TipoEventoZsm.CambioProximosMensajes, null); };
                        return (short)posicion;
                    }
                case OperacionZsm.EditarMensaje:
                    {
                        var mensaje = (MensajeProgramado)a[0];
                        var posicion = (int)a[1];
                        var indice = _estado.Mensajes.FindIndex(m => m.PosicionMensaje == posicion);
                        if (indice < 0) throw new ArgumentException("No hay mensaje en " + posicion);
                        mensaje.PosicionMensaje = posicion;
                        _estado.Mensajes[indice] = mensaje;
                        Guardar();
                        return (short)posicion;
                    }
                case OperacionZsm.BorrarMensaje:
                    {
                        var posicion = (short)a[0];
                        if (_estado.Mensajes.RemoveAll(m => m.PosicionMensaje == posicion) == 0) throw new ArgumentException("No hay mensaje en " + posicion);
                        Guardar();
                        return posicion;
                    }
                case OperacionZsm.CancelarMensaje:
                    despues = PararMensaje;
                    return null;
                case OperacionZsm.LeerProximosMensajes:
                    return ProximosMensajes((int)a[0]);
                case OperacionZsm.LeerMensajeSonando:
                    return _mensajeSonando;

                // Instantaneos
                case OperacionZsm.LeerInstantaneos:
                    return _estado.Instantaneos.OrderBy(i => i.ID).ToArray();
                case OperacionZsm.CrearInstantaneo:
                    {
                        // El cliente elige el ID (el que teclea el pupitre para lanzarlo).
                        var instantaneo = (MensajeInstantaneo)a[0];
                        if (instantaneo.ID < 0 || _estado.Instantaneos.Any(x => x.ID == instantaneo.ID)) throw new ArgumentException("ID ocupado " + instantaneo.ID);
                        _estado.Instantaneos.Add(instantaneo);
                        Guardar();
                        return instantaneo.ID;
                    }
                case OperacionZsm.BorrarInstantaneo:
                    {
                        var id = (short)a[0];
                        if (_estado.Instantaneos.RemoveAll(i => i.ID == id) == 0) throw new ArgumentException("No hay instantaneo " + id);
                        Guardar();
                        return id;
                    }

                // Directos
                case OperacionZsm.EnviarDirecto:
                    {
                        if (_directo != null) throw new InvalidOperationException("Ya hay un directo");
                        var directo = (MensajeDirecto)a[0];
                        _directo = directo;
                        var duracion = directo.HayLimiteAudio ? (int)directo.SegundosLimiteAudio * 1000 : 1000;
                        despues = () =>
                        {
                            Avisar(TipoEventoZsm.DirectoPreparandose, null);
                            Avisar(TipoEventoZsm.DirectoIniciado, directo);
                            _finDirecto = new Timer(_ => PararDirecto(), null, duracion, Timeout.Infinite);
                        };
                        return null;
                    }
                case OperacionZsm.CancelarDirecto:
                    if (_directo == null) throw new InvalidOperationException("No hay directo");
                    despues = PararDirecto;
                    return null;

                // Archivos
                case OperacionZsm.LeerArchivos:
                    return Archivos().Where(x => x.Tipo == (TipoArchivo)a[0]).ToArray();
                case OperacionZsm.LeerDirectorios:
                    return Directorios();
                case OperacionZsm.CrearDirectorio:
                    Directory.CreateDirectory(Path.Combine(CarpetaTipo(TipoArchivo.MusicaFondo), Nombre((string)a[0])));
                    despues = AvisarArchivos;
                    return null;
                case OperacionZsm.RenombrarDirectorio:
                    {
                        var bgm = CarpetaTipo(TipoArchivo.MusicaFondo);
                        Directory.Move(Path.Combine(bgm, Nombre((string)a[0])), Path.Combine(bgm, Nombre((string)a[1])));
                        despues = AvisarArchivos;
                        return null;
                    }
                case OperacionZsm.BorrarDirectorio:
                    {
                        var carpeta = Path.Combine(CarpetaTipo(TipoArchivo.MusicaFondo), Nombre((string)a[0]));
                        if (!Directory.Exists(carpeta)) return RazonFalloBorrado.NoExiste;
                        if (Directory.EnumerateFileSystemEntries(carpeta).Any()) return RazonFalloBorrado.EnUso;
                        Directory.Delete(carpeta);
                        despues = AvisarArchivos;
                        return RazonFalloBorrado.BorradoOk;
                    }
                case OperacionZsm.BorrarArchivo:
                    {
                        var tipo = (TipoArchivo)a[0];
                        var path = PathArchivo(tipo, (string)a[1]);
                        if (!File.Exists(path)) return RazonFalloBorrado.NoExiste;
                        if (EnUso(tipo, path)) return RazonFalloBorrado.EnUso;
                        File.Delete(path);
                        despues = AvisarArchivos;
                        return RazonFalloBorrado.BorradoOk;
                    }
                case OperacionZsm.EscribirArchivo:
                    {
                        var tipo = (TipoArchivo)a[0];
                        var path = PathArchivo(tipo, (string)a[1] + "/" + (string)a[2]);
                        var posicion = (int)a[3];
                        var bloque = (byte[])a[4];
                        Directory.CreateDirectory(Path.GetDirectoryName(path));
                        using (var archivo = new FileStream(path + ".part", posicion == 0 ? FileMode.Create : FileMode.Open))
                        {
                            archivo.Position = posicion;
                            archivo.Write(bloque, 0, bloque.Length);
                        }
                        if ((bool)a[5])
                        {
                            if (File.Exists(path)) File.Delete(path);
                            File.Move(path + ".part", path);
                            despues = AvisarArchivos;
                        }
                        return null;
                    }
                case OperacionZsm.LeerArchivo:
                    {
                        var path = PathArchivo((TipoArchivo)a[0], (string)a[1] + "/" + (string)a[2]);
                        var posicion = (long)a[3];
                        using (var archivo = File.OpenRead(path))
                        {
                            archivo.Position = posicion;
                            var bloque = new byte[Math.Min((int)a[4], archivo.Length - posicion)];
                            archivo.Read(bloque, 0, bloque.Length);
                            return new object[] { archivo.Length, bloque };
                        }
                    }

                // Actualizacion
                case OperacionZsm.EnviarActualizacion:
                    {
                        var nombre = (string)a[0];
                        var bloque = (byte[])a[1];
                        var path = Path.Combine(_dir, "actualizacion.part");
                        using (var archivo = new FileStream(path, FileMode.Append))
                            archivo.Write(bloque, 0, bloque.Length);
                        if (!(bool)a[2]) return "";
                        var longitud = new FileInfo(path).Length;
                        File.Delete(path);
                        var version = PatronActualizacion.Match(nombre);
                        if (!version.Success) return "error";
                        if (longitud == 0) return "crc";
                        _estado.Version = new Version(int.Parse(version.Groups[1].Value), int.Parse(version.Groups[2].Value));
                        Guardar();
                        despues = Reiniciar;
                        return "ok";
                    }

                // Formateo, reproductor y botones
                case OperacionZsm.Formatear:
                    {
                        var fabrica = (bool)a[0];
                        foreach (var tipo in new[] { TipoArchivo.Mensaje, TipoArchivo.Alarma, TipoArchivo.MusicaFondo, TipoArchivo.NoAplicable })
                        {
                            var carpeta = CarpetaTipo(tipo);
                            if (Directory.Exists(carpeta)) Directory.Delete(carpeta, true);
                        }
                        _estado.Mensajes.Clear();
                        _estado.Instantaneos.Clear();
                        _estado.IdsArchivos.Clear();
                        _estado.ReiniciarAlarmas();
                        if (fabrica)
                        {
                            var nuevo = EstadoZsm.Nuevo(_estado.NombreRed, _estado.PasswordRed, _estado.Tipo, _puerto);
                            nuevo.Version = _estado.Version;
                            _estado = nuevo;
                        }
                        Guardar();
                        despues = () => { Avisar(TipoEventoZsm.Reiniciando, true); Reiniciar(); };
                        return null;
                    }
                case OperacionZsm.Reproducir:
                    {
                        var directorio = (string)a[0];
                        var nombre = (string)a[1];
                        var pista = Archivos().FirstOrDefault(x => x.Tipo == TipoArchivo.MusicaFondo && x.Directorio == directorio && x.Nombre == nombre);
                        if (pista == null) throw new FileNotFoundException(nombre);
                        despues = () => Avisar(TipoEventoZsm.PistaActualCambio, pista);
                        return null;
                    }
                case OperacionZsm.PararReproduccion:
                    despues = () => Avisar(TipoEventoZsm.PistaActualCambio, null);
                    return null;
                case OperacionZsm.LeerBotones:
                    return _estado.Botones.ToArray();
                case OperacionZsm.VincularBoton:
                case OperacionZsm.DesvincularBoton:
                    {
                        var numero = (ushort)a[0];
                        _estado.Botones.RemoveAll(b => b.Numero == numero);
                        _estado.Botones.Add(operacion == OperacionZsm.VincularBoton
                            ? new BotonAsignado((string)a[2], numero, (MedioAsignado)a[1])
                            : BotonAsignado.CrearNoAsignado(numero));
                        _estado.Botones.Sort((x, y) => x.Numero.CompareTo(y.Numero));
                        Guardar();
                        var botones = _estado.Botones.ToArray();
                        despues = () => Avisar(TipoEventoZsm.AsignacionesChanged, botones);
                        return null;
                    }
            }
            throw new NotSupportedException(operacion.ToString());
        }

        void Reiniciar()
        {
            PararDirecto();
            SoltarCliente();
            Iniciado?.Invoke();
        }

        #region Archivos

        string CarpetaTipo(TipoArchivo tipo)
        {
            switch (tipo)
            {
                case TipoArchivo.Mensaje: return Path.Combine(_dir, "mensajes");
                case TipoArchivo.Alarma: return Path.Combine(_dir, "alarmas");
                case TipoArchivo.MusicaFondo: return Path.Combine(_dir, "bgm");
            }
            // Sin tipo (ZSM-1040): su unica memoria, que el cliente lista como la de mensajes.
            return Path.Combine(_dir, "mensajes");
        }

        /// <summary>
        /// Solo el nombre: un path remoto no puede salir de la carpeta de estado.
        /// </summary>
        static string Nombre(string nombre)
        {
            nombre = Path.GetFileName(nombre.Trim('/', '\\'));
            if (string.IsNullOrEmpty(nombre) || nombre == "..") throw new ArgumentException("Nombre no valido");
            return nombre;
        }

        /// <summary>
        /// Path local de "/directorio/nombre" (o "/nombre") de un tipo.
        /// </summary>
        string PathArchivo(TipoArchivo tipo, string pathRemoto)
        {
            var partes = pathRemoto.Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries);
            var carpeta = CarpetaTipo(tipo);
            if (partes.Length > 1) carpeta = Path.Combine(carpeta, Nombre(partes[partes.Length - 2]));
            return Path.Combine(carpeta, Nombre(partes[partes.Length - 1]));
        }

        string[] Directorios()
        {
            var bgm = CarpetaTipo(TipoArchivo.MusicaFondo);
            if (!Directory.Exists(bgm)) return new string[0];
            return Directory.GetDirectories(bgm).Select(Path.GetFileName).OrderBy(d => d, StringComparer.Ordinal).ToArray();
        }

        ArchivoRemoto[] Archivos()
        {
            var lista = new List<ArchivoRemoto>();
            var directorios = Directorios().ToList();
            foreach (var tipo in new[] { TipoArchivo.Mensaje, TipoArchivo.Alarma, TipoArchivo.MusicaFondo })
            {
                var carpeta = CarpetaTipo(tipo);
                if (!Directory.Exists(carpeta)) continue;
                foreach (var path in Directory.GetFiles(carpeta, "*", SearchOption.AllDirectories).Where(p => !p.EndsWith(".part")).OrderBy(p => p, StringComparer.Ordinal))
                {
                    var relativo = path.Substring(_dir.Length + 1).Replace('\\', '/');
                    short id;
                    if (!_estado.IdsArchivos.TryGetValue(relativo, out id))
                    {
                        id = _estado.SiguienteIdArchivo++;
                        _estado.IdsArchivos[relativo] = id;
                        Guardar();
                    }
                    var directorio = tipo == TipoArchivo.MusicaFondo ? Path.GetFileName(Path.GetDirectoryName(path)) : "";
                    if (tipo == TipoArchivo.MusicaFondo && Path.GetDirectoryName(path) == carpeta) directorio = "";
                    lista.Add(new ArchivoRemoto
                    {
                        IdArchivo = id,
                        MemoriaInterna = true,
                        Tipo = tipo,
                        Nombre = Path.GetFileName(path),
                        Directorio = directorio,
                        IdDirectorio = directorios.IndexOf(directorio),
                    });
                }
            }
            return lista.ToArray();
        }

        /// <summary>
        /// Un archivo que usa una alarma o un mensaje programado no se puede borrar.
        /// </summary>
        bool EnUso(TipoArchivo tipo, string path)
        {
            var archivo = Archivos().FirstOrDefault(x => PathArchivo(x.Tipo, x.Directorio + "/" + x.Nombre) == path);
            if (archivo == null) return false;
            return _estado.Alarmas.Any(x => x.HayAlarma && x.AudioActivo && x.IDArchivo == archivo.IdArchivo)
                || _estado.Mensajes.Any(m => m.IDArchivo == archivo.IdArchivo);
        }

        void AvisarArchivos()
        {
            object[] dato;
            lock (_bloqueo) dato = new object[] { Archivos(), Directorios() };
            Avisar(TipoEventoZsm.CambioSistemaArhivos, dato);
        }

        #endregion

        #region Reproduccion de mensajes

        void PararDirecto()
        {
            _finDirecto?.Dispose();
            _finDirecto = null;
            if (_directo == null) return;
            _directo = null;
            Avisar(TipoEventoZsm.DirectoTerminado, null);
        }

        void PararMensaje()
        {
            if (_mensajeSonando == null) return;
            _mensajeSonando = null;
            Avisar(TipoEventoZsm.MensajeParado, null);
        }

        /// <summary>
        /// Cada segundo: si en el reloj del sistema ha llegado la hora de un mensaje programado,
        /// suena (MensajeSonando) y se para al segundo siguiente (MensajeParado).
        /// </summary>
        void ComprobarMensajes()
        {
            IteracionMensajeProgramado toca;
            lock (_bloqueo)
            {
                var ahora = _estado.FechaHora;
                var desde = _ultimaComprobacion;
                _ultimaComprobacion = ahora;
                if (_mensajeSonando != null)
                {
                    toca = null;
                }
                else
                {
                    toca = Iteraciones(desde).TakeWhile(i => Hora(desde, i) <= ahora).FirstOrDefault();
                }
            }
            if (_mensajeSonando != null)
            {
                PararMensaje();
                Avisar(TipoEventoZsm.CambioProximosMensajes, null);
                return;
            }
            if (toca != null)
            {
                _mensajeSonando = toca;
                Avisar(TipoEventoZsm.MensajeSonando, toca);
            }
        }

        IteracionMensajeProgramado[] ProximosMensajes(int maximo)
        {
            return Iteraciones(_estado.FechaHora).Take(maximo).ToArray();
        }

        static DateTime Hora(DateTime dia, IteracionMensajeProgramado iteracion)
        {
            return dia.Date.AddHours(iteracion.HoraReproduccion[0]).AddMinutes(iteracion.HoraReproduccion[1]).AddSeconds(iteracion.HoraReproduccion[2]);
        }

        /// <summary>
        /// Reproducciones de hoy posteriores a desde, en orden: la hora de inicio de cada mensaje
        /// del dia y, si tiene ciclo, cada ciclo hasta la hora de fin.
        /// </summary>
        IEnumerable<IteracionMensajeProgramado> Iteraciones(DateTime desde)
        {
            var dia = (byte)(1 << (int)desde.DayOfWeek);
            var lista = new List<Tuple<DateTime, MensajeProgramado>>();
            foreach (var m in _estado.Mensajes)
            {
                if (m.DiasSemana != 0 && (m.DiasSemana & dia) == 0) continue;
                if (m.HayLimiteFecha)
                {
                    var inicio = new DateTime(MensajeProgramado.ANNO_BASE + m.FechaInicio[2], Math.Max(1, m.FechaInicio[1]), Math.Max(1, m.FechaInicio[0]));
                    var fin = new DateTime(MensajeProgramado.ANNO_BASE + m.FechaFin[2], Math.Max(1, m.FechaFin[1]), Math.Max(1, m.FechaFin[0]));
                    if (desde.Date < inicio || desde.Date > fin) continue;
                }
                var hora = desde.Date + new TimeSpan(m.HoraInicio[0], m.HoraInicio[1], m.HoraInicio[2]);
                var horaFin = desde.Date + new TimeSpan(m.HoraFin[0], m.HoraFin[1], m.HoraFin[2]);
                var ciclo = new TimeSpan(m.Ciclo[0], m.Ciclo[1], m.Ciclo[2]);
                do
                {
                    if (hora > desde) lista.Add(Tuple.Create(hora, m));
                    hora += ciclo;
                }
                while (m.HayCiclo && ciclo > TimeSpan.Zero && hora <= horaFin);
            }
            return lista.OrderBy(t => t.Item1).ThenBy(t => t.Item2.Prioridad).Select(t => new IteracionMensajeProgramado
            {
                HayMensajeGuardado = true,
                Nombre = t.Item2.Nombre,
                MemoriaInterna = t.Item2.MemoriaInterna,
                IDArchivo = t.Item2.IDArchivo,
                Prioridad = t.Item2.Prioridad,
                HayRelesActivados = t.Item2.HayRelesActivados,
                HoraReproduccion = new[] { t.Item1.Hour, t.Item1.Minute, t.Item1.Second },
                HoraEncendidoAmpli = new[] { t.Item1.Hour, t.Item1.Minute, t.Item1.Second },
                Zonas = t.Item2.Zonas,
                ZonasInternas = t.Item2.ZonasInternas,
                RelesActivados = t.Item2.RelesActivados,
            });
        }

        #endregion
    }
}
