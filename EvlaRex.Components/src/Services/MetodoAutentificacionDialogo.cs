/*
 * Asks the user for a password through a modal, topmost ConfirmaPasswordDialog. An OK result
 * returns the typed password, any other dialog result returns a cancelled Resultado, and the
 * dialog is disposed either way.
 */
using System.Windows.Forms;
using EvlaRex.Components.Views;

namespace EvlaRex.Components.Services
{
    public class MetodoAutentificacionDialogo
		: IMetodoAutentificacion
    {
        public Resultado<string> AutentificarPassword(string titulo, string descripcion)
        {
            using (var dialogo = new ConfirmaPasswordDialog())
            {
                dialogo.TopMost = true;
                dialogo.Titulo = titulo;
                dialogo.Descripcion = descripcion;

                if (DialogResult.OK == dialogo.ShowDialog())
                {
                    return Resultado.Crear(dialogo.Password);
                }
                else
                {
                    return Resultado.CrearCancelado<string>();
                }
            }
        }
    }
}
