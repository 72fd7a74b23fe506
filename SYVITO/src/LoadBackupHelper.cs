using System;
using System.Data;
using System.Windows.Forms;
using EvlaRex.Components.Helpers.Backup;
using EvlaRex.Components.Localization;
using EvlaRex.Components.Services;
using GalbeNor;

namespace SYVITO
{
    /// <summary>
    /// Carga una copia de seguridad (.bsm) sobre los datos del cliente. Como la copia sustituye
    /// todos los datos: no se carga con conexiones abiertas, con el bloqueo por contraseña activo
    /// se pide antes la contraseña del cliente, y se cierran las ventanas de grupos, que muestran
    /// los datos que se van a sustituir.
    /// </summary>
    public class LoadBackupHelper
    {
        private IBackupHelperBroker m_broker;
        private IMetodoAutentificacion m_autentificacion;
        private StringResourceManager _stringManager;

        public LoadBackupHelper(IBackupHelperBroker broker, IMetodoAutentificacion autentificacion)
        {
            m_broker = broker;
            m_autentificacion = autentificacion;
        }

        /// <summary>
        /// Devuelve true si los datos de la copia han sustituido a los actuales.
        /// </summary>
        public bool Load(ZsmDataSet datos, string archivo)
        {
            if (datos.EsBackup(archivo) == null)
            {
                MostrarError(GetString("BACKUP_ERROR_NO_ES_COPIA"));
                return false;
            }

            if (m_broker.AnyWindowConnectionOpen)
            {
                MostrarError(GetString("BACKUP_ERROR_CONEXIONES_ABIERTAS"));
                return false;
            }

            if (datos.GetFlag(ZsmDataFlags.Password))
            {
                Resultado<string> password = m_autentificacion.AutentificarPassword(GetString("BACKUP_QUEST_PASSW_TITULO"), GetString("BACKUP_QUEST_PASSW"));
                if (password.Cancelado)
                    return false;
                ZsmDataSet.generalRow[] general = (ZsmDataSet.generalRow[])datos.general.Select("");
                if (general.Length == 0 || general[0].password_general != password.Valor)
                {
                    MostrarError(GetString("BACKUP_ERROR_PASSW"));
                    return false;
                }
            }

            // -1 es la ventana de todos los sistemas; las demás, una por grupo.
            m_broker.CloseGroupWindow(-1);
            foreach (DataRow grupo in datos.GruposSistema(-1, false))
                m_broker.CloseGroupWindow(Convert.ToInt32(grupo["id"]));

            try
            {
                return datos.CargaBackup(archivo);
            }
            catch (System.Xml.XmlException)
            {
                MostrarError(GetString("BACKUP_ERROR_CARGAR"));
                return false;
            }
        }

        private void MostrarError(string texto)
        {
            MessageBox.Show(texto, GetString("BACKUP_INFO_TITULO"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private string GetString(string name)
        {
            if (_stringManager == null)
                _stringManager = new StringResourceManager();

            return _stringManager.GetString(name);
        }
    }
}
