using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace SYVITO
{
    /// <summary>
    /// Utilidades generales: copia de objetos, versión del sistema operativo y arrays que crecen
    /// o encogen de uno en uno.
    /// </summary>
    public static class Utiles
    {
        /// <summary>
        /// Copia profunda de un objeto serializable. Null devuelve null.
        /// </summary>
        public static object Clonar(object origen)
        {
            if (origen == null)
                return null;

            BinaryFormatter formateador = new BinaryFormatter();
            using (MemoryStream ms = new MemoryStream())
            {
                formateador.Serialize(ms, origen);
                ms.Position = 0;
                return formateador.Deserialize(ms);
            }
        }

        /// <summary>
        /// Nombre corto de la versión de Windows: "XP", "Vista", "7", "8", "8.1", "10". En otro
        /// sistema, la versión tal cual.
        /// </summary>
        public static string GetOSVersion()
        {
            OperatingSystem os = Environment.OSVersion;
            if (os.Platform != PlatformID.Win32NT)
                return os.Version.ToString();

            Version v = os.Version;
            if (v.Major == 5) return "XP";
            if (v.Major == 6 && v.Minor == 0) return "Vista";
            if (v.Major == 6 && v.Minor == 1) return "7";
            if (v.Major == 6 && v.Minor == 2) return "8";
            if (v.Major == 6 && v.Minor == 3) return "8.1";
            if (v.Major == 10) return "10";
            return v.ToString();
        }

        /// <summary>
        /// Añade un elemento al final del array.
        /// </summary>
        public static void IncArray<T>(ref T[] array, T elemento)
        {
            int n = array == null ? 0 : array.Length;
            Array.Resize(ref array, n + 1);
            array[n] = elemento;
        }

        /// <summary>
        /// Devuelve un array nuevo sin el elemento de la posición indicada.
        /// </summary>
        public static T[] DelArray<T>(T[] array, int posicion)
        {
            T[] resultado = new T[array.Length - 1];
            Array.Copy(array, 0, resultado, 0, posicion);
            Array.Copy(array, posicion + 1, resultado, posicion, array.Length - posicion - 1);
            return resultado;
        }
    }
}
