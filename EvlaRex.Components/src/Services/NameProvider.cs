using System;
using System.Linq;
using GalbeNor;

namespace EvlaRex.Components.Services
{
    /// <summary>
    /// Lee los nombres de las tablas "sistemas" y "zonas" del conjunto de datos local.
    /// </summary>
    public class NameProvider : INameProvider
    {
        private readonly ZsmDataSet _dataSet;

        public NameProvider(ZsmDataSet dataSet)
        {
            _dataSet = dataSet;
        }

        public string NameByIdSistema(short idSistema)
        {
            var row = _dataSet.SistemaPorId(idSistema);
            return row == null ? string.Empty : Convert.ToString(row["nombre"]);
        }

        public string ZoneName(short idSistema, int zona)
        {
            var row = _dataSet.Tables["zonas"].Select(string.Format("id_sistema={0} AND numero={1}", idSistema, zona)).FirstOrDefault();
            return row == null ? string.Empty : Convert.ToString(row["texto"]);
        }
    }
}
