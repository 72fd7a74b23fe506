/*
 * Maps rows of the "sistemas" table in the ZsmDataSet resolved through ServiceLocator to
 * AccesoInfo objects and back. Lookups build DataTable.Select filter expressions, and CrearInfo
 * turns the first matching row into an AccesoInfo. Writes copy an AccesoInfo onto a row with
 * FillRow. Actualizar, Borrar and Crear each end with AcceptChanges on the whole dataset and then
 * GuardaXml, so every change is committed as soon as it is made.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvlaRex.Components.Models;
using MireTro;
using EvlaRex.Components.Services.Lanzadores;
using GalbeNor;

namespace EvlaRex.Components.Services
{
    public class AccesosRepository : IAccesosRepository
    {
        private readonly DataTable _tablaSistemas;
        private readonly ZsmDataSet _dataset;

        public AccesosRepository()
        {
            _dataset = ServiceLocator.Resolve<ZsmDataSet>();
            _tablaSistemas = _dataset.Tables["sistemas"];
        }

        #region IAccessoRepository Members

        public IEnumerable<AccesoInfo> Accesos
        {
            get
            {
                // The query is deferred, so rows are read and converted each time the sequence is
                // enumerated and reflect the table at that moment.
                return _tablaSistemas.Rows.Cast<DataRow>().Select(row => CrearInfo(row));
            }
        }

        public AccesoInfo AccesoPorId(int id)
        {
            // Returns null when no row matches, because SelectRow yields null and CrearInfo passes
            // it through.
            return CrearInfo(SelectRow(string.Format("id={0}", id)));
        }

        public AccesoInfo AccesoPorMac(String mac)
        {
            // The value is quoted and its apostrophes are doubled, so a mac of A'B gives the
            // filter mac='A''B'. A null mac adds nothing to the string and therefore searches for
            // mac=''.
            return CrearInfo(SelectRow("mac='" + EscaparFiltro(mac) + "'"));
        }

        public AccesoInfo AccesoPorNombre(string nombre)
        {
            return CrearInfo(SelectRow("nombre='" + EscaparFiltro(nombre) + "'"));
        }

        private DataRow SelectRow(string query)
        {
            return _tablaSistemas.Select(query).FirstOrDefault();
        }

        public void Actualizar(AccesoInfo acceso)
        {
            var row = _tablaSistemas.Select(string.Format("id={0}", acceso.ID)).FirstOrDefault();
            if (null == row)
            {
                throw new ArgumentException("No existe la entrada para actualizar",
                                            "acceso");
            }
            // FillRow never writes the id column, so the row keeps its key and only the other
            // fields change.
            FillRow(row, acceso);
            _dataset.AcceptChanges();
            _dataset.GuardaXml();
        }

        public void Borrar(int id)
        {
            var row = _tablaSistemas.Select(string.Format("id={0}", id)).FirstOrDefault();
            if (null == row)
            {
                throw new ArgumentException("No existe la entrada para borrar",
                                            "id");
            }
            _tablaSistemas.Rows.Remove(row);
            _dataset.AcceptChanges();
            _dataset.GuardaXml();
        }

        public void Crear(AccesoInfo acceso)
        {
            var row = _tablaSistemas.NewRow();
            // The id is read from the new row before it is added, so it comes from the column's
            // default or auto-increment value. If that column yields DBNull, Convert.ToUInt16
            // throws and nothing is added.
            acceso.ID = Convert.ToUInt16(row["id"]);
            FillRow(row, acceso);
            _tablaSistemas.Rows.Add(row);
            _dataset.AcceptChanges();
            _dataset.GuardaXml();
        }

        #endregion

        #region Private Helpers

        private static string EscaparFiltro(string valor)
        {
            // Doubling single quotes keeps the value from ending the quoted literal in a Select
            // filter.
            return null == valor ? null : valor.Replace("'", "''");
        }

        private AccesoInfo CrearInfo(DataRow row)
        {
            if (null == row) return null;

            // Only modo_transferencia tolerates a null cell, which becomes 0. A DBNull in any
            // other numeric or boolean column makes its Convert call throw, while text columns
            // come back as empty strings.
            var id = Convert.ToUInt16(row["id"]);
            return new AccesoInfo
            {
                ID = id,
                Nombre = Convert.ToString(row["nombre"]),
                TiempoEspera = Convert.ToInt16(row["tiempo_respuesta"]),
                ConectarAlInicial = Convert.ToBoolean(row["autoinicio"]),
                SincronizarAlIniciar = Convert.ToBoolean(row["sincroniza"]),
                Autoreconectar = Convert.ToBoolean(row["autoreconectar"]),
                EsAutodetectado = Convert.ToBoolean(row["autodetectado"]),
                IP = Convert.ToString(row["ip"]),
                PuertoControl = Convert.ToUInt16(row["puerto_control"]),
                Mac = Convert.ToString(row["mac"]),
                ModoTransferencia = (ModoTransferencia)(row.IsNull("modo_transferencia") ? 0 : Convert.ToInt32(row["modo_transferencia"])),
                Usuario = Convert.ToString(row["usuario"]),
                Password = Convert.ToString(row["password"]),
                Tipo = (TipoDispositivo)Convert.ToInt32(row["tipo"])
            };
        }

        private void FillRow(DataRow row, AccesoInfo acceso)
        {
            // Null ip, mac and usuario are stored as empty strings, and password is written as
            // given. The enums are stored as their int values, which matches the casts in
            // CrearInfo.
            row["nombre"] = acceso.Nombre;
            row["tiempo_respuesta"] = acceso.TiempoEspera;
            row["autoinicio"] = acceso.ConectarAlInicial;
            row["sincroniza"] = acceso.SincronizarAlIniciar;
            row["autoreconectar"] = acceso.Autoreconectar;
            row["autodetectado"] = acceso.EsAutodetectado;
            row["ip"] = acceso.IP ?? "";
            row["puerto_control"] = acceso.PuertoControl;
            row["mac"] = acceso.Mac ?? "";
            row["modo_transferencia"] = (int)acceso.ModoTransferencia;
            row["usuario"] = acceso.Usuario ?? "";
            row["password"] = acceso.Password;
            row["tipo"] = (int)acceso.Tipo;
        }
        #endregion
    }
}
