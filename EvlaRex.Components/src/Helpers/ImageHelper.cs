using System;
using System.Drawing;

namespace EvlaRex.Components.Helpers
{
    /// <summary>
    /// Utilidades de imagen para dar forma a las ventanas y crear iconos de color
    /// </summary>
    public static class ImageHelper
    {
        /// <summary>
        /// Región de la imagen sin los píxeles del color dado (el color de fondo a recortar).
        /// Un píxel se toma por ese color si la suma de las diferencias de sus componentes no pasa de la tolerancia.
        /// </summary>
        public static Region GetRegionOfColor(Bitmap imagen, Color color, int tolerancia)
        {
            Region region = new Region();
            region.MakeEmpty();

            for (int y = 0; y < imagen.Height; y++)
            {
                //Cada tramo de la fila que no es del color se añade como un rectángulo
                int inicio = -1;
                for (int x = 0; x <= imagen.Width; x++)
                {
                    bool dentro = x < imagen.Width && !EsDelColor(imagen.GetPixel(x, y), color, tolerancia);
                    if (dentro && inicio < 0)
                    {
                        inicio = x;
                    }
                    else if (!dentro && inicio >= 0)
                    {
                        region.Union(new Rectangle(inicio, y, x - inicio, 1));
                        inicio = -1;
                    }
                }
            }

            return region;
        }

        /// <summary>
        /// Icono del tamaño dado relleno de un color
        /// </summary>
        public static Icon CreateIconFromColor(Color color, int ancho, int alto)
        {
            using (Bitmap bmp = new Bitmap(ancho, alto))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                using (SolidBrush brush = new SolidBrush(color))
                {
                    g.FillRectangle(brush, 0, 0, ancho, alto);
                }

                return Icon.FromHandle(bmp.GetHicon());
            }
        }

        private static bool EsDelColor(Color pixel, Color color, int tolerancia)
        {
            return Math.Abs(pixel.R - color.R) + Math.Abs(pixel.G - color.G) + Math.Abs(pixel.B - color.B) <= tolerancia;
        }
    }
}
