/*
 * A WinForms dialog lists audio channels and their tracks, starts playback on double-click, stops
 * it, and toggles repeat, shuffle and save-last-channel options, all through a controller it is
 * handed. SetControlador must run first: it stores the controller, subscribes to its three events,
 * chains two BindingSources so the track grid follows the selected channel, and binds the
 * checkboxes both ways. After that, controller events drive every refresh. A track change repaints
 * the highlight and the now-playing labels, a configuration change rebinds the checkboxes, and a
 * disconnect closes the dialog. DisposeControlador detaches the grids and the handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EvlaRex.Components.Controllers;
using EvlaRex.Components.Models;

namespace EvlaRex.Components.Views
{
    public class ControlReproduccionDialog : DialogBase, IControlReproduccionView
    {
        public ControlReproduccionDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null until SetControlador runs; the handlers below dereference it without a check, so
        /// SetControlador must come first.
        /// </summary>
        ControlReproduccionController Controlador
        {
            get;
            set;
        }

        #region IControlReproduccionView Members

        public void SetControlador(ControlReproduccionController controller)
        {
            Controlador = controller;

            this.Text = GetString("cntrlreproduccion_titulo", Controlador.NombreSistemaZsm);

            Controlador.PistaActualCambio += 
                new EventHandler(Controlador_PistaActualCambio);
            Controlador.ConfiguracionCambio +=
                new EventHandler(Controlador_ConfiguracionCambio);
            Controlador.Desconectado += 
                new EventHandler(Controlador_Desconectado);
            CargarListaCanales();
            CargarInformacionPistaActual();
            IniciarBindingsConfiguracion();
        }

        public void DisposeControlador()
        {
            // Clearing the channel source also empties the track grid, because the track source is
            // chained to it.
            _canalesBindingSource.DataSource = null;

            // Removing a newly built delegate still works, because delegate equality compares the
            // target and the method.
            Controlador.PistaActualCambio -=
                new EventHandler(Controlador_PistaActualCambio);
            Controlador.ConfiguracionCambio -=
                new EventHandler(Controlador_ConfiguracionCambio);
            Controlador.Desconectado -=
                new EventHandler(Controlador_Desconectado);
        }

        public void CargarListaCanales()
        {
            // With DataMember "Pistas" on a source chained to the channel source, the track list
            // follows the current channel row. Selecting a channel therefore shows that channel's
            // tracks.
            _canalesBindingSource.DataSource = Controlador;
            _canalesBindingSource.DataMember = "Canales";

            _pistasBindingSource.DataSource = _canalesBindingSource;
            _pistasBindingSource.DataMember = "Pistas";
        }

        public void IniciarBindingsConfiguracion()
        {
            // Clearing first lets this run again on every ConfiguracionCambio, because adding a
            // second binding to the same Checked property throws ArgumentException.
            _chkAleatorio.DataBindings.Clear();
            _chkRepetir.DataBindings.Clear();
            _chkGuardarUltimoCanal.DataBindings.Clear();

            // OnPropertyChanged writes each click to the controller at once instead of waiting for
            // the checkbox to lose focus.
            _chkAleatorio.DataBindings.Add("Checked",
                Controlador, "Aleatorio", false, DataSourceUpdateMode.OnPropertyChanged);
            _chkRepetir.DataBindings.Add("Checked",
                Controlador, "Repetir", false, DataSourceUpdateMode.OnPropertyChanged);
            _chkGuardarUltimoCanal.DataBindings.Add("Checked",
                Controlador, "GuardarUltimoCanal", false, DataSourceUpdateMode.OnPropertyChanged);
        }

        public void CargarInformacionPistaActual()
        {
            PistaAudio pistaActual = Controlador.PistaActual;

            // With nothing playing, both labels show the localized "none" text. Otherwise the
            // channel label shows the remote file's Directorio.
            if (pistaActual == null)
            {
                _lbCanalActual.Text = GetString("cntrlreproduccion_lb_ninguna");
                _lbPistaActual.Text = GetString("cntrlreproduccion_lb_ninguna");
            }
            else
            {
                _lbCanalActual.Text = pistaActual.ArchivoRemoto.Directorio;
                _lbPistaActual.Text = pistaActual.Nombre;
            }
        }

        #endregion

        private void _pistasDataGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only column 0 is coloured. Rows that are not playing are reset to the grid
            // background so a reused cell style does not keep an old highlight.
            if (e.ColumnIndex == 0)
            {
                DataGridView dataGridView = sender as DataGridView;
                if ((dataGridView.Rows[e.RowIndex].DataBoundItem as PistaAudio).EstaReproduciendo)
                {
                    e.CellStyle.BackColor = SystemColors.GradientActiveCaption;
                }
                else
                {
                    e.CellStyle.BackColor = dataGridView.BackgroundColor;
                }
            }
        }

        private void _canalesDataGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                DataGridView dataGridView = sender as DataGridView;
                // A channel is highlighted when any of its tracks is playing. For example, a
                // channel of three tracks whose second track plays gets the active-caption colour.
                if ((dataGridView.Rows[e.RowIndex].DataBoundItem as CanalAudio).Pistas.Any(p => p.EstaReproduciendo))
                {
                    e.CellStyle.BackColor = SystemColors.GradientActiveCaption;
                }
                else
                {
                    e.CellStyle.BackColor = dataGridView.BackgroundColor;
                }
            }
        }

        private void _btCerrar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void _pistasDataGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the column header, so double-clicking a header does nothing.
            if (e.RowIndex < 0) return;

            PistaAudio pista =
                _pistasDataGrid.Rows[e.RowIndex].DataBoundItem as PistaAudio;

            Controlador.ReproducirPista(pista);
        }

        private void _canalesDataGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;

            CanalAudio canal =
                _canalesDataGrid.Rows[e.RowIndex].DataBoundItem as CanalAudio;

            Controlador.ReproducirCanal(canal);
        }

        void Controlador_PistaActualCambio(object sender, EventArgs e)
        {
            // Invalidating column 0 repaints it, which raises CellFormatting again, so the
            // highlight moves to the new track and channel.
            _pistasDataGrid.InvalidateColumn(0);
            _canalesDataGrid.InvalidateColumn(0);

            CargarInformacionPistaActual();
        }

        void Controlador_ConfiguracionCambio(object sender, EventArgs e)
        {
            IniciarBindingsConfiguracion();
        }

        void Controlador_Desconectado(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Replaces the designer's placeholder texts with localized strings; the checkbox captions
        /// use the "_on" keys.
        /// </summary>
        protected override void LoadCultureResources()
        {
            _pistasDataGrid.Columns[0].HeaderText = GetString("cntrlreproduccion_header_pistas");
            _canalesDataGrid.Columns[0].HeaderText = GetString("cntrlreproduccion_header_canales");

            _gboxConfiguracion.Text = GetString("cntrlreproduccion_gbox_configuracion");
            _chkAleatorio.Text = GetString("cntrlreproduccion_lb_aleatorio_on");
            _chkRepetir.Text = GetString("cntrlreproduccion_lb_repetir_on");
            _chkGuardarUltimoCanal.Text = GetString("cntrlreproduccion_lb_guardarultimocanal_on");
            _gboxReproduccionActual.Text = GetString("cntrlreproduccion_gbox_reproduccionactual");
            _lbCanalCaption.Text = GetString("cntrlreproduccion_lb_canalcaption");
            _lbPistaCaption.Text = GetString("cntrlreproduccion_lb_pistacaption");
            _btCerrar.Text = GetString("cntrlreproduccion_bt_cerrar");
            _btPararReproduccion.Text = GetString("cntrlreproduccion_bt_pararreproduccion");
        }

        private void _btPararReproduccion_Click(object sender, EventArgs e)
        {
            Controlador.PararReproduccion();
        }

        /// <summary>
        /// Disposes the components container, which owns both BindingSources. Controller events are
        /// detached separately by DisposeControlador.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: channels on the left, tracks on the right. Both grids are read-only and
        /// single-select, with AutoGenerateColumns off and one Fill column bound to Nombre. The
        /// BeginInit and SuspendLayout calls defer setup until the matching EndInit and
        /// ResumeLayout at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._btCerrar = new System.Windows.Forms.Button();
            this._canalesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this._pistasDataGrid = new System.Windows.Forms.DataGridView();
            this.NombrePista = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._pistasBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this._canalesDataGrid = new System.Windows.Forms.DataGridView();
            this.Nombre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._gboxReproduccionActual = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._lbPistaCaption = new System.Windows.Forms.Label();
            this._lbCanalActual = new System.Windows.Forms.Label();
            this._lbPistaActual = new System.Windows.Forms.Label();
            this._lbCanalCaption = new System.Windows.Forms.Label();
            this._gboxConfiguracion = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this._chkRepetir = new System.Windows.Forms.CheckBox();
            this._chkAleatorio = new System.Windows.Forms.CheckBox();
            this._chkGuardarUltimoCanal = new System.Windows.Forms.CheckBox();
            this._btPararReproduccion = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this._canalesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pistasDataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pistasBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._canalesDataGrid)).BeginInit();
            this._gboxReproduccionActual.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this._gboxConfiguracion.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btCerrar
            // 
            this._btCerrar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btCerrar.Location = new System.Drawing.Point(547, 417);
            this._btCerrar.Name = "_btCerrar";
            this._btCerrar.Size = new System.Drawing.Size(75, 23);
            this._btCerrar.TabIndex = 0;
            this._btCerrar.Text = "Cerrar";
            this._btCerrar.UseVisualStyleBackColor = true;
            this._btCerrar.Click += new System.EventHandler(this._btCerrar_Click);
            // 
            // _pistasDataGrid
            // 
            this._pistasDataGrid.AllowUserToAddRows = false;
            this._pistasDataGrid.AllowUserToDeleteRows = false;
            this._pistasDataGrid.AllowUserToOrderColumns = true;
            this._pistasDataGrid.AllowUserToResizeColumns = false;
            this._pistasDataGrid.AllowUserToResizeRows = false;
            this._pistasDataGrid.AutoGenerateColumns = false;
            this._pistasDataGrid.BackgroundColor = System.Drawing.SystemColors.Window;
            this._pistasDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._pistasDataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NombrePista});
            this._pistasDataGrid.DataSource = this._pistasBindingSource;
            this._pistasDataGrid.Location = new System.Drawing.Point(214, 12);
            this._pistasDataGrid.MultiSelect = false;
            this._pistasDataGrid.Name = "_pistasDataGrid";
            this._pistasDataGrid.ReadOnly = true;
            this._pistasDataGrid.RowHeadersVisible = false;
            this._pistasDataGrid.Size = new System.Drawing.Size(408, 304);
            this._pistasDataGrid.TabIndex = 2;
            this._pistasDataGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this._pistasDataGrid_CellDoubleClick);
            this._pistasDataGrid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this._pistasDataGrid_CellFormatting);
            // 
            // NombrePista
            // 
            this.NombrePista.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.NombrePista.DataPropertyName = "Nombre";
            this.NombrePista.HeaderText = "Nombre pista";
            this.NombrePista.Name = "NombrePista";
            this.NombrePista.ReadOnly = true;
            // 
            // _canalesDataGrid
            // 
            this._canalesDataGrid.AllowUserToAddRows = false;
            this._canalesDataGrid.AllowUserToDeleteRows = false;
            this._canalesDataGrid.AllowUserToOrderColumns = true;
            this._canalesDataGrid.AllowUserToResizeColumns = false;
            this._canalesDataGrid.AllowUserToResizeRows = false;
            this._canalesDataGrid.AutoGenerateColumns = false;
            this._canalesDataGrid.BackgroundColor = System.Drawing.SystemColors.Window;
            this._canalesDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._canalesDataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Nombre});
            this._canalesDataGrid.DataSource = this._canalesBindingSource;
            this._canalesDataGrid.Location = new System.Drawing.Point(12, 12);
            this._canalesDataGrid.MultiSelect = false;
            this._canalesDataGrid.Name = "_canalesDataGrid";
            this._canalesDataGrid.ReadOnly = true;
            this._canalesDataGrid.RowHeadersVisible = false;
            this._canalesDataGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this._canalesDataGrid.Size = new System.Drawing.Size(196, 304);
            this._canalesDataGrid.TabIndex = 3;
            this._canalesDataGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this._canalesDataGrid_CellDoubleClick);
            this._canalesDataGrid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this._canalesDataGrid_CellFormatting);
            // 
            // Nombre
            // 
            this.Nombre.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Nombre.DataPropertyName = "Nombre";
            this.Nombre.HeaderText = "Nombre canal";
            this.Nombre.Name = "Nombre";
            this.Nombre.ReadOnly = true;
            // 
            // _gboxReproduccionActual
            // 
            this._gboxReproduccionActual.Controls.Add(this.tableLayoutPanel1);
            this._gboxReproduccionActual.Location = new System.Drawing.Point(214, 323);
            this._gboxReproduccionActual.Name = "_gboxReproduccionActual";
            this._gboxReproduccionActual.Size = new System.Drawing.Size(408, 88);
            this._gboxReproduccionActual.TabIndex = 6;
            this._gboxReproduccionActual.TabStop = false;
            this._gboxReproduccionActual.Text = "Reproduciendo ahora";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.38806F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 77.61194F));
            this.tableLayoutPanel1.Controls.Add(this._lbPistaCaption, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this._lbCanalActual, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this._lbPistaActual, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this._lbCanalCaption, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(402, 69);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // _lbPistaCaption
            // 
            this._lbPistaCaption.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._lbPistaCaption.AutoSize = true;
            this._lbPistaCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lbPistaCaption.Location = new System.Drawing.Point(3, 45);
            this._lbPistaCaption.Margin = new System.Windows.Forms.Padding(3);
            this._lbPistaCaption.Name = "_lbPistaCaption";
            this._lbPistaCaption.Size = new System.Drawing.Size(83, 13);
            this._lbPistaCaption.TabIndex = 4;
            this._lbPistaCaption.Text = "Pista";
            // 
            // _lbCanalActual
            // 
            this._lbCanalActual.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._lbCanalActual.AutoSize = true;
            this._lbCanalActual.Location = new System.Drawing.Point(92, 10);
            this._lbCanalActual.Margin = new System.Windows.Forms.Padding(3);
            this._lbCanalActual.Name = "_lbCanalActual";
            this._lbCanalActual.Size = new System.Drawing.Size(307, 13);
            this._lbCanalActual.TabIndex = 1;
            this._lbCanalActual.Text = "label2";
            // 
            // _lbPistaActual
            // 
            this._lbPistaActual.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._lbPistaActual.AutoSize = true;
            this._lbPistaActual.Location = new System.Drawing.Point(92, 45);
            this._lbPistaActual.Margin = new System.Windows.Forms.Padding(3);
            this._lbPistaActual.Name = "_lbPistaActual";
            this._lbPistaActual.Size = new System.Drawing.Size(307, 13);
            this._lbPistaActual.TabIndex = 3;
            this._lbPistaActual.Text = "label5";
            // 
            // _lbCanalCaption
            // 
            this._lbCanalCaption.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._lbCanalCaption.AutoSize = true;
            this._lbCanalCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lbCanalCaption.Location = new System.Drawing.Point(3, 10);
            this._lbCanalCaption.Margin = new System.Windows.Forms.Padding(3);
            this._lbCanalCaption.Name = "_lbCanalCaption";
            this._lbCanalCaption.Size = new System.Drawing.Size(83, 13);
            this._lbCanalCaption.TabIndex = 2;
            this._lbCanalCaption.Text = "Canal";
            // 
            // _gboxConfiguracion
            // 
            this._gboxConfiguracion.Controls.Add(this.flowLayoutPanel1);
            this._gboxConfiguracion.Location = new System.Drawing.Point(12, 323);
            this._gboxConfiguracion.Name = "_gboxConfiguracion";
            this._gboxConfiguracion.Size = new System.Drawing.Size(196, 117);
            this._gboxConfiguracion.TabIndex = 7;
            this._gboxConfiguracion.TabStop = false;
            this._gboxConfiguracion.Text = "Configuracion";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this._chkRepetir);
            this.flowLayoutPanel1.Controls.Add(this._chkAleatorio);
            this.flowLayoutPanel1.Controls.Add(this._chkGuardarUltimoCanal);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(3);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(190, 98);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // _chkRepetir
            // 
            this._chkRepetir.AutoSize = true;
            this._chkRepetir.Location = new System.Drawing.Point(6, 9);
            this._chkRepetir.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this._chkRepetir.Name = "_chkRepetir";
            this._chkRepetir.Size = new System.Drawing.Size(55, 17);
            this._chkRepetir.TabIndex = 0;
            this._chkRepetir.Text = "repetir";
            this._chkRepetir.UseVisualStyleBackColor = true;
            // 
            // _chkAleatorio
            // 
            this._chkAleatorio.AutoSize = true;
            this._chkAleatorio.Location = new System.Drawing.Point(6, 35);
            this._chkAleatorio.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this._chkAleatorio.Name = "_chkAleatorio";
            this._chkAleatorio.Size = new System.Drawing.Size(66, 17);
            this._chkAleatorio.TabIndex = 1;
            this._chkAleatorio.Text = "aleatorio";
            this._chkAleatorio.UseVisualStyleBackColor = true;
            // 
            // _chkGuardarUltimoCanal
            // 
            this._chkGuardarUltimoCanal.AutoSize = true;
            this._chkGuardarUltimoCanal.Location = new System.Drawing.Point(6, 61);
            this._chkGuardarUltimoCanal.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this._chkGuardarUltimoCanal.Name = "_chkGuardarUltimoCanal";
            this._chkGuardarUltimoCanal.Size = new System.Drawing.Size(92, 17);
            this._chkGuardarUltimoCanal.TabIndex = 2;
            this._chkGuardarUltimoCanal.Text = "guardar ultimo";
            this._chkGuardarUltimoCanal.UseVisualStyleBackColor = true;
            // 
            // _btPararReproduccion
            // 
            this._btPararReproduccion.Location = new System.Drawing.Point(217, 417);
            this._btPararReproduccion.Name = "_btPararReproduccion";
            this._btPararReproduccion.Size = new System.Drawing.Size(126, 23);
            this._btPararReproduccion.TabIndex = 8;
            this._btPararReproduccion.Text = "Parar reproduccion";
            this._btPararReproduccion.UseVisualStyleBackColor = true;
            this._btPararReproduccion.Click += new System.EventHandler(this._btPararReproduccion_Click);
            // 
            // ControlReproduccionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(634, 452);
            this.Controls.Add(this._btPararReproduccion);
            this.Controls.Add(this._gboxConfiguracion);
            this.Controls.Add(this._gboxReproduccionActual);
            this.Controls.Add(this._canalesDataGrid);
            this.Controls.Add(this._pistasDataGrid);
            this.Controls.Add(this._btCerrar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ControlReproduccionDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "ControlReproduccionDialog";
            ((System.ComponentModel.ISupportInitialize)(this._canalesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pistasDataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pistasBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._canalesDataGrid)).EndInit();
            this._gboxReproduccionActual.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this._gboxConfiguracion.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #region IDialogoView Members

        /// <summary>
        /// These explicit interface members forward to the Form's ShowDialog, Close and Closed
        /// event, so code holding an IDialogoView reaches the real form.
        /// </summary>
        DialogResult IDialogoView.ShowDialog()
        {
            return this.ShowDialog();
        }

        void IDialogoView.Close()
        {
            this.Close();
        }

        event EventHandler IDialogoView.Closed
        {
            add
            {
                this.Closed += value;
            }
            remove
            {
                this.Closed -= value;
            }
        }

        #endregion

        private IContainer components;
        private Button _btCerrar;
        private BindingSource _canalesBindingSource;
        private DataGridView _pistasDataGrid;
        private DataGridView _canalesDataGrid;
        private BindingSource _pistasBindingSource;
        private DataGridViewTextBoxColumn Nombre;
        private DataGridViewTextBoxColumn NombrePista;
        private GroupBox _gboxReproduccionActual;
        private TableLayoutPanel tableLayoutPanel1;
        private Label _lbPistaCaption;
        private Label _lbCanalActual;
        private Label _lbPistaActual;
        private Label _lbCanalCaption;
        private GroupBox _gboxConfiguracion;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button _btPararReproduccion;
        private CheckBox _chkRepetir;
        private CheckBox _chkAleatorio;
        private CheckBox _chkGuardarUltimoCanal;
    }
}
