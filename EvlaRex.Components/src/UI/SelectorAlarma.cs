/*
 * Shows one selectable alarm by binding the labels and check box in the group box to the
 * IAlarmaSeleccionable set through Alarma. Setting Alarma first clears the controls' bindings,
 * then stores the new alarm, then binds text, checked, visible and enabled properties to it.
 * Format handlers turn raw values into display text: the sensor number becomes one-based, bool
 * arrays become lists of one-based indices, and the alarm type goes through the resource manager.
 * The GetString helpers fall back to the resource name when a lookup or format fails.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EvlaRex.Components.Enums;
using EvlaRex.Components.Localization;
using EvlaRex.Components.Models;

using System.Resources;

namespace EvlaRex.Components.UI
{
	public partial class SelectorAlarma : UserControl
	{
		public SelectorAlarma()
		{
			InitializeComponent();
		}

		private void OnAlarmaChanging()
		{
			if (_alarma == null)
			{
				return;
			}

			// The bindings added in OnAlarmaChanged go, so the next alarm can bind the same
			// properties again.
			foreach (Control control in new Control[] { this, _chkTitulo, _lbTipo, _lbReles, _lbZonas, _lbAudio, _lbTituloAudio, _tabla })
			{
				control.DataBindings.Clear();
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
		}

		private void OnAlarmaChanged()
		{
			if (_alarma == null)
			{
				return;
			}

			_chkTitulo.DataBindings.Add("Text", _alarma, "NumeroSensor")
				.Format += Binding_NumeroSensor_Text;
			// OnPropertyChanged writes a click on the check box back to Seleccionado at once.
			_chkTitulo.DataBindings.Add("Checked", _alarma, "Seleccionado", false, DataSourceUpdateMode.OnPropertyChanged);

			_lbTipo.DataBindings.Add("Text", _alarma, "Tipo")
				.Format += Binding_Tipo_Format;
			_lbReles.DataBindings.Add("Text", _alarma, "Reles")
				.Format += Binding_RelesZonas_Text;
			_lbZonas.DataBindings.Add("Text", _alarma, "Zonas")
				.Format += Binding_RelesZonas_Text;
			_lbAudio.DataBindings.Add("Text", _alarma, "Audio");

			// UsaAudio hides both the audio value and its title, while Activada hides the table
			// and disables the whole control.
			_lbAudio.DataBindings.Add("Visible", _alarma, "UsaAudio");
			_lbTituloAudio.DataBindings.Add("Visible", _alarma, "UsaAudio");
			_tabla.DataBindings.Add("Visible", _alarma, "Activada");
            this.DataBindings.Add("Enabled", _alarma, "Activada");
		}

		public IAlarmaSeleccionable Alarma
		{
			get
			{
				return _alarma;
			}
			set
			{
				// Assigning the same instance again does nothing, so its bindings are not torn
				// down and rebuilt.
				if (_alarma == value)
				{
					return;
				}

				// The order matters: OnAlarmaChanging must still see the old alarm, and it returns
				// early on the first assignment; setting null clears the bindings and binds
				// nothing.
				OnAlarmaChanging();
				_alarma = value;
				OnAlarmaChanged();
			}
		}

		private void Binding_NumeroSensor_Text(object sender, ConvertEventArgs e)
        {
			// The stored number is zero-based, so a NumeroSensor of 0 shows as sensor 1; which
			// text is used depends on Activada at format time.
			int v = Convert.ToInt32 (e.Value) + 1;

			if (_alarma.Activada)
            {
				e.Value = GetString("selectoralarma_sensor_x", v);
            }
			else
            {
                e.Value = GetString("selectoralarma_sensor_no_activado_x", v);
            }

		}

		private void Binding_RelesZonas_Text(object sender, ConvertEventArgs e)
		{
			bool[] v = e.Value as bool[];
			List<string> parts = new List<string>();

			// Each true index i adds i + 1, so {true, false, true} gives "1, 3", and no true
			// entries give the "ninguno" string.
			for (int i = 0; i < v.Length; i++)
			{
				if (v[i])
				{
					parts.Add(Convert.ToString(i + 1));
				}
			}

			if (parts.Count > 0)
			{
				e.Value = String.Join(", ", parts);
			}
			else
			{
				e.Value = GetString("selectoralarma_ninguno");
			}
		}

		private void Binding_Tipo_Format(object sender, ConvertEventArgs e)
		{
			e.Value = _resourceManager.GetStringEnum((TipoAlarma)e.Value);
		}

		private string GetString(string name)
		{
			try
			{
				return _resourceManager.GetString(name);
			}
			catch (MissingManifestResourceException)
			{
				return name;
			}
		}

		private string GetString(string name, params object[] args)
		{
			try
			{
				// A missing resource is formatted as its own name, and a pattern whose
				// placeholders do not match its arguments returns the bare name.
				return string.Format(GetString(name), args);
            }
			catch(FormatException)
            {
				return name;
            }
		}
	}
}
