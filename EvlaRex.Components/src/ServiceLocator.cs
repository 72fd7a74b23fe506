/*
 * Holds one global service registry for the application: Inicializar builds it from the
 * communications object, the dataset and the main form, and every later lookup goes through the
 * static Resolve. Services live in four tables: fixed instances, types built anew on each request,
 * singletons built lazily on first request with their constructor arguments resolved from the
 * registry, and one-off factory handlers. The constructor registers the base objects and type
 * mappings, then InicializarServiciosBasicos builds the remaining services in dependency order
 * from what is already registered. The typed properties are shortcuts over Resolve, and LogToFile
 * switches file logging on the communications object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EvlaRex.Components.Helpers;

namespace EvlaRex.Components
{
    public class ServiceLocator
    {
        /// <summary>
        /// Records the implementation type for a singleton registration; Instance stays null until
        /// the first Resolve builds it, and that object is returned on every later request.
        /// </summary>
        internal class IocSingletonEntry
        {            
            public Type RegisteredType;
            public object Instance = null;
        }

        /// <summary>
        /// Configurar el ServiceLocator como una instancia global antes de utilizar el resto del sistema.
        /// </summary>
        public static void Inicializar(MireTro.ZsmComunicaciones comunicaciones, GalbeNor.ZsmDataSet dataSet, Form shell)
        {
            // The global instance must be assigned before InicializarServiciosBasicos runs,
            // because that method calls the static Resolve, which reads _globalInstance.
            _globalInstance = new ServiceLocator(comunicaciones, dataSet, shell);
            _globalInstance.InicializarServiciosBasicos();
        }

        public static ServiceLocator Instancia()
        {
            // Returns null until Inicializar has been called.
            return _globalInstance;
        }

        private ServiceLocator(MireTro.ZsmComunicaciones comunicaciones, GalbeNor.ZsmDataSet dataset, Form shell)
        {
            // Initialize runs before WindowManager.Current is read and registered below.
            WindowManager.Initialize(shell);
            
            /* Registro */
            Register<IWindowManager>(WindowManager.Current);
            // The same communications object is registered under three keys, so resolving any of
            // these types returns that one instance.
            Register<MireTro.ZsmComunicaciones>(comunicaciones);
            Register<MireTro.ISistemasZsmRepository>(comunicaciones);
            Register<MireTro.IDesconexionEventSource>(comunicaciones);
            Register<GalbeNor.ZsmDataSet>(dataset);
            // RegisterSingleton entries are built once on first Resolve; the two-type Register
            // entries create a new object on every Resolve.
            RegisterSingleton<Logging.ISimpleLoggerFactory, Logging.NullLoggerFactory>();
            Register<Services.IMetodoAutentificacion, Services.MetodoAutentificacionDialogo>();
            Register<Timing.ITickSource, Timing.ThreadPoolTickSource>();
            RegisterSingleton<Services.IControlAcceso, Services.ControlAcceso>();
            RegisterSingleton<Services.ILanzadorConexionZsmFactory, Services.LanzadorConexionZsmFactory>();
        }
        
        
        private static ServiceLocator _globalInstance = null;

        #region Gettersos/settesor
        public MireTro.ZsmComunicaciones Comunicaciones
        {
            get { return Resolve<MireTro.ZsmComunicaciones>(); }
        }

        public GalbeNor.ZsmDataSet DataSet
        {
            get { return Resolve<GalbeNor.ZsmDataSet>(); }
        }

        /// <summary>
        /// Only resolvable after ConfigurarDialogNavigator has registered a navigator; before that
        /// the lookup falls through to the singleton table and throws KeyNotFoundException.
        /// </summary>
        public IDialogNavigator DialogNavigator
        {
            get { return Resolve<IDialogNavigator>(); }
        }

        public Services.IDiscoveryService DiscoveryService
        {
            get { return Resolve<Services.IDiscoveryService>(); }
        }

        public MireTro.IGestorTransferencias GestorTransferencias
        {
            get { return Resolve<MireTro.IGestorTransferencias>(); }
        }

        private bool _logToFile = false;

        public bool LogToFile
        {
            get { return _logToFile; }
            set
            {
                // Returning on an unchanged value keeps OnLogToFileChanged from running when the
                // flag is set to what it already is.
                if (_logToFile == value)
                    return;

                _logToFile = value;
                OnLogToFileChanged();
            }
        }

        public Services.INameProvider NameProvider
        {
            get { return Resolve<Services.INameProvider>(); }
        }

        public Services.INotificationService NotificationService
        {
            get { return Resolve<Services.INotificationService>(); }
        }

        public Services.INotificationSource NotificationSource
        {
            get { return Resolve<Services.INotificationSource>(); }
        }

        public Services.IPackingService PackingService
        {
            get { return Resolve<Services.IPackingService>(); }
        }

        public Services.IUnpackingService UnpackingService
        {
            get { return Resolve<Services.IUnpackingService>(); }
        }

        private Logging.FileLoggerFactory _fileLoggerFactory = null;

        /// <summary>
        /// Switching on attaches a file logger factory to Comunicaciones; switching off sets its
        /// LoggerFactory to null.
        /// </summary>
        private void OnLogToFileChanged()
        {
            if (_logToFile)
            {
                // The factory is created once per locator and reused on later toggles, so the
                // session header is appended only the first time logging is enabled.
                if (_fileLoggerFactory == null)
                {
                    var desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    var filename = System.IO.Path.Combine(desktop, "zsmlogfile.txt");
                    // AppendText creates the desktop file if missing and otherwise adds to it; the
                    // blank line and timestamped header separate this session from earlier ones.
                    using (var writer = System.IO.File.AppendText(filename))
                    {
                        writer.WriteLine();
                        writer.WriteLine("** Inicio sesion [{0}]**", DateTime.Now.ToString());
                    }
                    _fileLoggerFactory = new Logging.FileLoggerFactory(filename);
                }

                Comunicaciones.LoggerFactory = _fileLoggerFactory;
            }
            else
                Comunicaciones.LoggerFactory = null;
        }

        public MireTro.IUpdateLoader UpdateLoader
        {
            get { return Resolve<MireTro.IUpdateLoader>(); }
        }

        public Services.IUserDialogsService UserDialogs
        {
            get { return Resolve<Services.IUserDialogsService>(); }
        }
        #endregion

        /// <summary>
        /// Order matters here: each service is built only from entries registered earlier, either
        /// in the constructor or in a previous step of this method.
        /// </summary>
        private void InicializarServiciosBasicos()
        {
            // The one UpdateLoader serves as both IUpdateLoader and IUpdateScheduler, and is
            // registered before GestorTransferencias resolves the scheduler.
            var updateLoader = new MireTro.UpdateLoader(Resolve<MireTro.ISistemasZsmRepository>(), new MireTro.ActualizacionCheckerFactory());
            Register<MireTro.IUpdateLoader>(updateLoader);
            Register<MireTro.IUpdateScheduler>(updateLoader);
            
            var gestorTransferencias = new MireTro.GestorTransferencias(Resolve<MireTro.ZsmComunicaciones>(), Resolve<MireTro.IUpdateScheduler>());
            Register<MireTro.IGestorTransferencias>(gestorTransferencias);

            var nameProvider = new Services.NameProvider(Resolve<GalbeNor.ZsmDataSet>());
            Register<Services.INameProvider>(nameProvider);
            // Besides the registry, the name provider is also handed to BaseService.
            Services.BaseService.RegistrarNameProvider(nameProvider);

            // One object is registered as both notification source and service, and the same
            // instance is passed directly to the packing and discovery services.
            var notificationService = new Services.NotificationService();
            Register<Services.INotificationSource>(notificationService);
            Register<Services.INotificationService>(notificationService);

            // Created here so PackingService can receive it; it is registered under
            // IUserDialogsService further down.
            var userDialogs = new Services.UserDialogsService();
            
            var packingService = new Services.PackingService(Resolve<MireTro.ISistemasZsmRepository>(), gestorTransferencias, notificationService, userDialogs);
            Register<Services.IPackingService>(packingService);
            Register<Services.IUnpackingService>(new Services.UnpackingService());

            // The detector is configured with the disconnection event source before its Instancia
            // is passed to DiscoveryService.
            MireTro.ZsmDetector.Configurar(Resolve<MireTro.IDesconexionEventSource>());
            var discoveryService = new Services.DiscoveryService(MireTro.ZsmDetector.Instancia(), notificationService, new GalbeNor.SistemasDataProvider(Resolve<GalbeNor.ZsmDataSet>().Tables["sistemas"]));
            Register<Services.IDiscoveryService>(discoveryService);
            Register<Services.IUserDialogsService>(userDialogs);
            Register<Services.IGruposRepository>(new Services.GruposRepository(Resolve<GalbeNor.ZsmDataSet>()));
            
            var messages = new Services.MensajesDirectosRepository(Resolve<MireTro.ISistemasZsmRepository>(), Resolve<GalbeNor.ZsmDataSet>());
            Register<Services.IMensajesDirectosLauncher>(messages);
            Register<Services.IMensajesDirectosRepository>(messages);

            Register<Services.IAccesosRepository, Services.AccesosRepository>();
            Register<Services.IMessageMediator>(new Services.MessageMediator());

            // Built lazily: on the first Resolve the handler reads the embedded InfoUpdates.xml
            // resource, registers the checker as a fixed instance and removes itself, so later
            // Resolve calls find the instance. The removal is needed because Resolve checks
            // handlers before instances.
            RegisterHandler<Services.IUpdatesChecker>(() =>
            {
                Services.UpdatesChecker checker = new Services.UpdatesChecker();
                using (var res = this.GetType().Assembly.GetManifestResourceStream("EvlaRex.Components.Resources.InfoUpdates.xml"))
                using (var strRes = new StreamReader(res))
                    checker.Updates = Models.Updates.UpdatesSerializer.Deserialize(strRes);

                Register<Services.IUpdatesChecker>(checker);
                UnregisterHandler<Services.IUpdatesChecker>();

                return checker;
            });

            Register<Services.IUpdateScanner>(new Services.UpdateScanner(Resolve<Services.INotificationService>(), Resolve<MireTro.ISistemasZsmRepository>()));
        }

        public static T Resolve<T>()
        {
            return (T) Resolve(typeof (T));
        }

        /// <summary>
        /// Lookup order is handlers, fixed instances, per-request types, then singletons; the first
        /// table holding the type wins. A type in none of them reaches the singleton dictionary
        /// indexer, which throws KeyNotFoundException.
        /// </summary>
        public static object Resolve(Type typeToResolve)
        {
            if (_globalInstance._iocHandlers.ContainsKey(typeToResolve))
                return ((Func<object>)_globalInstance._iocHandlers[typeToResolve])();

            if (_globalInstance._ioc.ContainsKey(typeToResolve))
                return _globalInstance._ioc[typeToResolve];
            
            if (_globalInstance._iocMultiinstances.ContainsKey(typeToResolve))                            
                return CreateImplementationOfType(_globalInstance._iocMultiinstances[typeToResolve]);

            var registryEntry = _globalInstance._iocSingletonRegisters[typeToResolve];
            if (registryEntry.Instance == null)
            {
                // A singleton is built with its first public constructor, each parameter resolved
                // recursively through this same method, so every parameter type must itself be
                // registered.
                var firstConstructor = registryEntry.RegisteredType.GetConstructors().First();
                List<object> args = new List<object>();
                foreach (var par in firstConstructor.GetParameters())                
                    args.Add(Resolve(par.ParameterType));                    
               
                registryEntry.Instance = CreateImplementationOfType(registryEntry.RegisteredType, args.ToArray());
            }
            return registryEntry.Instance;
        }

        public void ConfigurarDialogNavigator(IDialogNavigator navigator)
        {
            Register<IDialogNavigator>(navigator);
        }

        private static object CreateImplementationOfType(Type type, params object[] ctorArgs)
        {
            return Activator.CreateInstance(type, ctorArgs);
        }

        /// <summary>
        /// Stores a ready instance under T, replacing any earlier entry for T; a null instance
        /// fails the is-check and throws InvalidCastException.
        /// </summary>
        void Register<T>(object instance)
        {
            if (!(instance is T))            
                throw new InvalidCastException(String.Format("La instancia no es del tipo {0}", typeof(T)));
            
            _ioc[typeof(T)] = instance;
        }

        private void Register<TypeRegistered, TypeImpl>()
            where TypeRegistered: class
            where TypeImpl: class, TypeRegistered
        {
            // Resolve creates a new TypeImpl for each request, passing no constructor arguments.
            _iocMultiinstances[typeof(TypeRegistered)] = typeof(TypeImpl);
        }
        
        private void RegisterSingleton<TypeRegistered, TypeImpl>()
            where TypeRegistered : class
            where TypeImpl : class, TypeRegistered
        {
            _iocSingletonRegisters[typeof(TypeRegistered)] = new IocSingletonEntry() { RegisteredType = typeof(TypeImpl) };
        }

        private void RegisterHandler<TypeRegistered>(Func<object> handler)
            where TypeRegistered : class
        {
            // Only one handler per type is allowed; a second registration throws
            // ArgumentException.
            if (_iocHandlers.ContainsKey(typeof(TypeRegistered)))
                throw new ArgumentException("El tipo ya tiene un manejador");

            _iocHandlers[typeof(TypeRegistered)] = handler;
        }

        private void UnregisterHandler<TypeRegistered>()
            where TypeRegistered : class
        {
            if (!_iocHandlers.ContainsKey(typeof(TypeRegistered)))
                throw new ArgumentException("No existe manejador para ese tipo");

            _iocHandlers.Remove(typeof(TypeRegistered));
        }

        

        private Dictionary<Type, object> _ioc = new Dictionary<Type, object>();
        private Dictionary<Type, Type> _iocMultiinstances = new Dictionary<Type,Type>();
        private Dictionary<Type, IocSingletonEntry> _iocSingletonRegisters = new Dictionary<Type, IocSingletonEntry>();
        private Dictionary<Type, object> _iocHandlers = new Dictionary<Type, object>();
    }
}
