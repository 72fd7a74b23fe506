/*
 * Shows one IAlarma in a table of labels through WinForms data binding and hands its action button
 * to callers. Setting Alarma removes the old bindings and then binds the new alarm's properties by
 * name. Reles and Zonas arrays are turned into text by the Format handler.
 */
using System;
using System.Windows.Forms;
using EvlaRex.Components.Models;
using System.Collections.Generic;
using System.Linq;

namespace EvlaRex.Components.Views {

    public partial class AlarmaInfoPanel : UserControl {

        private IAlarma _alarma;
        public AlarmaInfoPanel() {
            InitializeComponent();
        }

        private void OnAlarmaChanging() {
            if(_alarma == null)
                return;
            // Labels sit inside _tabla rather than directly in this control, so both levels must
            // be cleared.
            CleanChildrenDataBindings(this);
            CleanChildrenDataBindings(_tabla);
            this.DataBindings.Clear();
        }

        private static void CleanChildrenDataBindings(Control parent) {
            foreach(Control control in parent.Controls) {
                control.DataBindings.Clear();
            }
        }

        private void OnAlarmaChanged() {
            if(_alarma == null) {
                return;
            }
            // Properties are bound by name, so the names must match IAlarma's public properties.
            _lbTipo.DataBindings.Add("Text", _alarma, "Tipo");
            var binding1 = new Binding("Text", _alarma, "Reles");
            binding1.Format += new ConvertEventHandler(Binding_RelesZonas_Text);
            _lbReles.DataBindings.Add(binding1);
            var binding2 = new Binding("Text", _alarma, "Zonas");
            binding2.Format += new ConvertEventHandler(Binding_RelesZonas_Text);
            _lbZonas.DataBindings.Add(binding2);
            _lbAudio.DataBindings.Add("Text", _alarma, "Audio");
            _lbAudio.DataBindings.Add("Visible", _alarma, "UsaAudio");
            _lbTituloAudio.DataBindings.Add("Visible", _alarma, "UsaAudio");
            // When Activada is false, the table is hidden and the whole control is disabled.
            _tabla.DataBindings.Add("Visible", _alarma, "Activada");
            this.DataBindings.Add("Enabled", _alarma, "Activada");
        }

        public IAlarma Alarma {
            get {
                return _alarma;
            }
            set {
                if(_alarma == value)
                    return;
                // Old bindings are cleared first, and this returns early if there was no previous
                // alarm. Setting null only clears.
                OnAlarmaChanging();
                _alarma = value;
                OnAlarmaChanged();
            }
        }

        public Button ActionButton {
            get {
                return _actionButton;
            }
        }
        private void Binding_RelesZonas_Text(object sender, ConvertEventArgs e) {
            // Lists the 1-based positions of true entries. For example, {true, false, true}
            // becomes "1, 3", and an array with no true entries becomes "NInguno".
            bool[] arreglo = e.Value as bool[];
            var lista = new List<string>();
            for(int i = 0; i < arreglo.Length; i++) {
                if(arreglo[i])
                    lista.Add(Convert.ToString(i+1));
            }
            if(lista.Count > 0){
                e.Value = string.Join(", ", lista);
            }
            else {
                e.Value = "NInguno";
            }
        }
    }
}
