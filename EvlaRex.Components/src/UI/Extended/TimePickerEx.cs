using System;
using System.Windows.Forms;

namespace Extended
{
    /// <summary>
    /// Selector de horas, minutos y segundos.
    /// </summary>
    public class TimePickerEx : UserControl
    {
        private readonly NumericUpDown _hora = new NumericUpDown { Maximum = 23, Width = 45 };
        private readonly NumericUpDown _minuto = new NumericUpDown { Maximum = 59, Width = 45 };
        private readonly NumericUpDown _segundo = new NumericUpDown { Maximum = 59, Width = 45 };

        public TimePickerEx()
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
            panel.Controls.Add(_hora);
            panel.Controls.Add(_minuto);
            panel.Controls.Add(_segundo);
            Controls.Add(panel);
        }

        public int Hora
        {
            get { return (int)_hora.Value; }
            set { _hora.Value = value; }
        }

        public int Minuto
        {
            get { return (int)_minuto.Value; }
            set { _minuto.Value = value; }
        }

        public int Segundo
        {
            get { return (int)_segundo.Value; }
            set { _segundo.Value = value; }
        }

        public TimeSpan Value
        {
            get { return new TimeSpan(Hora, Minuto, Segundo); }
            set { SetDateTime(value.Hours, value.Minutes, value.Seconds); }
        }

        public void SetDateTime(int hora, int minuto, int segundo)
        {
            Hora = hora;
            Minuto = minuto;
            Segundo = segundo;
        }
    }
}
