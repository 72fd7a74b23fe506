using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EvlaRex.Components.Views;
using GalbeNor;
using MireTro;

namespace SYVITO
{
    /// <summary>
    /// Alta o edición de un mensaje programado: nombre, audio, hora de inicio, ciclo hasta una
    /// hora de fin, días de la semana, prioridad y zonas. Con varios sistemas el mismo mensaje se
    /// crea en cada uno (el audio se busca por nombre). Al aceptar, Tag guarda el nombre del
    /// mensaje; la confirmación del sistema llega después por sus eventos de mensajes.
    /// </summary>
    public class ConfigMensajeView : DialogBase
    {
        private ZsmDataSet m_datos;
        private ZsmComunicaciones m_conexiones;
        private short[] m_sistemas;
        private short m_idMensaje;
        private Wzsm1040 m_sistema;
        private MensajeProgramado m_mensajeOriginal;

        private Label m_lbNombre;
        private TextBox m_txNombre;
        private Label m_lbArchivo;
        private ComboBox m_cboxArchivo;
        private Label m_lbInicio;
        private Extended.TimePickerEx m_tpInicio;
        private CheckBox m_chkCiclo;
        private Extended.TimePickerEx m_tpCiclo;
        private Label m_lbFin;
        private Extended.TimePickerEx m_tpFin;
        private Label m_lbPrioridad;
        private ComboBox m_cboxPrioridad;
        private GroupBox m_gboxDias;
        private CheckBox[] m_chkDias;
        private GroupBox m_gboxZonas;
        private CheckBox[] m_chkZonas;
        private Button m_btAceptar;
        private Button m_btCancelar;
        private ErrorProvider m_errores;

        /// <param name="sistemas">Sistemas donde se guarda el mensaje; el primero da los audios</param>
        /// <param name="idMensaje">Posición del mensaje a editar en el primer sistema; -1 crea uno nuevo</param>
        public ConfigMensajeView(ZsmDataSet datos, ZsmComunicaciones conexiones, short[] sistemas, short idMensaje)
        {
            m_datos = datos;
            m_conexiones = conexiones;
            m_sistemas = sistemas;
            m_idMensaje = idMensaje;
            m_sistema = m_conexiones.SistemaPorID(sistemas[0]);

            InitializeComponent();
            CargarIdioma();
            CargarArchivos();

            if (m_idMensaje >= 0)
            {
                m_mensajeOriginal = m_sistema.MensajePorPosicion(m_idMensaje);
            }
            MostrarMensaje(m_mensajeOriginal ?? new MensajeProgramado());

            m_chkCiclo.CheckedChanged += new EventHandler(m_chkCiclo_CheckedChanged);
            m_btAceptar.Click += new EventHandler(m_btAceptar_Click);
            OnCicloCambiado();
        }

        private bool SoloZonasInternas
        {
            get { return !m_sistema.ZonasZSC; }
        }

        private void InitializeComponent()
        {
            m_lbNombre = new Label();
            m_txNombre = new TextBox();
            m_lbArchivo = new Label();
            m_cboxArchivo = new ComboBox();
            m_lbInicio = new Label();
            m_tpInicio = new Extended.TimePickerEx();
            m_chkCiclo = new CheckBox();
            m_tpCiclo = new Extended.TimePickerEx();
            m_lbFin = new Label();
            m_tpFin = new Extended.TimePickerEx();
            m_lbPrioridad = new Label();
            m_cboxPrioridad = new ComboBox();
            m_gboxDias = new GroupBox();
            m_gboxZonas = new GroupBox();
            m_btAceptar = new Button();
            m_btCancelar = new Button();
            m_errores = new ErrorProvider();
            SuspendLayout();

            m_lbNombre.Location = new Point(12, 15);
            m_lbNombre.Size = new Size(90, 13);
            m_txNombre.Location = new Point(110, 12);
            m_txNombre.Size = new Size(200, 20);
            m_txNombre.MaxLength = Constants.MaxLongitudNombreMensaje;
            m_txNombre.Name = "m_txNombre";

            m_lbArchivo.Location = new Point(12, 44);
            m_lbArchivo.Size = new Size(90, 13);
            m_cboxArchivo.Location = new Point(110, 41);
            m_cboxArchivo.Size = new Size(200, 21);
            m_cboxArchivo.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cboxArchivo.Name = "m_cboxArchivo";

            m_lbInicio.Location = new Point(12, 73);
            m_lbInicio.Size = new Size(90, 13);
            m_tpInicio.Location = new Point(110, 70);
            m_tpInicio.Name = "m_tpInicio";
            m_tpInicio.Size = new Size(160, 24);

            m_chkCiclo.Location = new Point(12, 102);
            m_chkCiclo.Size = new Size(92, 17);
            m_chkCiclo.Name = "m_chkCiclo";
            m_tpCiclo.Location = new Point(110, 99);
            m_tpCiclo.Name = "m_tpCiclo";
            m_tpCiclo.Size = new Size(160, 24);
            m_lbFin.Location = new Point(12, 131);
            m_lbFin.Size = new Size(90, 13);
            m_tpFin.Location = new Point(110, 128);
            m_tpFin.Name = "m_tpFin";
            m_tpFin.Size = new Size(160, 24);

            m_lbPrioridad.Location = new Point(12, 160);
            m_lbPrioridad.Size = new Size(90, 13);
            m_cboxPrioridad.Location = new Point(110, 157);
            m_cboxPrioridad.Size = new Size(60, 21);
            m_cboxPrioridad.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cboxPrioridad.Items.AddRange(new object[] { "1", "2", "3", "4", "5" });
            m_cboxPrioridad.Name = "m_cboxPrioridad";

            m_gboxDias.Location = new Point(12, 188);
            m_gboxDias.Size = new Size(330, 70);
            m_chkDias = new CheckBox[7];
            for (int i = 0; i < m_chkDias.Length; i++)
            {
                m_chkDias[i] = new CheckBox();
                m_chkDias[i].Location = new Point(10 + (i % 4) * 78, 18 + (i / 4) * 23);
                m_chkDias[i].Size = new Size(76, 17);
                m_chkDias[i].Name = "m_chkDia" + i;
                m_gboxDias.Controls.Add(m_chkDias[i]);
            }

            // Como en ConfigAlarmaView: sin zonas ZSC solo hay las cuatro zonas internas.
            int numeroZonas = SoloZonasInternas ? 4 : Math.Min(m_sistema.NumeroZonas > 0 ? m_sistema.NumeroZonas : 16, 16);
            m_gboxZonas.Location = new Point(12, 266);
            m_gboxZonas.Size = new Size(330, 26 + ((numeroZonas + 3) / 4) * 23);
            m_chkZonas = new CheckBox[numeroZonas];
            for (int i = 0; i < m_chkZonas.Length; i++)
            {
                m_chkZonas[i] = new CheckBox();
                m_chkZonas[i].Location = new Point(10 + (i % 4) * 78, 18 + (i / 4) * 23);
                m_chkZonas[i].Size = new Size(76, 17);
                m_chkZonas[i].Name = "m_chkZona" + i;
                m_gboxZonas.Controls.Add(m_chkZonas[i]);
            }

            int abajo = m_gboxZonas.Bottom + 12;
            m_btAceptar.Location = new Point(186, abajo);
            m_btAceptar.Size = new Size(75, 23);
            m_btAceptar.Name = "m_btAceptar";
            m_btCancelar.Location = new Point(267, abajo);
            m_btCancelar.Size = new Size(75, 23);
            m_btCancelar.DialogResult = DialogResult.Cancel;
            m_btCancelar.Name = "m_btCancelar";

            m_errores.ContainerControl = this;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(354, abajo + 35);
            Controls.AddRange(new Control[] {
                m_lbNombre, m_txNombre, m_lbArchivo, m_cboxArchivo, m_lbInicio, m_tpInicio,
                m_chkCiclo, m_tpCiclo, m_lbFin, m_tpFin, m_lbPrioridad, m_cboxPrioridad,
                m_gboxDias, m_gboxZonas, m_btAceptar, m_btCancelar });
            AcceptButton = m_btAceptar;
            CancelButton = m_btCancelar;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Name = "ConfigMensajeView";
            ResumeLayout(false);
        }

        private void CargarIdioma()
        {
            Text = GetString(m_idMensaje >= 0 ? "CFGMSJ_FRM_TITULO_EDITAR" : "CFGMSJ_FRM_TITULO_NUEVO");
            m_lbNombre.Text = GetString("CFGMSJ_LBL_NOMBRE");
            m_lbArchivo.Text = GetString("CFGMSJ_LBL_ARCHIVO");
            m_lbInicio.Text = GetString("CFGMSJ_LBL_INICIO");
            m_chkCiclo.Text = GetString("CFGMSJ_CHK_CICLO");
            m_lbFin.Text = GetString("CFGMSJ_LBL_FIN");
            m_lbPrioridad.Text = GetString("CFGMSJ_LBL_PRIORIDAD");
            m_gboxDias.Text = GetString("CFGMSJ_GRP_DIAS");
            m_gboxZonas.Text = SoloZonasInternas ? GetString("CFGMSJ_LBL_ZONAS_INTERNAS") : GetString("CFGMSJ_GRP_ZONAS");
            // Los días van en el orden de los bits de DiasSemana: domingo es el bit 0.
            for (int i = 0; i < m_chkDias.Length; i++)
                m_chkDias[i].Text = Globales.ci.DateTimeFormat.GetAbbreviatedDayName((DayOfWeek)i);
            for (int i = 0; i < m_chkZonas.Length; i++)
                m_chkZonas[i].Text = GetString("CFGMSJ_CHK_ZONA", i + 1);
            m_btAceptar.Text = GetString("bt_aceptar");
            m_btCancelar.Text = GetString("bt_cancelar");
        }

        /// <summary>
        /// Audios de mensaje del primer sistema, de la memoria interna y de la externa.
        /// </summary>
        private void CargarArchivos()
        {
            m_cboxArchivo.Items.Clear();
            foreach (IArchivoRemoto archivo in m_sistema.LectorArchivos.ArchivosMensaje)
                m_cboxArchivo.Items.Add(new ArchivoItem(archivo, GetString(archivo.MemoriaInterna ? "CFGMSJ_TREE_MEMORIA_INT" : "CFGMSJ_TREE_MEMORIA_EXT")));
        }

        private void MostrarMensaje(MensajeProgramado msj)
        {
            m_txNombre.Text = msj.Nombre ?? String.Empty;
            foreach (ArchivoItem item in m_cboxArchivo.Items)
            {
                if (item.Archivo.IdArchivo == msj.IDArchivo && item.Archivo.MemoriaInterna == msj.MemoriaInterna)
                    m_cboxArchivo.SelectedItem = item;
            }
            if (m_cboxArchivo.SelectedIndex < 0 && m_cboxArchivo.Items.Count > 0)
                m_cboxArchivo.SelectedIndex = 0;

            m_tpInicio.SetDateTime(msj.HoraInicio[0], msj.HoraInicio[1], msj.HoraInicio[2]);
            m_chkCiclo.Checked = msj.HayCiclo;
            m_tpCiclo.SetDateTime(msj.Ciclo[0], msj.Ciclo[1], msj.Ciclo[2]);
            m_tpFin.SetDateTime(msj.HoraFin[0], msj.HoraFin[1], msj.HoraFin[2]);
            m_cboxPrioridad.SelectedIndex = Math.Max(0, Math.Min(m_cboxPrioridad.Items.Count - 1, msj.Prioridad - 1));

            for (int i = 0; i < m_chkDias.Length; i++)
                m_chkDias[i].Checked = (msj.DiasSemana & (1 << i)) != 0;

            bool[] zonas = SoloZonasInternas ? msj.ZonasInternas : msj.Zonas;
            for (int i = 0; i < m_chkZonas.Length && i < zonas.Length; i++)
                m_chkZonas[i].Checked = zonas[i];
        }

        private void m_chkCiclo_CheckedChanged(object sender, EventArgs e)
        {
            OnCicloCambiado();
        }

        private void OnCicloCambiado()
        {
            m_tpCiclo.Enabled = m_chkCiclo.Checked;
            m_tpFin.Enabled = m_chkCiclo.Checked;
        }

        /// <summary>
        /// Comprueba los datos y marca con el ErrorProvider cada control que falla.
        /// </summary>
        private bool ValidarDatos()
        {
            bool correcto = true;
            m_errores.Clear();

            string nombre = m_txNombre.Text.Trim();
            if (nombre.Length == 0)
            {
                m_errores.SetError(m_txNombre, GetString("CFGMSJ_ERROR_NONOMBRE"));
                correcto = false;
            }
            else
            {
                foreach (short id in m_sistemas)
                {
                    MensajeProgramado existente = m_conexiones.SistemaPorID(id).MensajePorNombre(nombre);
                    if (existente != null && (m_mensajeOriginal == null || existente.PosicionMensaje != m_mensajeOriginal.PosicionMensaje))
                    {
                        m_errores.SetError(m_txNombre, GetString("CFGMSJ_ERROR_NOMBREEXISTE"));
                        correcto = false;
                        break;
                    }
                }
            }

            if (m_cboxArchivo.SelectedItem == null)
            {
                m_errores.SetError(m_cboxArchivo, GetString("CFGMSJ_ERROR_NOARCHIVO"));
                correcto = false;
            }

            if (m_chkCiclo.Checked && (m_tpCiclo.Value == TimeSpan.Zero || m_tpFin.Value < m_tpInicio.Value))
            {
                m_errores.SetError(m_tpFin, GetString("CFGMSJ_ERROR_CICLO"));
                correcto = false;
            }

            if (Array.TrueForAll(m_chkZonas, c => !c.Checked))
            {
                m_errores.SetError(m_gboxZonas, GetString("CFGMSJ_ERROR_NOZONAS"));
                correcto = false;
            }

            if (m_mensajeOriginal == null)
            {
                foreach (short id in m_sistemas)
                {
                    if (m_conexiones.SistemaPorID(id).LeerMensajes().Length >= Constants.LimiteMensajes)
                    {
                        m_errores.SetError(m_txNombre, GetString("CFGMSJ_ERROR_LIMITE", Constants.LimiteMensajes));
                        correcto = false;
                        break;
                    }
                }
            }
            return correcto;
        }

        /// <summary>
        /// Mensaje con los datos de la ventana. Al editar parte de una copia del original, así se
        /// conservan los datos que esta ventana no muestra (relés, fechas, límite de audio).
        /// </summary>
        private MensajeProgramado CrearMensaje(IArchivoRemoto archivo)
        {
            MensajeProgramado msj = (m_mensajeOriginal != null)
                ? (MensajeProgramado)Utiles.Clonar(m_mensajeOriginal)
                : new MensajeProgramado();

            msj.Nombre = m_txNombre.Text.Trim();
            msj.IDArchivo = archivo.IdArchivo;
            msj.MemoriaInterna = archivo.MemoriaInterna;
            msj.HoraInicio = new int[] { m_tpInicio.Hora, m_tpInicio.Minuto, m_tpInicio.Segundo };
            msj.HayCiclo = m_chkCiclo.Checked;
            msj.Ciclo = new int[] { m_tpCiclo.Hora, m_tpCiclo.Minuto, m_tpCiclo.Segundo };
            msj.HoraFin = new int[] { m_tpFin.Hora, m_tpFin.Minuto, m_tpFin.Segundo };
            msj.Prioridad = m_cboxPrioridad.SelectedIndex + 1;

            byte dias = 0;
            for (int i = 0; i < m_chkDias.Length; i++)
            {
                if (m_chkDias[i].Checked)
                    dias |= (byte)(1 << i);
            }
            msj.DiasSemana = dias;

            bool[] zonas = new bool[SoloZonasInternas ? msj.ZonasInternas.Length : msj.Zonas.Length];
            for (int i = 0; i < m_chkZonas.Length && i < zonas.Length; i++)
                zonas[i] = m_chkZonas[i].Checked;
            if (SoloZonasInternas)
                msj.ZonasInternas = zonas;
            else
                msj.Zonas = zonas;
            return msj;
        }

        private void m_btAceptar_Click(object sender, EventArgs e)
        {
            if (!ValidarDatos())
            {
                MessageBox.Show(GetString("CFGMSJ_INFO_ERRORES"), Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            IArchivoRemoto archivoElegido = ((ArchivoItem)m_cboxArchivo.SelectedItem).Archivo;
            List<string> fallidos = new List<string>();
            foreach (short id in m_sistemas)
            {
                Wzsm1040 sistema = m_conexiones.SistemaPorID(id);
                // En otro sistema el audio es el del mismo nombre y memoria.
                IArchivoRemoto archivo = archivoElegido;
                if (sistema != m_sistema)
                {
                    archivo = null;
                    foreach (IArchivoRemoto a in sistema.LectorArchivos.ArchivosMensaje)
                    {
                        if (a.Nombre == archivoElegido.Nombre && a.MemoriaInterna == archivoElegido.MemoriaInterna)
                            archivo = a;
                    }
                }

                bool enviado;
                if (archivo == null)
                    enviado = false;
                else if (m_mensajeOriginal != null && sistema == m_sistema)
                    enviado = sistema.EditaMensajeConfigurado(CrearMensaje(archivo), m_mensajeOriginal.PosicionMensaje);
                else
                    enviado = sistema.NuevoMensajeConfigurado(CrearMensaje(archivo));

                if (!enviado)
                {
                    AnadirNombreSistema(id, fallidos);
                }
            }

            if (fallidos.Count == m_sistemas.Length)
            {
                MessageBox.Show(GetString("CFGMSJ_ERROR_GUARDAR", String.Join(", ", fallidos.ToArray())), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (fallidos.Count > 0)
            {
                MessageBox.Show(GetString("CFGMSJ_ERROR_GUARDAR", String.Join(", ", fallidos.ToArray())), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            Tag = m_txNombre.Text.Trim();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Añade a la lista el nombre con que el sistema está guardado en los datos (o su id).
        /// </summary>
        private void AnadirNombreSistema(short id, List<string> nombres)
        {
            System.Data.DataRow fila = m_datos.SistemaPorId(id);
            nombres.Add(fila != null ? Convert.ToString(fila["nombre"]) : id.ToString());
        }

        /// <summary>
        /// Elemento de la lista de audios: el archivo y el nombre que se muestra.
        /// </summary>
        private class ArchivoItem
        {
            public readonly IArchivoRemoto Archivo;
            private readonly string m_memoria;

            public ArchivoItem(IArchivoRemoto archivo, string memoria)
            {
                Archivo = archivo;
                m_memoria = memoria;
            }

            public override string ToString()
            {
                return Archivo.Nombre + " (" + m_memoria + ")";
            }
        }
    }
}
