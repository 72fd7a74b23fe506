/*
 * Gates privileged actions behind a password session. It starts in always-privileged mode.
 * ConfigurarPassword stores a salted PBKDF2 hash, opens a one-minute session and starts a
 * one-second tick that counts it down. Super and Elevar renew the session, EsSuper only reads it,
 * and Autentificar prompts for the password when no session is active.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using EvlaRex.Components.Timing;
using EvlaRex.Components.Localization;

namespace EvlaRex.Components.Services
{
    public class ControlAcceso : IControlAcceso
    {
        /// <summary>
        /// At one tick per second, a session ends after 60 ticks without renewal.
        /// </summary>
        private static readonly TimeSpan DuracionSesion = TimeSpan.FromMinutes(1);

        private ITickSource _tickSource;
        private IMetodoAutentificacion _metodoAuth;

        private TimeSpan _tiempoParaExpirar;

        private bool _superPorDefecto;
        private bool _sesionActiva;
        private byte[] _password;
        private byte[] _salt;

        private StringResourceManager _stringResource = new StringResourceManager();

        public ControlAcceso(ITickSource tickSource, IMetodoAutentificacion metodoAuth)
        {
            _tickSource = tickSource;
            _metodoAuth = metodoAuth;
            this.ConfigurarSiempreSuper();
        }

        public void ConfigurarSiempreSuper()
        {
            _superPorDefecto = true;
            _tiempoParaExpirar = TimeSpan.Zero;
        }

        /// <summary>
        /// A new random 16-byte salt is drawn on every call, and the stored hash depends on it; the
        /// caller counts as elevated right after setting the password.
        /// </summary>
        public void ConfigurarPassword(string password)
        {
            _superPorDefecto = false;

            _salt = new byte[16];
            using (var rng = new RNGCryptoServiceProvider())
                rng.GetBytes(_salt);
            _password = CalcularHash(password);

            _sesionActiva = true;
            _tiempoParaExpirar = DuracionSesion;
            IniciarTimerSesion();
        }

        private void IniciarTimerSesion()
        {
            _tickSource.Start(1000, ProcesarTickTimer);
        }

        /// <summary>
        /// Ticks do nothing in always-privileged mode or once the countdown reaches zero, so an
        /// expired session stays expired until Elevar succeeds.
        /// </summary>
        private void ProcesarTickTimer()
        {
            if (_superPorDefecto || _tiempoParaExpirar == TimeSpan.Zero)
                return;

            _tiempoParaExpirar -= TimeSpan.FromSeconds(1);
            if (_tiempoParaExpirar == TimeSpan.Zero)
                _sesionActiva = false;
        }

        /// <summary>
        /// Reading this renews an active session to a full minute; an expired session is not
        /// reopened.
        /// </summary>
        public bool Super
        {
            get
            {
                if (_superPorDefecto)
                    return true;

                if (_sesionActiva)
                    ReiniciarSesion();

                return _sesionActiva;
            }
        }

        /// <summary>
        /// An active session returns true without checking the password. Otherwise the candidate is
        /// hashed with the stored salt and compared byte by byte, and a match opens a fresh
        /// session.
        /// </summary>
        public bool Elevar(String passw)
        {
            if (_superPorDefecto || _sesionActiva)
                return true;

            var hash = this.CalcularHash(passw);
            if (hash.SequenceEqual(_password))
            {
                ReiniciarSesion();
                return true;
            }
            return false;
        }

        private void ReiniciarSesion()
        {
            _tiempoParaExpirar = DuracionSesion;
            _sesionActiva = true;
        }

        public bool EsSuper()
        {
            return _superPorDefecto || _sesionActiva;
        }

        public bool EsSuper(bool renovar)
        {
            if (renovar)
                return this.Super;
            return this.EsSuper();
        }

        /// <summary>
        /// Derives 32 bytes from the UTF-8 text with Rfc2898DeriveBytes (PBKDF2), using the stored
        /// salt and 10000 iterations.
        /// </summary>
        private byte[] CalcularHash(String text)
        {
            using (var kdf = new Rfc2898DeriveBytes(Encoding.UTF8.GetBytes(text), _salt, 10000))
                return kdf.GetBytes(32);
        }

        /// <summary>
        /// Returns false if the prompt is cancelled; otherwise the entered value goes through
        /// Elevar.
        /// </summary>
        public bool Autentificar()
        {
            if (this.EsSuper())
                return true;

            var resul = this._metodoAuth.AutentificarPassword(_stringResource.GetString("CONFIRMAPASSW_FRM_TITULO"), _stringResource.GetString("ACCESO_PASSW_TEXTO"));
            if (resul.Cancelado)
                return false;

            return this.Elevar(resul.Valor);
        }
    }
}
