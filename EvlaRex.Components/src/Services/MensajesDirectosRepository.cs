/*
 * Keeps each controller's direct messages as rows of the "directos" table in a shared dataset and
 * turns them either into info objects for display or into messages sent to a connected controller.
 * Reads join that table with the synchronized controllers of the controller repository and resolve
 * each row's file id through that controller's file reader. Writes find rows by controller id and
 * name, then accept, save and announce through one helper. Relays and zones are packed into 16-bit
 * columns on write and unpacked on read. Launching needs the controller to exist and be connected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvlaRex.Components.Models;
using EvlaRex.Components.Services.Lanzadores;
using MireTro;
using GalbeNor;

namespace EvlaRex.Components.Services
{
    public class MensajesDirectosRepository : IMensajesDirectosRepository, IMensajesDirectosLauncher
    {
        private ZsmDataSet _data;
        private ISistemasZsmRepository _sistemasRepository;
        /// <summary>
        /// Raised after each successful Nuevo, Actualizar or Borrar, only once the dataset has been
        /// saved.
        /// </summary>
        public event EventHandler MensajesChanged;


        public MensajesDirectosRepository(ISistemasZsmRepository sistemasRepo, ZsmDataSet data)
        {
            _sistemasRepository = sistemasRepo;
            _data = data;
        }


        /// <summary>
        /// The query is deferred, so it runs again on each enumeration; GetMensaje and
        /// MensajesPorSistema therefore see the current rows and file lists at the moment they
        /// enumerate.
        /// </summary>
        public IEnumerable<MensajeDirectoInfo> Mensajes
        {
            get
            {
                // Only synchronized controllers contribute messages, because each row's file is
                // resolved through that controller's file reader.
                var mensajes = _sistemasRepository.Cast<Wzsm1040>()
                    .Where(sistema => sistema.Sincronizado)
                    .SelectMany(
                        sistema => TablaDirectos.Select(string.Format("id_sistema={0}", sistema.ID)).Cast<DataRow>(),
                        (sistema, row) => GetMensajeDirectoInfo(row, sistema.LectorArchivos)
                    );
                return mensajes;
            }
        }

        private DataTable TablaDirectos
        {
            get { return _data.Tables["directos"]; }
        }


        /// <summary>
        /// A name that is not found does nothing: no row is removed, nothing is saved and no event
        /// is raised.
        /// </summary>
        public void Borrar(ushort idSistema, string nombre)
        {
            var row = GetMensajeDirectoRow(idSistema, nombre);
            if (null == row) return;

            TablaDirectos.Rows.Remove(row);
            AplicarCambiosYNotificar();
        }

        public MensajeDirectoInfo GetMensaje(ushort idSistema, string nombre)
        {
            // Throws if two messages share the same controller and name.
            return Mensajes.SingleOrDefault(m => m.IdSistema == idSistema && m.Nombre == nombre);
        }

        public void Nuevo(ushort idSistema, MensajeDirectoInfo data)
        {
            // Names must be unique for each controller; a duplicate is rejected before a row is
            // created.
            var existe = GetMensajeDirectoRow(idSistema, data.Nombre) != null;
            if (existe)
            {
                throw new ArgumentException("Ya existe un mensaje directo con el nombre " + data.Nombre, "data");
            }
            var row = TablaDirectos.NewRow();
            // FillRowWith resolves the file id and throws ZsmNotFoundException for an unknown
            // controller; because Rows.Add comes after it, no half-filled row enters the table.
            FillRowWith(row, idSistema, data);
            TablaDirectos.Rows.Add(row);
            AplicarCambiosYNotificar();
        }

        /// <summary>
        /// Every change is accepted, saved to XML and then announced, in that order, so listeners
        /// read data that is already saved.
        /// </summary>
        private void AplicarCambiosYNotificar()
        {
            TablaDirectos.AcceptChanges();
            _data.GuardaXml();
            if (MensajesChanged != null) MensajesChanged(this, EventArgs.Empty);
        }

        public void Actualizar(ushort idSistema, string nombre, MensajeDirectoInfo dataActualizada)
        {
            var row = GetMensajeDirectoRow(idSistema, nombre);
            if (null == row)
            {
                throw new ArgumentException("No existe directo con el nombre " + nombre + " para actualizar", "nombre");
            }
            // Renaming to a name held by another row fails, while keeping the same name passes
            // because the lookup returns this same row.
            var otra = GetMensajeDirectoRow(idSistema, dataActualizada.Nombre);
            if (null != otra && otra != row)
            {
                throw new ArgumentException("Ya existe un mensaje directo con el nombre " + dataActualizada.Nombre, "dataActualizada");
            }
            // The row is edited in place, so its changes are only committed by the AcceptChanges
            // in the helper.
            FillRowWith(row, idSistema, dataActualizada);
            AplicarCambiosYNotificar();
        }

        public IEnumerable<MensajeDirectoInfo> MensajesPorSistema(ushort idSistema)
        {
            return Mensajes.Where(d => d.IdSistema == idSistema);
        }

        private DataRow GetMensajeDirectoRow(ushort idSistema, string nombre)
        {
            // Single quotes are doubled to fit DataTable.Select filter syntax, so a name like it's
            // becomes the literal 'it''s' and cannot end the string early.
            var nombreEscapado = null == nombre ? null : nombre.Replace("'", "''");
            return TablaDirectos.Select(string.Format("id_sistema={0} AND nombre='{1}'", idSistema, nombreEscapado)).FirstOrDefault();
        }

        private void FillRowWith(DataRow row, ushort idSistema, MensajeDirectoInfo data)
        {
            row["id_sistema"] = idSistema;
            row["nombre"] = data.Nombre;
            // Looked up by file name and memory flag on the controller's file reader, giving -1
            // when no such file exists there.
            row["id_archivo"] = GetIdArchivoMensaje(idSistema, data.Archivo, data.MemoriaInterna);
            row["memoria_interna"] = data.MemoriaInterna;
            row["hay_limite_audio"] = data.DuracionLimiteAudio.HasValue;
            // Stored as whole seconds, so 90.7 s becomes 90; with no limit it stores 0 together
            // with the flag set to false.
            row["segundos_limite_audio"] = (uint) (data.DuracionLimiteAudio.HasValue ? (uint)data.DuracionLimiteAudio.Value.TotalSeconds : 0);
            // Only the first 16 entries are packed, so bit i holds relay or zone i; for example
            // [true,false,true] gives 5.
            row["reles"] = BitArrayToUInt16(data.Reles);
            row["zonas"] = BitArrayToUInt16(data.Zonas);
        }

        private static MensajeDirectoInfo GetMensajeDirectoInfo(DataRow row, ILectorArchivos lector)
        {
            var mensajeDirecto = new MensajeDirectoInfo {
                IdSistema = Convert.ToInt16(row["id_sistema"]),
                Nombre = Convert.ToString(row["nombre"])
            };
            var idArchivo = Convert.ToInt16(row["id_archivo"]);
            // If the file is no longer on the controller, the file name and memory are left unset.
            var archivo = lector.ArchivosMensaje.SingleOrDefault(a => a.IdArchivo == idArchivo);
            if (null != archivo)
            {
                mensajeDirecto.Archivo = archivo.Nombre;
                mensajeDirecto.MemoriaInterna = archivo.MemoriaInterna;
            }
            // Only the first 4 relay bits are read back; zones use all 16.
            var releActivosArray = ValueToBitArray(Convert.ToUInt16(row["reles"]), 4);
            for (int i = 0; i < releActivosArray.Length; i++)
            {
                mensajeDirecto.Reles[i] = releActivosArray[i];
            }
            var zonasActivosArray = ValueToBitArray(Convert.ToUInt16(row["zonas"]));
            for (int i = 0; i < zonasActivosArray.Length; i++)
            {
                mensajeDirecto.Zonas[i] = zonasActivosArray[i];
            }
            // The limit is applied only when both columns hold values and the flag is true.
            if (false == row.IsNull("hay_limite_audio") 
                && false == row.IsNull("segundos_limite_audio") 
                && Convert.ToBoolean(row["hay_limite_audio"]))
            {
                mensajeDirecto.DuracionLimiteAudio = TimeSpan.FromSeconds(Convert.ToInt32(row["segundos_limite_audio"]));
            }
            return mensajeDirecto;
        }

        /// <summary>
        /// Builds the launch message from the stored columns alone, so the saved file id is used as
        /// is and all 16 relay bits are unpacked, unlike the 4 read back into the info object;
        /// missing limit columns give no limit and 0 seconds.
        /// </summary>
        private static MensajeDirecto GetMensajeDirectoLanzable(DataRow row)
        {
            var mensajeDirecto = new MensajeDirecto
            {
                IDAudio = Convert.ToInt32(row["id_archivo"]),
                MemoriaInterna = Convert.ToBoolean(row["memoria_interna"]),
                HayLimiteAudio = false == row.IsNull("hay_limite_audio") && Convert.ToBoolean(row["hay_limite_audio"]),
                SegundosLimiteAudio = (row.IsNull("segundos_limite_audio") ? 0 : Convert.ToUInt32(row["segundos_limite_audio"])),
                Reles = ValueToBitArray(Convert.ToUInt16(row["reles"])),
                Zonas = ValueToBitArray(Convert.ToUInt16(row["zonas"]))
            };
            return mensajeDirecto;
        }

        /// <summary>
        /// Resolves the file id now from name and memory flag, so a message never saved can still
        /// be launched; the duration is cut to whole seconds the same way as FillRowWith, and the
        /// relay and zone arrays are passed through without packing.
        /// </summary>
        private MensajeDirecto GetMensajeDirectoLanzable(ushort idSistema, MensajeDirectoInfo directoInfo)
        {
            var directo = new MensajeDirecto
            {
                IDAudio = GetIdArchivoMensaje(idSistema, directoInfo.Archivo, directoInfo.MemoriaInterna),
                MemoriaInterna = directoInfo.MemoriaInterna,
                HayLimiteAudio = directoInfo.DuracionLimiteAudio.HasValue,
                SegundosLimiteAudio = (uint)(directoInfo.DuracionLimiteAudio.HasValue ? (uint)directoInfo.DuracionLimiteAudio.Value.TotalSeconds : 0),
                Reles = directoInfo.Reles,
                Zonas = directoInfo.Zonas
            };
            return directo;
        }

        /// <summary>
        /// An unknown controller throws, while an unknown file gives -1; if more than one file
        /// matches both name and memory flag, SingleOrDefault throws.
        /// </summary>
        private int GetIdArchivoMensaje(ushort idSistema, string nombre, bool memoriaInterna)
        {
            var sistema = _sistemasRepository.SistemaPorID(idSistema);
            if (null == sistema)
            {
                throw new ZsmNotFoundException(idSistema);
            }
            var archivo = sistema.LectorArchivos.ArchivosMensaje.SingleOrDefault(a => a.MemoriaInterna == memoriaInterna && a.Nombre == nombre);
            if (null == archivo)
            {
                // An unknown file is stored as -1 instead of failing.
                return -1;
            }
            return archivo.IdArchivo;
        }

        /// <summary>
        /// A one-bit mask moves left each step and result[i] is true when bit i is set; for example
        /// value 5 with size 4 gives [true, false, true, false].
        /// </summary>
        private static bool[] ValueToBitArray(ushort value, int size = 16)
        {
            var result = new bool[size];
            ushort power = 0x0001;

            for (int i = 0; i < size; ++i)
            {
                result[i] = (power & value) > 0;
                power <<= 1;
            }

            return result;
        }

        /// <summary>
        /// Entries past the sixteenth are ignored and a shorter array leaves the high bits at 0, so
        /// an empty array gives 0; for example [false, true, true] gives 6.
        /// </summary>
        private static UInt16 BitArrayToUInt16(bool[] valueArray)
        {
            ushort result = 0;
            ushort power = 0x0001;
            for (int i = 0; (i < 16 && i < valueArray.Length); ++i)
            {
                if (valueArray[i])
                {
                    result |= power;
                }
                power <<= 1;
            }
            return result;
        }

        public void LanzarMensajeDirectoGuardado(string nombre, ushort idSistema)
        {
            // Checked before the row lookup, so a disconnected controller throws even when the
            // message does not exist.
            var sistema = SistemaConectadoPorId(idSistema);
            var mensajeDirectoRow = GetMensajeDirectoRow(idSistema, nombre);
            if (null == mensajeDirectoRow)
            {
                // An unknown name returns quietly without sending, but only after the connection
                // check has passed.
                return;
            }
            var mensajeDirectoLanzable = GetMensajeDirectoLanzable(mensajeDirectoRow);
            sistema.EnviarMensajeDirecto(mensajeDirectoLanzable);
        }

        public void LanzarMensajeDirecto(MensajeDirectoInfo directo, ushort idSistema)
        {
            var sistema = this.SistemaConectadoPorId(idSistema);
            var mensaje = this.GetMensajeDirectoLanzable(idSistema, directo);
            sistema.EnviarMensajeDirecto(mensaje);
        }

        private Wzsm1040 SistemaConectadoPorId(ushort idSistema)
        {
            var system = _sistemasRepository.SistemaPorID(idSistema);
            // Not found and not connected give the same exception.
            if (null == system || EstadoConexion.Conectado != system.Estado)
            {
                throw new ZsmNotFoundException(idSistema);
            }
            return system;
        }
    }
}
