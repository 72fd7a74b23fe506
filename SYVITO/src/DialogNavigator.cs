/*
 * Builds and returns the application's dialog forms, most of them for one system chosen by its id.
 * A single instance is created by Inicializar from a ServiceLocator, and Instancia returns null
 * until then. Most methods look the system up through Comunicaciones.SistemaPorID and branch on
 * EsZsm1050: 1050 systems get a controller/view pair or a form that MvvmAssembler builds from a
 * view model, and other systems get WinForms forms built from DataSet and Comunicaciones. The
 * caller shows the returned form, except MostrarActualizaciones, which shows its own dialog
 * modally.
 */
using System;
using System.Windows.Forms;
using EvlaRex.Components;
using EvlaRex.Components.Views;
using EvlaRex.Components.ViewModels;
using EvlaRex.Components.Enums;
using System.Reflection;
using System.Data;
using EvlaRex.Components.Models;
using Controllers = EvlaRex.Components.Controllers;
using ViewModels = EvlaRex.Components.ViewModels;
using Helpers = EvlaRex.Components.Helpers;
using Views = EvlaRex.Components.Views;
using Services = EvlaRex.Components.Services;
using Models = EvlaRex.Components.Models;

namespace SYVITO
{
    public class DialogNavigator : IDialogNavigator
    {
        /// <summary>
        /// The one instance, assigned only by Inicializar.
        /// </summary>
        static DialogNavigator g_instancia;

        ServiceLocator _serviceLocator;

        /// <summary>
        /// Created on the first DashboardSistema call and reused by every later dashboard, each
        /// call pointing it at a new dialog and system.
        /// </summary>
        Controllers.DashboardController _dashboardController = null;
        
        /// <summary>
        /// Only the first call has an effect, so a later call with a different locator is ignored
        /// and the first locator stays in use.
        /// </summary>
        public static void Inicializar(ServiceLocator serviceLocator)
        {
            if (g_instancia == null)
            {
                g_instancia = new DialogNavigator(serviceLocator);
            }
        }

        public static DialogNavigator Instancia()
        {
            return g_instancia;
        }

        /// <summary>
        /// Private, so instances come only from Inicializar. It sets the resource assembly to this
        /// executing assembly and registers this navigator with DialogBase and with the locator.
        /// </summary>
        DialogNavigator(ServiceLocator serviceLocator)
        {
            _serviceLocator = serviceLocator;

            DialogBase.ResourceAssembly = Assembly.GetExecutingAssembly();
            DialogBase.RegisterDialogNavigator( this );
            serviceLocator.ConfigurarDialogNavigator( this );
        }

        /// <summary>
        /// For a 1050 system it builds a view and controller from both the communications object
        /// and the system's DataSet row; otherwise it returns the older form. The id is cast to
        /// short for the DataSet calls.
        /// </summary>
        public virtual Form ParametrosSistema( int idSistema )
        {
            MireTro.Wzsm1040 sistema = _serviceLocator.Comunicaciones.SistemaPorID( idSistema );

            if( sistema.EsZsm1050 )
            {
                DataRow dataRow = _serviceLocator.DataSet.SistemaPorId( (short) idSistema );
                ParametrosSistema1050View view = new ParametrosSistema1050View();
                // The controller and view are wired both ways, with controller.View first and then
                // view.SetControlador.
                Controllers.ParametrosSistema1050Controller controller =
                    new Controllers.ParametrosSistema1050Controller( sistema, new GalbeNor.Models.SistemaZsm(dataRow) );
                controller.View = view;
                view.SetControlador( controller );
                return view;
            }
            else
            {
                return new ParametrosSistemaFrm( _serviceLocator.DataSet, _serviceLocator.Comunicaciones, (short) idSistema);
            }
            
        }

        /// <summary>
        /// Builds the file manager form for the system and keeps it no smaller than 800 by 600.
        /// </summary>
        public virtual Form GestorTransferencias(int idSistema, TipoArchivoRemoto tipo)
        {
            Form retVal = null;
            ViewModels.GestorArchivosViewModel viewModel = new ViewModels.GestorArchivosViewModel(_serviceLocator.Comunicaciones.SistemaPorID(idSistema));
            // Selects the tab by the enum member's name, so TipoArchivoRemoto.MusicaFondo becomes
            // "MusicaFondo". An undefined value gives null.
            viewModel.TabSeleccionada = Enum.GetName(typeof(TipoArchivoRemoto), tipo);

            retVal = MvvmAssembler.BuildForm<EvlaRex.Components.Views.Xaml.GestorArchivosZsmView>(viewModel);
            retVal.MinimumSize = new System.Drawing.Size(800, 600);
            return retVal;
        }

        /// <summary>
        /// Opens the file manager on the MusicaFondo tab.
        /// </summary>
        public virtual Form GestorTransferencias(int idSistema)
        {
            return GestorTransferencias(idSistema, TipoArchivoRemoto.MusicaFondo);
        }

        /// <summary>
        /// Returns null for a system that is not a 1050, so the caller has to check the result
        /// before showing it.
        /// </summary>
        public virtual Form ControlReproduccion( int idSistema )
        {
            MireTro.Wzsm1040 sistema =
                _serviceLocator.Comunicaciones.SistemaPorID( idSistema );
            if( sistema.EsZsm1050 )
            {
                Controllers.ControlReproduccionController controller =
                new Controllers.ControlReproduccionController( sistema.ControlReproduccion, _serviceLocator.NameProvider);
                ControlReproduccionDialog dialog = new ControlReproduccionDialog();

                controller.View = dialog;

                dialog.SetControlador( controller );
            
                return dialog;
            }
            return null;
        }

        /// <summary>
        /// The form is not tied to one system and gets the communications, name provider and
        /// transfer manager from the locator.
        /// </summary>
        public virtual Form EnvioMultiple()
        {
            EnvioMultipleDialog dialog = new EnvioMultipleDialog();
            Controllers.EnvioMultipleController controller = new Controllers.EnvioMultipleController(
                _serviceLocator.Comunicaciones, _serviceLocator.NameProvider, _serviceLocator.GestorTransferencias);

            // Assigning the view hands the controller to the dialog (SetControlador) and unhooks
            // the controller when the dialog closes.
            controller.View = dialog;

            return dialog;
        }

        #region IDialogNavigator Members

        public virtual Form Actualizaciones()
        {
            return new ActualizacionView(_serviceLocator.Comunicaciones, _serviceLocator.NameProvider, _serviceLocator.UpdateLoader);
        }

        public virtual SeleccionarZsmDialog SeleccionZsmDialog()
        {
            return new SeleccionarZsmDialog(_serviceLocator.Comunicaciones, _serviceLocator.NameProvider);

        }

        #endregion

        #region IDialogNavigator Members

        public virtual Form ListaMensajes(int idSistema)
        {
            return new ListaMensajesFrm(_serviceLocator.DataSet, _serviceLocator.Comunicaciones, (short)idSistema);
        }

        #endregion

        #region IDialogNavigator Members

        /// <summary>
        /// Passes the system object, not the id, to the view.
        /// </summary>
        public virtual Form ListaAlarmas(int idSistema)
        {
            MireTro.Wzsm1040 sistema = _serviceLocator.Comunicaciones.SistemaPorID(idSistema);
            return new ListaAlarmasView(_serviceLocator.DataSet, sistema);
        }

        #endregion

        #region IDialogNavigator Members

        public virtual Form ListaDirectos(int idSistema)
        {
            return new ListaDirectosFrm(_serviceLocator.Comunicaciones.SistemaPorID(idSistema), _serviceLocator.DataSet);
        }

        #endregion

        #region IDialogNavigator Members

        public virtual Form NuevoMensajeDirecto(int idSistema)
        {
            return new ConfigMensajeDirecto(_serviceLocator.Comunicaciones.SistemaPorID(idSistema));
        }

        #endregion

        #region IDialogNavigator Members

        /// <summary>
        /// Throws InvalidOperationException for a non-1050 system. The controller is shared, so
        /// opening a second dashboard moves it to the new dialog and system.
        /// </summary>
        public virtual Form DashboardSistema(int idSistema)
        {
            MireTro.Wzsm1040 sistema = _serviceLocator.Comunicaciones.SistemaPorID(idSistema);
            if (!sistema.EsZsm1050)
            {
                throw new InvalidOperationException("Solo los ZSM1050 tienen panel de control");
            }

            if (this._dashboardController == null)
            {
                _dashboardController = new Controllers.DashboardController();
            }

            DashboardDialog dlg = new DashboardDialog();
            // The view is assigned before SetSistema.
            _dashboardController.View = dlg;
            _dashboardController.SetSistema(sistema);

            return dlg;

        }

        #endregion

        #region IDialogNavigator Members

        /// <summary>
        /// A 1050 system goes to the WPF export view. The final false here, against true in
        /// CargarDatosSistema, is the only difference between the two ExpImpFrm calls.
        /// </summary>
        public virtual Form GuardarDatosSistema(int idSistema)
        {
            MireTro.Wzsm1040 sistema = _serviceLocator.Comunicaciones.SistemaPorID(idSistema);
            if (sistema.EsZsm1050)
            {
                return GuardarDatos1050(sistema);
            }

            return new ExpImpFrm(_serviceLocator.DataSet, _serviceLocator.Comunicaciones, (short)idSistema, false);
        }

        #endregion

        #region IDialogNavigator Members

        public virtual Form CargarDatosSistema(int idSistema)
        {
            MireTro.Wzsm1040 sistema = null;

            // A negative id skips the lookup. For example, -1 leaves sistema null, and the call
            // ends in CargarDatos1050(null) with no device preselected.
            if (idSistema >= 0)
            {
                sistema = _serviceLocator.Comunicaciones.SistemaPorID(idSistema);
            }

            if( (sistema != null) && !sistema.EsZsm1050 )
            {
                return new ExpImpFrm(_serviceLocator.DataSet, _serviceLocator.Comunicaciones, (short)idSistema, true);
            }

            return CargarDatos1050(sistema);
        }

        // The 1050 export and import views are WPF. Built in methods of their own, so that the 1040
        // path of the methods above loads no WPF type (Mono has none).
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static Form GuardarDatos1050(MireTro.Wzsm1040 sistema)
        {
            return MvvmAssembler.BuildForm(
                new ViewModels.Exportacion.GuardarDatosDeDispositivoViewModel(sistema));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static Form CargarDatos1050(MireTro.Wzsm1040 sistema)
        {
            var viewModel = new ViewModels.Exportacion.CargarDatosDeDispositivoViewModel();
            // SelectDevice runs only when a system was found, so a null system gives an empty
            // selection.
            if (sistema != null)
            {
                viewModel.SelectDevice(sistema);
            }

            return MvvmAssembler.BuildForm(viewModel);
        }

        #endregion

        #region IDialogNavigator Members

        public virtual Form NuevoMensaje(int idSistema)
        {
            // -1 as the message id creates a new message for this one system. EditarMensaje passes
            // a real id instead.
            ConfigMensajeView dlg = new ConfigMensajeView(_serviceLocator.DataSet, _serviceLocator.Comunicaciones, new short[]{ (short) idSistema }, -1);
            dlg.StartPosition = FormStartPosition.CenterParent;
            return dlg;
        }

        #endregion

        #region IDialogNavigator Members

        public virtual Form EditarMensaje(int idSistema, int idMensaje)
        {
            ConfigMensajeView dlg = new ConfigMensajeView(_serviceLocator.DataSet, _serviceLocator.Comunicaciones, new short[] { (short)idSistema }, (short)idMensaje);
            dlg.StartPosition = FormStartPosition.CenterParent;
            return dlg;
        }

        #endregion

        #region IDialogNavigator Members

        public virtual Form AsignarTeclas(int idSistema)
        {
            MireTro.Wzsm1040 sistema = _serviceLocator.Comunicaciones.SistemaPorID(idSistema);

            // The name comes from the INameProvider resolved statically, and the system's
            // LectorArchivos and ControlBotones go to the view model.
            return MvvmAssembler.BuildForm<EvlaRex.Components.Views.Xaml.AsignacionTeclasView>(new ViewModels.AsignacionTeclasViewModel(
                ServiceLocator.Resolve<Services.INameProvider>().NameByIdSistema((short)idSistema),
                sistema.LectorArchivos,
                sistema.ControlBotones));
        }

        #endregion

        #region IDialogNavigator Members

        public virtual Form EditarAcceso( int idSistema )
        {
            var viewModel = new ViewModels.DatosAccesoViewModel();
            // A negative id opens an empty access record, as CrearAccesoNuevo does with -1. Any
            // other value loads that system's access data.
            if (idSistema < 0)
            {
                viewModel.CrearNuevo();
            }
            else
            {
                viewModel.EditarAcceso(idSistema);
            }

            return MvvmAssembler.BuildForm<EvlaRex.Components.Views.Xaml.DatosAccesoView>(viewModel);
        }

        public virtual System.Windows.Forms.Form CrearAccesoNuevo()
        {
            return EditarAcceso(-1);
        }

        public virtual System.Windows.Forms.Form CrearAccesoDesdeLan(MireTro.DispositivoRedLocal dispositivoLan)
        {
            var viewModel = new ViewModels.DatosAccesoViewModel();
            // The new access record is filled from the device found on the local network.
            viewModel.CrearNuevoDesdeLan(dispositivoLan);

            return MvvmAssembler.BuildForm<EvlaRex.Components.Views.Xaml.DatosAccesoView>(viewModel);
        }


        #endregion

        public virtual System.Windows.Forms.Form ListaTransferencias()
        {
            var viewModel = new ViewModels.ListaTransferenciasViewModel();
            // EsVentana is set to true before the form is built around the view model.
            viewModel.EsVentana = true;
            return MvvmAssembler.BuildForm<EvlaRex.Components.Views.Xaml.ListaTransferenciasView>(viewModel);
        }

        /// <summary>
        /// Returns the already open MDI list for this group if there is one. For example, a second
        /// call with 3 returns the dialog created by the first call, so each group has at most one
        /// list open at a time.
        /// </summary>
        public virtual System.Windows.Forms.Form GrupoDispositivos(int idSistema)
        {
            Helpers.IWindowManager windowManager = ServiceLocator.Resolve<Helpers.IWindowManager>();

            foreach (EvlaRex.Components.Views.ListaAccesosDialog ldlg in windowManager.MdiOfType<Views.ListaAccesosDialog>())
            {
                if (ldlg.IdGrupo == idSistema)
                {
                    return ldlg;
                }
            }

            Views.ListaAccesosDialog dlg = 
                new EvlaRex.Components.Views.ListaAccesosDialog(ServiceLocator.Instancia().DataSet, ServiceLocator.Instancia().Comunicaciones, (short)idSistema);
            // Only a newly created dialog is added to the window manager as an MDI child.
            windowManager.AddMdi(dlg, false);
            return dlg;
        }

        public virtual System.Windows.Forms.Form ListaInstantaneos(int idSistema)
        {
            return new ListaInstantaneosFrm(
                ServiceLocator.Instancia().DataSet,
                ServiceLocator.Instancia().Comunicaciones,
                (short)idSistema);
        }

        public virtual System.Windows.Forms.Form ConfiguracionMensajeDirecto(int idSistema)
        {
            MireTro.Wzsm1040 sistema = ServiceLocator.Instancia().Comunicaciones.SistemaPorID(idSistema);
            // If the system fails ComprobarVersion, the user gets an update notice instead of the
            // configuration form.
            if (ConfigMensajeDirecto.ComprobarVersion(sistema))
            {
                return new ConfigMensajeDirecto(sistema);
            }
            else
            {
            return new AvisoActualizacionDlg();
        }
        }

        public virtual System.Windows.Forms.Form ConfigurarMensajeComun(short[] sistemas)
        {
            // Opens one new message (id -1) for all the given systems at once.
            ConfigMensajeView dlg = new ConfigMensajeView(ServiceLocator.Instancia().DataSet, ServiceLocator.Instancia().Comunicaciones, sistemas, -1);
            dlg.StartPosition = FormStartPosition.CenterParent;
            return dlg;
        }

        #region IDialogNavigator Members

        /// <summary>
        /// Shows the dialog modally and returns only after it closes. A null request opens it with
        /// nothing loaded.
        /// </summary>
        public virtual void MostrarActualizaciones(Models.Updates.UpdateRequest request)
        {
            ActualizacionView dlg = new ActualizacionView(_serviceLocator.Comunicaciones, _serviceLocator.NameProvider, _serviceLocator.UpdateLoader);
            if (request != null)
            {
                dlg.CargarPeticion(request);
            }
            dlg.ShowDialog();
            // The empty using block disposes the dialog once ShowDialog has returned.
            using (dlg) { };
        }

        public virtual void MostrarActualizaciones()
        {
            this.MostrarActualizaciones(null);
        }

        #endregion

        /// <summary>
        /// Builds a ZsmModel holding only the system's id and its name from the name provider.
        /// </summary>
        IZsm GetIZsm(MireTro.Wzsm1040 sistema)
        {
            ZsmModel zsm = new ZsmModel();
            zsm.Id = sistema.ID;
            zsm.Nombre = ServiceLocator.Instancia().NameProvider.NameByIdSistema((short)sistema.ID);
            return zsm;
        }

    }
}
