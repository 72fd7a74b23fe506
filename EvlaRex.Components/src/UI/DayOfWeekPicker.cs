/*
 * A row of seven checkboxes whose columns follow the culture's first day of week, kept in sync
 * with a DayOfWeek array. OnCulturaActualCambio builds the day-to-checkbox pairs in _bidic and
 * relabels the boxes, and every lookup goes through those pairs. The Dias setter pushes the array
 * into the boxes, while user clicks rebuild the array from the boxes and raise DiasChanged.
 * Programmatic changes set _invalidarEventos, so no event fires for them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using System.Data;

namespace EvlaRex.Components.UI
{
	/// <summary>
	/// Control de eleccion de dia de la semana.
	/// Trabaja con los elementos de DayOfWeek.
	/// </summary>
	public partial class DayOfWeekPicker : UserControl {
		#region _DIAS
		
		/// <summary>
		/// Monday-first order used only to visit each day when pushing _diasBackend into the boxes;
		/// column order comes from the culture instead.
		/// </summary>
		private static readonly DayOfWeek[] TodosLosDiasSemana = new DayOfWeek[] {
			DayOfWeek.Monday, DayOfWeek.Tuesday, DayOfWeek.Wednesday, DayOfWeek.Thursday, DayOfWeek.Friday,
			DayOfWeek.Saturday, DayOfWeek.Sunday
		};
		
		private readonly CheckBox[] _checks;
		private CultureInfo _culturaActual;
		/// <summary>
		/// Day-to-checkbox pairs, rebuilt on each culture change; the lookup methods scan its seven
		/// entries and throw IndexOutOfRangeException on no match.
		/// </summary>
		private List<Tuple<DayOfWeek, CheckBox>> _bidic;
		/// <summary>
		/// While true, CheckedChanged from the boxes is ignored, so programmatic updates neither
		/// rebuild _diasBackend from half-updated boxes nor raise DiasChanged.
		/// </summary>
		private bool _invalidarEventos;
		
		#endregion
		

		
		public DayOfWeekPicker() {
			InitializeComponent();
			
			_checks = new CheckBox[] { _chk1, _chk2, _chk3, _chk4, _chk5, _chk6, _chk7 };		
			_bidic = new List<Tuple<DayOfWeek, CheckBox>>();
			_culturaActual = Application.CurrentCulture;
			_invalidarEventos = false;
			// Builds the mapping, and because _diasBackend is still null here, it is made an empty
			// array and every box is cleared.
			OnCulturaActualCambio();
		}

		public CultureInfo Cultura {
			get {
				return _culturaActual;
			}
			set {
				_culturaActual = value;
				OnCulturaActualCambio();
			}
		}
		
		private DayOfWeek[] _diasBackend;
		public DayOfWeek[] Dias {
			get {
				return _diasBackend;
			}
			set {
				// SequenceEqual is order-sensitive, so the same days in another order still count
				// as a change and are pushed to the boxes.
				if (value != null && _diasBackend.SequenceEqual(value)) {
					return;
				}
				_diasBackend = value;
				RefrescarChecboxesDias();
			}
		}

		private void RefrescarBackendDias() {
			// The result follows column order, e.g. Sunday comes first under a Sunday-first
			// culture.
			_diasBackend = _checks
				.Cast<CheckBox>()
					.Where(chk => chk.Checked == true)
					.Select(chk => DiaFromCheckBox(chk))
					.ToArray();
		}
		
		private void RefrescarChecboxesDias() {
			if (_diasBackend == null) { _diasBackend = new DayOfWeek[0]; }
			_invalidarEventos = true;
			foreach (var dia in TodosLosDiasSemana) {
				this.CheckBoxFromDia(dia).Checked = _diasBackend.Contains(dia);
			}
			_invalidarEventos = false;
		}
		
		public bool EsLaborales
		{
			get {
				// True only when exactly Monday to Friday are checked; any weekend day adds s or
				// d.
				return GetDiasAbreviados() == "lmxjv";
			}
		}
		
		public event EventHandler DiasChanged;
		private void OnCulturaActualCambio()
		{
			var dia = _culturaActual.DateTimeFormat.FirstDayOfWeek;
			_bidic.Clear();
			foreach (DayOfWeek dwn in Enum.GetValues(typeof(DayOfWeek)))
			{
				// The column is the day minus the first day, wrapped into 0..6: with Monday first,
				// Sunday gives 0-1=-1, plus 7 = 6, the last box.
				int id = ((int) dwn) - ((int) dia);
				if (id < 0) {
					id += 7;
				}
				var chk = _checks[id] as CheckBox;
				
				string diaCorto = _culturaActual.DateTimeFormat.GetShortestDayName(dwn);
				diaCorto =  char.ToUpper(diaCorto[0]) + diaCorto.Substring(1);
				chk.Text = diaCorto;
				
				string diaLargo = _culturaActual.DateTimeFormat.GetDayName(dwn);
				diaLargo =  char.ToUpper(diaLargo[0]) + diaLargo.Substring(1);
				_ttip.SetToolTip(chk, diaLargo);
				
				if (dwn == DayOfWeek.Sunday) {
					chk.ForeColor = System.Drawing.Color.Red;
				} else {
					chk.ForeColor = this.ForeColor;
				}
				_bidic.Add(new Tuple<DayOfWeek, CheckBox>(dwn, chk));
			}
			// Re-applies the selected days, since each day may now sit in a different box.
			RefrescarChecboxesDias();
		}
		
		private bool IsChecked(DayOfWeek dia)
		{
			foreach (var tp in _bidic)
			{
				if (tp.Item1 == dia) {
					return tp.Item2.Checked;
				}
			}
			throw new IndexOutOfRangeException();
		}
		
		private CheckBox CheckBoxFromDia(DayOfWeek dia)
		{
			foreach (var tp in _bidic)
			{
				if (tp.Item1 == dia) {
					return tp.Item2;
				}
			}
			throw new IndexOutOfRangeException();
		}
		
		private DayOfWeek DiaFromCheckBox(CheckBox chk)
		{
			foreach (var tp in _bidic)
			{
				if (tp.Item2 == chk) {
					return tp.Item1;
				}
			}
			throw new IndexOutOfRangeException();
		}
		
		void CheckBox_CheckedChanged(object sender, EventArgs e) {
			OnDiasCambio(EventArgs.Empty);
		}
		
		private void OnDiasCambio(EventArgs e) {
			if (_invalidarEventos == true) { return; }
			this.RefrescarBackendDias();
			if (DiasChanged != null) { DiasChanged(this, e); }
		}
		
		public void Ninguno()
		{
			_invalidarEventos = true;
			foreach (var chk in _checks) {
				chk.Checked = false;
			}
			_invalidarEventos = false;
			// The boxes were changed with events suppressed, so the array is rebuilt here and
			// DiasChanged is not raised.
			this.RefrescarBackendDias();
		}
		
		public void Todos()
		{
			_invalidarEventos = true;
			foreach (var chk in _checks) {
				chk.Checked = true;
			}
			_invalidarEventos = false;
			this.RefrescarBackendDias();
		}
		
		public void Laborables()
		{
			_invalidarEventos = true;
			foreach (DayOfWeek dwn in Enum.GetValues(typeof(DayOfWeek)))
			{
				if (dwn == DayOfWeek.Sunday || dwn == DayOfWeek.Saturday) {
					this.CheckBoxFromDia(dwn).Checked = false;
				} else {
					this.CheckBoxFromDia(dwn).Checked = true;
				}
			}
			_invalidarEventos = false;
			this.RefrescarBackendDias();
		}
		
		public void SetDia(DayOfWeek dia, bool valor)
		{
			_invalidarEventos = true;
			this.CheckBoxFromDia(dia).Checked = valor;
			_invalidarEventos = false;
			this.RefrescarBackendDias();
		}
		
		/// <summary>
		/// Letters always come in Monday-to-Sunday order regardless of culture, e.g. Monday and
		/// Friday checked give "lv".
		/// </summary>
		public string GetDiasAbreviados()
		{
			string diasAbreviados = "";
			if (this.CheckBoxFromDia(DayOfWeek.Monday).Checked) { diasAbreviados += "l"; }
			if (this.CheckBoxFromDia(DayOfWeek.Tuesday).Checked) { diasAbreviados += "m"; }
			if (this.CheckBoxFromDia(DayOfWeek.Wednesday).Checked) { diasAbreviados += "x"; }
			if (this.CheckBoxFromDia(DayOfWeek.Thursday).Checked) { diasAbreviados += "j"; }
			if (this.CheckBoxFromDia(DayOfWeek.Friday).Checked) { diasAbreviados += "v"; }
			if (this.CheckBoxFromDia(DayOfWeek.Saturday).Checked) { diasAbreviados += "s"; }
			if (this.CheckBoxFromDia(DayOfWeek.Sunday).Checked) { diasAbreviados += "d"; }
			return diasAbreviados;
		}
	}
}
