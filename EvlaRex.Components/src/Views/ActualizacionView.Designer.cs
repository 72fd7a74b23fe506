using EvlaRex.Components.Views.Actualizacion;
using EvlaRex.Components.Helpers;

namespace EvlaRex.Components.Views
{
    partial class ActualizacionView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button m_btActualizar;
        private System.Windows.Forms.Button m_btCancelar;
        private System.Windows.Forms.DataGridView _dgvSistemas;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn _colSelected;
        private System.Windows.Forms.DataGridViewTextBoxColumn _colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn _colType;
        private System.Windows.Forms.DataGridViewTextBoxColumn _colCurrentVersion;
        private System.Windows.Forms.DataGridViewTextBoxColumn _colNextVersion;
        private System.Windows.Forms.DataGridViewButtonColumn _colLoadFirmwareButton;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.m_btActualizar = new System.Windows.Forms.Button();
            this.m_btCancelar = new System.Windows.Forms.Button();
            this._dgvSistemas = new System.Windows.Forms.DataGridView();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._colSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this._colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._colType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._colCurrentVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._colNextVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._colLoadFirmwareButton = new System.Windows.Forms.DataGridViewButtonColumn();
            ((System.ComponentModel.ISupportInitialize)(this._dgvSistemas)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_btActualizar
            // 
            this.m_btActualizar.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_btActualizar.Location = new System.Drawing.Point(3, 268);
            this.m_btActualizar.Name = "m_btActualizar";
            this.m_btActualizar.Size = new System.Drawing.Size(75, 23);
            this.m_btActualizar.TabIndex = 12;
            this.m_btActualizar.Text = "Actualizar";
            this.m_btActualizar.UseVisualStyleBackColor = true;
            this.m_btActualizar.Click += new System.EventHandler(this.m_btActualizar_Click);
            // 
            // m_btCancelar
            // 
            this.m_btCancelar.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.m_btCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btCancelar.Location = new System.Drawing.Point(395, 268);
            this.m_btCancelar.Name = "m_btCancelar";
            this.m_btCancelar.Size = new System.Drawing.Size(82, 23);
            this.m_btCancelar.TabIndex = 11;
            this.m_btCancelar.Text = "Cerrar";
            this.m_btCancelar.UseVisualStyleBackColor = true;
            this.m_btCancelar.Click += new System.EventHandler(this.m_btCancelar_Click);
            // 
            // _dgvSistemas
            // 
            this._dgvSistemas.AllowUserToAddRows = false;
            this._dgvSistemas.AllowUserToDeleteRows = false;
            this._dgvSistemas.AllowUserToResizeColumns = false;
            this._dgvSistemas.AllowUserToResizeRows = false;
            this._dgvSistemas.BackgroundColor = System.Drawing.SystemColors.Window;
            this._dgvSistemas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dgvSistemas.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._colSelected,
            this._colName,
            this._colType,
            this._colCurrentVersion,
            this._colNextVersion,
            this._colLoadFirmwareButton});
            this.tableLayoutPanel1.SetColumnSpan(this._dgvSistemas, 2);
            this._dgvSistemas.Dock = System.Windows.Forms.DockStyle.Fill;
            this._dgvSistemas.Location = new System.Drawing.Point(3, 3);
            this._dgvSistemas.Name = "_dgvSistemas";
            this._dgvSistemas.RowHeadersVisible = false;
            this._dgvSistemas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._dgvSistemas.Size = new System.Drawing.Size(474, 259);
            this._dgvSistemas.TabIndex = 19;
            this._dgvSistemas.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this._dgvSistemas_CellClick);
            this._dgvSistemas.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this._dgvSistemas_CellContentClick);
            this._dgvSistemas.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this._dgvSistemas_CellContentClick);
            this._dgvSistemas.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this._dgvSistemas_RowsAdded);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this._dgvSistemas, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_btActualizar, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_btCancelar, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(480, 294);
            this.tableLayoutPanel1.TabIndex = 20;
            // 
            // _colSelected
            // 
            this._colSelected.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._colSelected.DataPropertyName = "Seleccionado";
            this._colSelected.HeaderText = "";
            this._colSelected.Name = "_colSelected";
            this._colSelected.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this._colSelected.Width = 5;
            // 
            // _colName
            // 
            this._colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this._colName.DataPropertyName = "Nombre";
            this._colName.HeaderText = "Nombre";
            this._colName.Name = "_colName";
            this._colName.ReadOnly = true;
            this._colName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // _colType
            // 
            this._colType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this._colType.DataPropertyName = "Tipo";
            this._colType.HeaderText = "Tipo";
            this._colType.Name = "_colType";
            this._colType.ReadOnly = true;
            this._colType.Width = 53;
            // 
            // _colCurrentVersion
            // 
            this._colCurrentVersion.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._colCurrentVersion.DataPropertyName = "VersionActual";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this._colCurrentVersion.DefaultCellStyle = dataGridViewCellStyle1;
            this._colCurrentVersion.HeaderText = "Actual";
            this._colCurrentVersion.Name = "_colCurrentVersion";
            this._colCurrentVersion.ReadOnly = true;
            this._colCurrentVersion.Width = 62;
            // 
            // _colNextVersion
            // 
            this._colNextVersion.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._colNextVersion.DataPropertyName = "VersionSiguiente";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this._colNextVersion.DefaultCellStyle = dataGridViewCellStyle2;
            this._colNextVersion.HeaderText = "Siguiente";
            this._colNextVersion.Name = "_colNextVersion";
            this._colNextVersion.ReadOnly = true;
            this._colNextVersion.Width = 76;
            // 
            // _colLoadFirmwareButton
            // 
            this._colLoadFirmwareButton.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this._colLoadFirmwareButton.HeaderText = "";
            this._colLoadFirmwareButton.MinimumWidth = 54;
            this._colLoadFirmwareButton.Name = "_colLoadFirmwareButton";
            this._colLoadFirmwareButton.Text = "...";
            this._colLoadFirmwareButton.Width = 54;
            // 
            // ActualizacionView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_btCancelar;
            this.ClientSize = new System.Drawing.Size(480, 294);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActualizacionView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ActualizacionView";
            ((System.ComponentModel.ISupportInitialize)(this._dgvSistemas)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
