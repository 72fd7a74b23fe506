using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using EvlaRex.Components;
using GalbeNor;
using MireTro;
using Xunit;

namespace SYVITO.Tests
{
    /// <summary>
    /// Lo que Program.Main une una vez por proceso: los datos (en una carpeta temporal), las
    /// comunicaciones, la ventana principal MDI, el ServiceLocator y el DialogNavigator. Las clases
    /// de la colección "WinForms" lo comparten, y cada una lo deja vacío al terminar (Vaciar).
    /// Como en el programa, todo corre en un solo hilo de ventanas (STA) con su contexto de
    /// WinForms: las pruebas le pasan su contenido con EnUI, y sus esperas atienden sus mensajes.
    /// </summary>
    public class ProgramaFixture : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "syvito-" + Guid.NewGuid().ToString("N"));
        public readonly ZsmDataSet Datos;
        public readonly ZsmComunicaciones Comunicaciones;
        public readonly Form Principal;

        readonly BlockingCollection<Action> _cola = new BlockingCollection<Action>();
        readonly Thread _hilo;

        public ProgramaFixture()
        {
            _hilo = new Thread(AtenderCola) { IsBackground = true, Name = "UI" };
            _hilo.SetApartmentState(ApartmentState.STA);
            _hilo.Start();
            Directory.CreateDirectory(Dir);
            Datos = EnUI(() =>
            {
                var datos = new ZsmDataSet(Dir);
                datos.LeeXml();
                return datos;
            });
            Comunicaciones = EnUI(() => new ZsmComunicaciones());
            Principal = EnUI(() => new Form { IsMdiContainer = true });
            EnUI(() =>
            {
                ServiceLocator.Inicializar(Comunicaciones, Datos, Principal);
                DialogNavigator.Inicializar(ServiceLocator.Instancia());
            });
        }

        /// <summary>
        /// El hilo de ventanas: crea el contexto de WinForms (y con él su control oculto, por el que
        /// llegan los eventos de los sistemas) y ejecuta las acciones de una en una, cada una con ese contexto.
        /// </summary>
        void AtenderCola()
        {
            var contexto = new WindowsFormsSynchronizationContext();
            foreach (var accion in _cola.GetConsumingEnumerable())
            {
                SynchronizationContext.SetSynchronizationContext(contexto);
                accion();
            }
        }

        /// <summary>
        /// Ejecuta la acción en el hilo de ventanas y espera a que termine; su excepción sale aquí.
        /// </summary>
        public void EnUI(Action accion)
        {
            EnUI<object>(() => { accion(); return null; });
        }

        public T EnUI<T>(Func<T> funcion)
        {
            if (Thread.CurrentThread == _hilo) return funcion();
            T resultado = default(T);
            ExceptionDispatchInfo error = null;
            using (var hecho = new ManualResetEventSlim())
            {
                _cola.Add(() =>
                {
                    try { resultado = funcion(); }
                    catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
                    finally { hecho.Set(); }
                });
                hecho.Wait();
            }
            error?.Throw();
            return resultado;
        }

        /// <summary>
        /// Atiende la cola de mensajes de WinForms (en el hilo de ventanas) hasta que se cumple la
        /// condición, diez segundos como mucho.
        /// </summary>
        public static void Esperar(Func<bool> condicion)
        {
            var limite = DateTime.Now.AddSeconds(10);
            while (!condicion())
            {
                Assert.True(DateTime.Now < limite, "tiempo agotado");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Desconecta y olvida los sistemas, quita de la cola las transferencias acabadas y borra
        /// accesos, grupos, zonas y directos.
        /// </summary>
        public void Vaciar()
        {
            EnUI(() =>
            {
                foreach (var sistema in Comunicaciones.ToList())
                    Comunicaciones.Borrar(sistema.ID);
                ServiceLocator.Resolve<IGestorTransferencias>().LimpiarCola();
                foreach (var tabla in new[] { "grupos_sistemas", "zonas", "directos", "grupos", "sistemas" })
                    Datos.Tables[tabla].Clear();
                Datos.AcceptChanges();
                Datos.GuardaXml();
            });
        }

        public void Dispose()
        {
            EnUI(() =>
            {
                Vaciar();
                Principal.Dispose();
            });
            _cola.CompleteAdding();
            _hilo.Join();
            Directory.Delete(Dir, true);
        }
    }

    [CollectionDefinition("WinForms")]
    public class WinFormsCollection : ICollectionFixture<ProgramaFixture> { }
}
