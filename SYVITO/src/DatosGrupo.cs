using GalbeNor;

namespace SYVITO
{
    /// <summary>
    /// Datos de un grupo que edita ConfigGruposFrm: los de GalbeNor.CamposGrupo, con el color
    /// bajo el nombre que usa la lista de grupos y la marca de si el grupo tiene color (un valor
    /// 0 es "sin color").
    /// </summary>
    public class DatosGrupo : CamposGrupo
    {
        public bool HayColor;

        public int ValorColor
        {
            get { return ColorRGB; }
            set { ColorRGB = value; }
        }
    }
}
