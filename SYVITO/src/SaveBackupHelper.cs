using System.IO;
using GalbeNor;

namespace SYVITO
{
    /// <summary>
    /// Guarda una copia de seguridad (.bsm) de los datos del cliente: la cabecera con la fecha y
    /// los datos encriptados que da ZsmDataSet.GeneraBackup, tal como los lee CargaBackup.
    /// </summary>
    public class SaveBackupHelper
    {
        public void Save(ZsmDataSet datos, string archivo)
        {
            File.WriteAllBytes(archivo, datos.GeneraBackup());
        }
    }
}
