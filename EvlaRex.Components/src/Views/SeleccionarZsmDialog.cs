using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MireTro;
using EvlaRex.Components.Models;
using EvlaRex.Components.Services;

namespace EvlaRex.Components.Views
{
    /// <summary>
    /// Elige uno de los dispositivos conectados. SoloZsm1050 limita la lista a los 1050, y los
    /// Filtrados (el dispositivo de origen de una copia) se dejan fuera.
    /// </summary>
    public class SeleccionarZsmDialog : DialogBase
    {
        private readonly ISistemasZsmRepository _repositorio;
        private readonly INameProvider _nombres;
        private readonly ListBox _lista = new ListBox { Left = 12, Top = 12, Width = 260, Height = 160, DisplayMember = "Nombre" };
        private readonly Button _btAceptar = new Button { Left = 116, Top = 180, Width = 75, DialogResult = DialogResult.OK };
        private readonly Button _btCancelar = new Button { Left = 197, Top = 180, Width = 75, DialogResult = DialogResult.Cancel };
        private IZsm _seleccionado;

        public SeleccionarZsmDialog(ISistemasZsmRepository repositorio, INameProvider nombres)
        {
            _repositorio = repositorio;
            _nombres = nombres;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(284, 214);
            Controls.AddRange(new Control[] { _lista, _btAceptar, _btCancelar });
            AcceptButton = _btAceptar;
            CancelButton = _btCancelar;
            _lista.SelectedIndexChanged += (s, e) =>
            {
                _seleccionado = _lista.SelectedItem as IZsm;
                _btAceptar.Enabled = _seleccionado != null;
            };
        }

        public bool SoloZsm1050 { get; set; }

        public IList<IZsm> Filtrados { get; } = new List<IZsm>();

        public IZsm Seleccionado
        {
            get { return _seleccionado; }
            set { _seleccionado = value; }
        }

        protected override void LoadCultureResources()
        {
            _btAceptar.Text = GetString("bt_aceptar");
            _btCancelar.Text = GetString("bt_cancelar");

            var sistemas = _repositorio.Cast<Wzsm1040>()
                .Where(w => !SoloZsm1050 || w.EsZsm1050)
                .Where(w => !Filtrados.Any(f => f.Id == w.ID))
                .Select(w => (IZsm)new ZsmModel { Id = w.ID, Nombre = _nombres.NameByIdSistema((short)w.ID) })
                .ToArray();
            _lista.Items.AddRange(sistemas);
            var previo = _seleccionado == null ? null : sistemas.FirstOrDefault(s => s.Id == _seleccionado.Id);
            if (previo != null)
                _lista.SelectedItem = previo;
            _btAceptar.Enabled = _lista.SelectedItem != null;
        }
    }
}
