using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace EvlaRex.Components.UI
{
	/// <summary>
	/// Picture box that draws a FontAwesome glyph: in InActiveColor, and in ActiveColor while the
	/// mouse is over it.
	/// </summary>
	public class AwesomeIcon : PictureBox
	{
		private IconType _iconType = IconType.Star;
		private Color _activeColor = Color.Black;
		private Color _inActiveColor = Color.DimGray;
		private bool _activo;

		public IconType IconType
		{
			get { return _iconType; }
			set
			{
				_iconType = value;
				Invalidate();
			}
		}

		public Color ActiveColor
		{
			get { return _activeColor; }
			set
			{
				_activeColor = value;
				Invalidate();
			}
		}

		public Color InActiveColor
		{
			get { return _inActiveColor; }
			set
			{
				_inActiveColor = value;
				Invalidate();
			}
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			_activo = true;
			Invalidate();
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			_activo = false;
			Invalidate();
			base.OnMouseLeave(e);
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);

			var area = ClientRectangle;
			var lado = Math.Min(area.Width, area.Height);

			if (lado <= 0)
			{
				return;
			}

			using (var fuente = new Font("FontAwesome", lado * 0.7f, FontStyle.Regular, GraphicsUnit.Pixel))
			using (var pincel = new SolidBrush(_activo ? _activeColor : _inActiveColor))
			using (var formato = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
			{
				pe.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
				pe.Graphics.DrawString(((char)_iconType).ToString(), fuente, pincel, area, formato);
			}
		}
	}
}
