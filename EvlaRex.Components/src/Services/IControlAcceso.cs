using System;

namespace EvlaRex.Components.Services
{
    /// <summary>
    /// Controls whether the session has elevated rights.
    /// </summary>
    public interface IControlAcceso
    {
        /// <summary>
        /// Forzar perfil super
        /// </summary>
        void ConfigurarSiempreSuper();

        /// <summary>
        /// Forzar una contraseña fija
        /// </summary>
        /// <param name="password"></param>
        void ConfigurarPassword(String password);

        /// <summary>
        /// Si estamos logados con privilegios super
        /// </summary>
        bool Super { get; }

        /// <summary>
        /// Si estamos logados con privilegios super
        /// </summary>
        bool EsSuper(bool renovar);

        /// <summary>
        /// Si estamos logados con privilegios super
        /// </summary>
        bool EsSuper();

        /// <summary>
        /// Logarse
        /// </summary>
        /// <param name="passw"></param>
        /// <returns></returns>
        bool Elevar(string passw);

        /// <summary>
        /// Checks credentials without a given password.
        /// </summary>
        bool Autentificar();

    }
}
