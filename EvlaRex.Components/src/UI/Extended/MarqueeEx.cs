using System;
using System.Drawing;
using System.Windows.Forms;

namespace Extended
{
    /// <summary>
    /// Marquesina: una línea de texto que se desplaza de derecha a izquierda cuando no cabe en el
    /// control. Puede mostrar un texto temporal durante unos segundos y volver después al texto
    /// de la marquesina.
    /// </summary>
    public class MarqueeEx : Control
    {
        private readonly Timer _timerDesplazamiento = new Timer();
        private readonly Timer _timerTemporal = new Timer();
        private string _textoMarquesina;
        private string _textoTemporal;
        private int _desplazamiento;

        public MarqueeEx()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            _timerDesplazamiento.Interval = 50;
            _timerDesplazamiento.Tick += (s, e) => Desplazar();
            _timerDesplazamiento.Start();
            _timerTemporal.Tick += (s, e) => FinTextoTemporal();
        }

        /// <summary>
        /// Texto fijo de la marquesina.
        /// </summary>
        public string TextoMarquesina
        {
            get { return _textoMarquesina; }
            set
            {
                _textoMarquesina = value;
                if (_textoTemporal == null)
                    Reiniciar();
            }
        }

        /// <summary>
        /// Milisegundos entre cada paso del desplazamiento.
        /// </summary>
        public int TiempoMarquesina
        {
            get { return _timerDesplazamiento.Interval; }
            set { _timerDesplazamiento.Interval = value; }
        }

        /// <summary>
        /// Muestra un texto durante los segundos indicados y vuelve después a TextoMarquesina.
        /// </summary>
        public void NuevoTextoTemporal(string texto, int segundos)
        {
            _timerTemporal.Stop();
            _textoTemporal = texto ?? string.Empty;
            _timerTemporal.Interval = Math.Max(1, segundos) * 1000;
            _timerTemporal.Start();
            Reiniciar();
        }

        private string TextoActual
        {
            get { return _textoTemporal ?? _textoMarquesina ?? string.Empty; }
        }

        private void FinTextoTemporal()
        {
            _timerTemporal.Stop();
            _textoTemporal = null;
            Reiniciar();
        }

        private void Reiniciar()
        {
            _desplazamiento = 0;
            Invalidate();
        }

        private void Desplazar()
        {
            int ancho = TextRenderer.MeasureText(TextoActual, Font).Width;
            if (ancho <= ClientSize.Width)
            {
                if (_desplazamiento != 0)
                    Reiniciar();
                return;
            }

            // El texto sale por la izquierda y vuelve a entrar por la derecha.
            _desplazamiento--;
            if (_desplazamiento < -ancho)
                _desplazamiento = ClientSize.Width;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, TextoActual, Font, new Point(_desplazamiento, (ClientSize.Height - Font.Height) / 2), ForeColor, TextFormatFlags.NoPrefix);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _timerDesplazamiento.Dispose();
                _timerTemporal.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
