/*
 * Defines two small input dialogs. MacInputFrm collects a MAC address through a MacAddressEx
 * control and exposes it only when the user confirmed with Aceptar, and it replaces its button
 * captions with localized strings on Load. SerialInputFrm asks for an activation key in a text box
 * and returns the typed text whatever button closed it, marking acceptance with DialogResult.Yes
 * rather than OK.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;
using GalbeNor.Core;
using MireTro.Core;
using MireTro.Core.Messages;
using CrtImplementationDetails;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace SYVITO
{
    public class MacInputFrm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button m_btAceptar;
        private Extended.MacAddressEx m_mac;
        private System.Windows.Forms.Button m_btCancelar;
        private System.ComponentModel.Container components;

		private EvlaRex.Components.Localization.StringResourceManager _stringManager;
        public MacInputFrm(string titulo)
        { 
            InitializeComponent();
            // Set after InitializeComponent so the caller's title replaces the designer default.
            this.Text = titulo;
            this.Load +=this_Load;

            // Starts as Cancel, so closing the window any way other than Aceptar leaves MAC empty.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            m_btAceptar.Click +=m_btAceptar_Click;
			m_btCancelar.Click +=m_btCancelar_Click;
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
                // Called from Dispose(), the designer components are released before the base
                // form; on the finalizer path only the base is released.
                if (A_0)
                {
                    try
                    {
                        DisposeComponents();
                    }
                    finally
                    {
                        base.Dispose(true);
                    }
                }
                else
                {
                    base.Dispose(false);
                }
        }
        private void DisposeComponents()
        {
            System.ComponentModel.Container container = this.components;
            if (container != null)
            {
                container.Dispose();
            }
        }

      public string MAC
		{
			get
			{
				// Returns string.Empty unless Aceptar set OK, so callers can test the result for
				// emptiness.
				if (DialogResult == DialogResult.OK)
                    return m_mac.GetMAC();
				else
					return string.Empty;
			}
		}
        private void InitializeComponent()
        {
            this.m_btAceptar = new System.Windows.Forms.Button();
            this.m_mac = new Extended.MacAddressEx();
            this.m_btCancelar = new System.Windows.Forms.Button();
            base.SuspendLayout();
            this.m_btAceptar.Location = new System.Drawing.Point(25, 60);
            this.m_btAceptar.Name = "m_btAceptar";
            this.m_btAceptar.Size = new System.Drawing.Size(75, 23);
            this.m_btAceptar.TabIndex = 0;
            this.m_btAceptar.Text = "Aceptar";
            this.m_btAceptar.UseVisualStyleBackColor = true;
            
			this.m_mac.Location = new System.Drawing.Point(25, 12);
            this.m_mac.Name = "m_mac";
            this.m_mac.Size = new System.Drawing.Size(225, 31);
            
			this.m_mac.TabIndex = 1;
            this.m_btCancelar.Location = new System.Drawing.Point(175, 60);
            this.m_btCancelar.Name = "m_btCancelar";
            this.m_btCancelar.Size = new System.Drawing.Size(75, 23);
            this.m_btCancelar.TabIndex = 2;
            this.m_btCancelar.Text = "Cancelar";
            this.m_btCancelar.UseVisualStyleBackColor = true;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(292, 94);
            base.Controls.Add(this.m_btCancelar);
            base.Controls.Add(this.m_mac);
            base.Controls.Add(this.m_btAceptar);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "MacInputFrm";
            this.Text = "MAC del sistema";
            base.ResumeLayout(false);
        }

		private string GetString( string name )
		{
			// The resource manager is created on first lookup and reused for every later string.
			if ( _stringManager == null )
			{
				_stringManager = new EvlaRex.Components.Localization.StringResourceManager();
			}

			return _stringManager.GetString( name );
		}

		private void this_Load(object sender, System.EventArgs e)
		{
			CargarIdioma();
		}

		private void CargarIdioma()
		{
			// Runs on Load, overriding the Aceptar and Cancelar captions set in
			// InitializeComponent.
			this.m_btAceptar.Text = GetString( "CAMBIOPASSW_BTN_ACEPTAR" );
			this.m_btCancelar.Text = GetString( "CAMBIOPASSW_BTN_CANCELAR" );
		}

		private void m_btAceptar_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}

		private void m_btCancelar_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
    }

	

	public class SerialInputFrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox m_txClave;
		private System.Windows.Forms.Label m_lbTexto;
		private System.Windows.Forms.Button m_btAceptar;
		private System.Windows.Forms.Button m_btCancelar;
		private System.ComponentModel.Container components;

		public SerialInputFrm( string titulo, string texto )
		{
			InitializeComponent();
			m_lbTexto.Text = texto;
			this.Text = titulo;
			m_btAceptar.Click += this.m_btAceptar_Click;
		}


		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs( UnmanagedType.U1 )] bool p)
		{
				if (p)
				{
					try
					{
						DisposeComponents();
					}
					finally
					{
						base.Dispose(true);
					}
				}
				else
				{
					base.Dispose(false);
				}
		}

        private void DisposeComponents()
        {
            System.ComponentModel.Container container = components;
            if (container != null)
            {
                container.Dispose();
            }
        }


		public string Serial
		{
			get
			{
				// Not checked against DialogResult, so the typed text comes back even after
				// Cancelar or Escape.
				return m_txClave.Text;
			}
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( SYVITO.SerialInputFrm ) );
			this.m_txClave = new System.Windows.Forms.TextBox();
			this.m_lbTexto = new System.Windows.Forms.Label();
			this.m_btAceptar = new System.Windows.Forms.Button();
			this.m_btCancelar = new System.Windows.Forms.Button();
			SuspendLayout();
			this.m_txClave.Location = new System.Drawing.Point( 37, 34 );
			this.m_txClave.Name = "m_txClave";
			this.m_txClave.Size = new System.Drawing.Size( 353, 20 );
			this.m_txClave.TabIndex = 0;
			this.m_lbTexto.AutoSize = true;
			this.m_lbTexto.Location = new System.Drawing.Point( 37, 13 );
			this.m_lbTexto.Name = "m_lbTexto";
			this.m_lbTexto.Size = new System.Drawing.Size( 288, 13 );
			this.m_lbTexto.TabIndex = 1;
			this.m_lbTexto.Text = "Introduzca la clave que encontrará en la caja del programa:";
			this.m_btAceptar.Location = new System.Drawing.Point( 88, 62 );
			this.m_btAceptar.Name = "m_btAceptar";
			this.m_btAceptar.Size = new System.Drawing.Size( 75, 23 );
			this.m_btAceptar.TabIndex = 2;
			this.m_btAceptar.Text = "Aceptar";
			this.m_btAceptar.UseVisualStyleBackColor = true;
			this.m_btCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btCancelar.Location = new System.Drawing.Point( 238, 62 );
			this.m_btCancelar.Name = "m_btCancelar";
			this.m_btCancelar.Size = new System.Drawing.Size( 75, 23 );
			this.m_btCancelar.TabIndex = 3;
			this.m_btCancelar.Text = "Cancelar";
			this.m_btCancelar.UseVisualStyleBackColor = true;
			AcceptButton = m_btAceptar;
			AutoScaleDimensions = new System.Drawing.SizeF( 6, 13 );
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			CancelButton = m_btCancelar;
			ClientSize = new System.Drawing.Size( 427, 97 );
			Controls.Add( m_btCancelar );
			Controls.Add( m_btAceptar );
			Controls.Add( m_lbTexto );
			Controls.Add( m_txClave );
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			Icon = ( ( System.Drawing.Icon )( resources.GetObject( "$this.Icon" ) ) );
			Name = "SerialInputFrm";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "Clave de activación";
			ResumeLayout( false );
			PerformLayout();
		}

		private void m_btAceptar_Click(object sender, System.EventArgs e)
		{
			// Acceptance is signalled with Yes, not OK, so callers must compare against
			// DialogResult.Yes.
			this.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.Close();
		}
	}
}
