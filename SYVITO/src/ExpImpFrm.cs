using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using EvlaRex.Components.Localization;
using GalbeNor;
using MireTro;

namespace SYVITO
{
    /// <summary>
    /// Exportación e importación de los datos de un sistema 1040: configuración, mensajes
    /// programados y alarmas. El archivo (.zsd) guarda esos objetos tal cual, serializados.
    /// Al importar, cada dato es un LoteItem que se envía al sistema de uno en uno: el siguiente
    /// sale cuando el sistema contesta al anterior, mientras InfoImportandoFrm muestra cuál va y
    /// permite cancelar. La lista de la ventana muestra cada dato y su estado.
    /// </summary>
    public class ExpImpFrm : Form
    {
        private const string FiltroArchivo = "Datos ZSM (*.zsd)|*.zsd|Todos los archivos|*";

        private ZsmDataSet m_datos;
        private ZsmComunicaciones m_conexiones;
        private short m_idSistema;
        private bool m_importar;
        private Wzsm1040 m_sistema;

        private Queue<LoteItem> m_pendientes;
        private LoteItem m_enviando;
        private List<LoteItem> m_lote;
        private InfoImportandoFrm m_info;

        private Label m_lbTexto;
        private ListView m_lista;
        private ColumnHeader m_colDato;
        private ColumnHeader m_colEstado;
        private Button m_btEjecutar;
        private Button m_btCerrar;

        private StringResourceManager _stringManager;

        /// <param name="importar">true importa un archivo al sistema; false exporta el sistema a un archivo</param>
        public ExpImpFrm(ZsmDataSet datos, ZsmComunicaciones conexiones, short idSistema, bool importar)
        {
            InitializeComponent();
            m_datos = datos;
            m_conexiones = conexiones;
            m_idSistema = idSistema;
            m_importar = importar;
            m_sistema = m_conexiones.SistemaPorID(m_idSistema);
            m_lote = new List<LoteItem>();
            m_pendientes = new Queue<LoteItem>();

            StartPosition = FormStartPosition.CenterParent;
            CargarIdioma();
            m_btEjecutar.Click += new EventHandler(m_btEjecutar_Click);
            FormClosing += new FormClosingEventHandler(this_FormClosing);
            // Se quitan en this_FormClosing: el sistema vive más que la ventana.
            m_sistema.RespuestaOperacion += new OperacionRemotaEventHandler(m_sistema_RespuestaOperacion);
            m_sistema.CambioEstado += new EventHandler(m_sistema_CambioEstado);
        }

        private void InitializeComponent()
        {
            m_lbTexto = new Label();
            m_lista = new ListView();
            m_colDato = new ColumnHeader();
            m_colEstado = new ColumnHeader();
            m_btEjecutar = new Button();
            m_btCerrar = new Button();
            SuspendLayout();

            m_lbTexto.Location = new Point(12, 12);
            m_lbTexto.Size = new Size(360, 30);
            m_lbTexto.Name = "m_lbTexto";
            m_lista.Columns.AddRange(new ColumnHeader[] { m_colDato, m_colEstado });
            m_lista.FullRowSelect = true;
            m_lista.Location = new Point(12, 48);
            m_lista.Size = new Size(360, 180);
            m_lista.View = View.Details;
            m_lista.Name = "m_lista";
            m_colDato.Width = 200;
            m_colEstado.Width = 140;
            m_btEjecutar.Location = new Point(12, 240);
            m_btEjecutar.Size = new Size(100, 23);
            m_btEjecutar.Name = "m_btEjecutar";
            m_btCerrar.Location = new Point(297, 240);
            m_btCerrar.Size = new Size(75, 23);
            m_btCerrar.DialogResult = DialogResult.Cancel;
            m_btCerrar.Name = "m_btCerrar";

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(384, 275);
            Controls.AddRange(new Control[] { m_lbTexto, m_lista, m_btEjecutar, m_btCerrar });
            CancelButton = m_btCerrar;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Name = "ExpImpFrm";
            ResumeLayout(false);
        }

        #region Idioma
        private string GetString(string name, params object[] parametros)
        {
            if (_stringManager == null)
                _stringManager = new StringResourceManager();

            return _stringManager.GetString(name, parametros);
        }

        private string GetString(string name)
        {
            if (_stringManager == null)
                _stringManager = new StringResourceManager();

            return _stringManager.GetString(name);
        }
        #endregion

        private void CargarIdioma()
        {
            if (m_importar)
            {
                Text = GetString("EXPIMP_FRM_TITULO_IMP");
                m_lbTexto.Text = GetString("EXPIMP_LBL_TEXTO_IMP");
                m_btEjecutar.Text = GetString("EXPIMP_BTN_IMPORTAR");
            }
            else
            {
                Text = GetString("EXPIMP_FRM_TITULO_EXP");
                m_lbTexto.Text = GetString("EXPIMP_LBL_TEXTO_EXP");
                m_btEjecutar.Text = GetString("EXPIMP_BTN_EXPORTAR");
            }
            m_colDato.Text = GetString("EXPIMP_COL_DATO");
            m_colEstado.Text = GetString("EXPIMP_COL_ESTADO");
            m_btCerrar.Text = GetString("bt_cerrar");
        }

        private void m_btEjecutar_Click(object sender, EventArgs e)
        {
            if (m_importar)
                Importar();
            else
                Exportar();
        }

        #region Exportar

        private void Exportar()
        {
            using (SeleccionExpImpFrm seleccion = new SeleccionExpImpFrm(false, true, true, true))
            {
                if (seleccion.ShowDialog(this) != DialogResult.OK)
                    return;

                using (SaveFileDialog dlg = new SaveFileDialog())
                {
                    dlg.Filter = FiltroArchivo;
                    if (dlg.ShowDialog(this) != DialogResult.OK)
                        return;

                    DatosExpImp datos = new DatosExpImp();
                    if (seleccion.Configuracion)
                        datos.Configuracion = m_sistema.LeerConfiguracion();
                    if (seleccion.Mensajes)
                        datos.Mensajes = m_sistema.LeerMensajes();
                    if (seleccion.Alarmas)
                        datos.Alarmas = m_sistema.Alarmas;

                    try
                    {
                        using (FileStream fs = File.Create(dlg.FileName))
                            new BinaryFormatter().Serialize(fs, datos);
                    }
                    catch (IOException ex)
                    {
                        MessageBox.Show(GetString("EXPIMP_ERROR_ARCHIVO_GUARDA_MAL") + "\n" + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    catch (UnauthorizedAccessException ex)
                    {
                        MessageBox.Show(GetString("EXPIMP_ERROR_ARCHIVO_GUARDA_MAL") + "\n" + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    m_lista.Items.Clear();
                    AnadirExportado(datos.Configuracion != null, GetString("EXPIMP_TAB_CONFIG"));
                    AnadirExportado(datos.Mensajes != null, GetString("EXPIMP_TAB_MENSAJES"));
                    AnadirExportado(datos.Alarmas != null, GetString("EXPIMP_TAB_ALARMAS"));
                }
            }
        }

        private void AnadirExportado(bool exportado, string nombre)
        {
            if (!exportado)
                return;
            ListViewItem item = new ListViewItem(nombre);
            item.SubItems.Add(GetString("EXPIMP_INFO_EXPORTADO"));
            m_lista.Items.Add(item);
        }

        #endregion

        #region Importar

        private void Importar()
        {
            DatosExpImp datos;
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = FiltroArchivo;
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                try
                {
                    using (FileStream fs = File.OpenRead(dlg.FileName))
                        datos = new BinaryFormatter().Deserialize(fs) as DatosExpImp;
                }
                catch (Exception)
                {
                    datos = null;
                }
            }
            if (datos == null)
            {
                MessageBox.Show(GetString("EXPIMP_ERROR_ARCHIVO_CARGA_MAL"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            using (SeleccionExpImpFrm seleccion = new SeleccionExpImpFrm(true,
                datos.Configuracion != null,
                datos.Mensajes != null && datos.Mensajes.Length > 0,
                datos.Alarmas != null && datos.Alarmas.Length > 0))
            {
                if (seleccion.ShowDialog(this) != DialogResult.OK)
                    return;

                m_lote.Clear();
                if (seleccion.Configuracion && datos.Configuracion != null)
                {
                    LoteConfiguracionItem item = new LoteConfiguracionItem();
                    item.Configuracion = datos.Configuracion;
                    m_lote.Add(item);
                }
                if (seleccion.Mensajes && datos.Mensajes != null)
                {
                    foreach (MensajeProgramado mensaje in datos.Mensajes)
                    {
                        LoteMensajesItem item = new LoteMensajesItem();
                        item.Mensaje = mensaje;
                        m_lote.Add(item);
                    }
                }
                if (seleccion.Alarmas && datos.Alarmas != null)
                {
                    foreach (Alarma alarma in datos.Alarmas)
                    {
                        LoteAlarmasItem item = new LoteAlarmasItem();
                        item.Alarma = alarma;
                        m_lote.Add(item);
                    }
                }
            }

            EnviarLote();
        }

        /// <summary>
        /// Envía los datos del lote de uno en uno con InfoImportandoFrm abierta; vuelve cuando se
        /// ha contestado al último o el usuario cancela.
        /// </summary>
        private void EnviarLote()
        {
            m_pendientes = new Queue<LoteItem>(m_lote);
            ActualizarLista();

            using (m_info = new InfoImportandoFrm())
            {
                m_info.Shown += delegate { EnviarSiguiente(); };
                m_info.ShowDialog(this);
            }
            m_info = null;
            // Tras cancelar, lo que quedaba sin enviar sigue como no enviado.
            m_pendientes.Clear();
            m_enviando = null;
            ActualizarLista();
        }

        /// <summary>
        /// Envía el siguiente dato pendiente. Un envío que falla no espera respuesta y pasa al
        /// siguiente; sin más pendientes se cierra InfoImportandoFrm.
        /// </summary>
        private void EnviarSiguiente()
        {
            while (m_pendientes.Count > 0 && m_info != null && m_info.DialogResult != DialogResult.Abort)
            {
                LoteItem item = m_pendientes.Dequeue();
                m_info.SetTipoImportando(TipoDeItem(item));
                m_info.SetTextoImportando(item.GetNombre());

                // Enviado antes de enviar: la respuesta puede llegar dentro del propio envío.
                m_enviando = item;
                item.EstadoEnvio = LoteItemEstado.EnvioCorrecto;
                if (Enviar(item))
                {
                    ActualizarLista();
                    return;
                }
                m_enviando = null;
                item.EstadoEnvio = LoteItemEstado.EnvioError;
                ActualizarLista();
            }

            if (m_info != null && m_info.DialogResult != DialogResult.Abort)
                m_info.Cerrar();
        }

        private bool Enviar(LoteItem item)
        {
            LoteConfiguracionItem configuracion = item as LoteConfiguracionItem;
            if (configuracion != null)
                return m_sistema.GuardarConfiguracion(ConfiguracionParaImportar(configuracion.Configuracion)) >= 0;

            LoteMensajesItem mensaje = item as LoteMensajesItem;
            if (mensaje != null)
                return m_sistema.NuevoMensajeConfigurado(mensaje.Mensaje);

            LoteAlarmasItem alarma = item as LoteAlarmasItem;
            if (alarma != null)
                return m_sistema.GuardarAlarma(alarma.Alarma);

            return false;
        }

        /// <summary>
        /// La configuración importada, con los datos de red y el nombre del sistema actual: son
        /// los de este equipo, y los de otro le harían perder la conexión.
        /// </summary>
        private ConfiguracionDispositivo ConfiguracionParaImportar(ConfiguracionDispositivo importada)
        {
            ConfiguracionDispositivo nueva = (ConfiguracionDispositivo)Utiles.Clonar(importada);
            ConfiguracionDispositivo actual = m_sistema.LeerConfiguracion();
            if (actual != null)
            {
                nueva.NombreEquipo = actual.NombreEquipo;
                nueva.DHCPActivado = actual.DHCPActivado;
                nueva.IP = actual.IP;
                nueva.PuertaEnlace = actual.PuertaEnlace;
                nueva.MascaraRed = actual.MascaraRed;
                nueva.PasswordRed = actual.PasswordRed;
                nueva.PuertoComunicaciones = actual.PuertoComunicaciones;
                nueva.PuertoTFTP = actual.PuertoTFTP;
            }
            return nueva;
        }

        /// <summary>
        /// Operación con que contesta el sistema a cada evento de lote.
        /// </summary>
        private static OperacionRemota OperacionDeEvento(Zsm1040Evento evento)
        {
            switch (evento)
            {
                case Zsm1040Evento.LOTE_IMPORTAR_CONFIGURACION:
                    return OperacionRemota.ConfiguracionGuardada;
                case Zsm1040Evento.LOTE_IMPORTAR_MENSAJES:
                    return OperacionRemota.MensajeCreado;
                default:
                    return OperacionRemota.AlarmaEditada;
            }
        }

        private void m_sistema_RespuestaOperacion(object sender, OperacionRemotaEventArgs e)
        {
            if (m_enviando == null || e.Operacion != OperacionDeEvento(m_enviando.GetMensajeAsociado()))
                return;

            m_enviando.EstadoEnvio = e.Error ? LoteItemEstado.RespuestaError : LoteItemEstado.RespuestaCorrecta;
            m_enviando = null;
            ActualizarLista();
            EnviarSiguiente();
        }

        #endregion

        private string TipoDeItem(LoteItem item)
        {
            if (item is LoteConfiguracionItem)
                return GetString("EXPIMP_TAB_CONFIG");
            if (item is LoteMensajesItem)
                return GetString("EXPIMP_TAB_MENSAJES");
            return GetString("EXPIMP_TAB_ALARMAS");
        }

        private string TextoEstado(LoteItemEstado estado)
        {
            switch (estado)
            {
                case LoteItemEstado.EnvioCorrecto:
                    return GetString("EXPIMP_INFO_ENVIADO");
                case LoteItemEstado.EnvioError:
                    return GetString("EXPIMP_INFO_ERROR_ENVIO");
                case LoteItemEstado.RespuestaCorrecta:
                    return GetString("EXPIMP_INFO_IMPORTADO");
                case LoteItemEstado.RespuestaError:
                    return GetString("EXPIMP_INFO_ERROR_RESPUESTA");
                default:
                    return GetString("EXPIMP_INFO_NO_ENVIADO");
            }
        }

        private void ActualizarLista()
        {
            m_lista.BeginUpdate();
            m_lista.Items.Clear();
            foreach (LoteItem item in m_lote)
            {
                ListViewItem fila = new ListViewItem(item.GetNombre());
                fila.SubItems.Add(TextoEstado(item.EstadoEnvio));
                m_lista.Items.Add(fila);
            }
            m_lista.EndUpdate();
        }

        private void m_sistema_CambioEstado(object sender, EventArgs e)
        {
            // Sin conexión no llegarán más respuestas.
            if (m_info != null)
                m_info.Close();
            Close();
        }

        private void this_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_sistema.RespuestaOperacion -= new OperacionRemotaEventHandler(m_sistema_RespuestaOperacion);
            m_sistema.CambioEstado -= new EventHandler(m_sistema_CambioEstado);
        }

        /// <summary>
        /// Contenido de un archivo de exportación; lo que no se exportó queda en null.
        /// </summary>
        [Serializable]
        private class DatosExpImp
        {
            public ConfiguracionDispositivo Configuracion;
            public MensajeProgramado[] Mensajes;
            public Alarma[] Alarmas;
        }
    }
}
