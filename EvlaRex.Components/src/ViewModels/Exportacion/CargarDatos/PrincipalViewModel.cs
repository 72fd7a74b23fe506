using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Collections;
using MireTro;
using EvlaRex.Components.Localization;
using EvlaRex.Components.Models;
using EvlaRex.Components.Services;

namespace EvlaRex.Components.ViewModels.Exportacion.CargarDatos
{
    /// <summary>
    /// First wizard step: import file, target units and the format flag. Each connected,
    /// synchronised unit appears once as "all" and once per group, and all of those entries share
    /// the unit's Id.
    /// </summary>
    public class PrincipalViewModel : BaseViewModel, IClose
    {
        private string _path;
        
        public event EventHandler PathChanged;

        // Propiedades públicas
        public string Path
        { 
            get{ return _path; }
            private set
            {
                // PathChanged fires only when the value actually changes.
                if (SetProperty(ref _path, value))
                { 
                    PathChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>Dispositivos disponibles para transferir en la lista actual.</summary>
        public BindingList<IZsm> DispositivosDisponibles
        { 
            get; 
        } = new BindingList<IZsm>();

        /// <summary>Dispositivos seleccionados para la la transferencia en la lista actual.</summary>
        public BindingList<IZsm> DispositivosSeleccionados
        { 
            get; 
        } = new BindingList<IZsm>();

        // Campos privados
        readonly IGruposRepository _gruposRepository;
        readonly ISistemasZsmRepository _zsmRepository;
        private bool _debeFormatear;
        
        // Evento
        public event EventHandler SelectedZsmChanged;
        public event EventHandler DebeFormatearChanged;

        /// <summary>Mandato que lanza un dialogo para seleccionar el archivo de importación del asistente.</summary>
        public RelayCommand SeleccionarArchivoCommand
        { get; private set; }
        /// <summary>Mandato para mover los zsm disponibles a la lista de los seleccionados.</summary>
        public RelayCommand<System.Collections.IEnumerable> SeleccionarZsmCommand
        { get; private set; }
        /// <summary>Mandato para mover los zsm seleccionados a la lista de disponibles.</summary>
        public RelayCommand<System.Collections.IEnumerable> DeseleccionarZsmCommand
        { get; private set; }
        /// <summary>Indica si se debe de formatear o no la tarjeta SSD</summary>
        public bool DebeFormatear
        { 
            get { return _debeFormatear; }
            set { if(SetProperty(ref _debeFormatear, value)){ DebeFormatearChanged?.Invoke(this, EventArgs.Empty); } }
        }
        
        // Constructor
        public PrincipalViewModel(ISistemasZsmRepository zsmRepository, IGruposRepository accesosRepository)
        {
            _gruposRepository = accesosRepository;
            _zsmRepository = zsmRepository;
            EngancharEventosRepositorioDispositivos(_zsmRepository);
            RecargarDispositivosDisponibles();
            InicializarComandos();
        }

        /// <summary>Elimina la ruta del archivo elegido.</summary>
        public void ResetPath() { Path = ""; }

        // Métodos privados
        private void RecargarDispositivosDisponibles()
        {
            DispositivosDisponibles.Clear();
            DispositivosSeleccionados.Clear();

            // Building the lists also hooks the state events of every unit in the repository,
            // including units not yet synchronised, so they can be added later.
            foreach (Wzsm1040 zsm in _zsmRepository)
            {
                EnsureDeviceIsAvaible(zsm);
            }
        }

        private void AddNewZsmWithGroups(IZsm zsm)
        {
            StringResourceManager manager = new StringResourceManager();
            ushort id = Convert.ToUInt16(zsm.Id);
            // The "all" entry always comes first, followed by the unit's groups.
            var devices = Enumerable.Repeat(manager.GetString("comun_todos"), 1)
                .Concat(_gruposRepository.GruposDeSistema(id))
                .Select(grupo => TaggedZsm.Create(zsm, grupo));
            foreach (TaggedZsm device in devices)
            {
                DispositivosDisponibles.Add(device);
            }
        }

        private void InicializarComandos()
        {
            SeleccionarArchivoCommand = new RelayCommand(SeleccionarArchivoPorDialogo);
            SeleccionarZsmCommand = new RelayCommand<System.Collections.IEnumerable>(MoveAvailableZsmToSelected, _ => true);
            DeseleccionarZsmCommand = new RelayCommand<System.Collections.IEnumerable>(MoveSelectedZsmToAvaibleList, _ => true);
        }

        private void MoveSelectedZsmToAvaibleList(System.Collections.IEnumerable items)
        {
            // The items are copied first because the bound list they may come from changes while
            // moving.
            IZsm[] elements = items.Cast<IZsm>().ToArray();
            for (int i = 0; i < elements.Length; ++i)
            {
                IZsm it = elements[i];

                // Moving is done by unit Id, so picking any entry of a unit moves all of its
                // entries (the "all" entry and every group) together.
                foreach (IZsm deselected in TakeAll(DispositivosSeleccionados, DispositivosSeleccionados.Where(d => d.Id == it.Id)))
                {
                    DispositivosDisponibles.Add(deselected);
                }
            }

            SelectedZsmChanged?.Invoke(this, EventArgs.Empty);
        }

        private void MoveAvailableZsmToSelected(System.Collections.IEnumerable items)
        { 
            IZsm[] elements = items.Cast<IZsm>().ToArray();
            for (int i = 0; i < elements.Length; ++i )
            {
                IZsm it = elements[i];
                
                foreach (IZsm deselected in TakeAll(DispositivosDisponibles, DispositivosDisponibles.Where(d => d.Id == it.Id)))
                {
                    DispositivosSeleccionados.Add(deselected);
                }
            }

            SelectedZsmChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Muestra el dialogo para seleccionar el path de importación y escribe la ruta del archivo seleccionado por el usuario
        /// </summary>
        private void SeleccionarArchivoPorDialogo()
        {
            // Obtienene el filtro y titulo del dialogo para importar datos de sistema
            string filter = StringManager.GetString("cargardatossistema_abrirarchivo_filtro") + "|*.zsx";
            // The dialog allows several files, but only the first file chosen is kept.
            string title = StringManager.GetString("cargardatossistema_abrirarchivo_titulo");

            // Comprobamos el resultado
            using (IModalWindow<IEnumerable<string>> dialog = ServiceLocator.Resolve<IUserDialogsService>().GetSelectFilesDialog(filter, true))
            {
                dialog.Title = title;
                dialog.Show();
                // Only an explicit false cancels; any other result reads Data.
                if (dialog.DialogResult == false)
                {
                    // No ha seleccionado ningún archivo, no se hace nada
                    return;
                }
                else
                {
                    // Deja el path con el primer archivo seleccionado
                    Path = dialog.Data.First();
                }
            }
        }

        /// <summary>
        /// Adds the unit if it is missing and synchronised, then moves every entry with its Id into
        /// the selected list.
        /// </summary>
        public void SelectDevice(Wzsm1040 zsm)
        {
            EnsureDeviceIsAvaible(zsm);
            IEnumerable<IZsm> test = DispositivosDisponibles.Where(d => d.Id == zsm.ID);
            MoveAvailableZsmToSelected(test);
        }

        private void EnsureDeviceIsAvaible(Wzsm1040 zsm)
        {
            // A unit already listed, available or selected, is left alone, so its events are not
            // hooked twice through this path.
            if (DispositivosDisponibles.Concat(DispositivosSeleccionados).Any(d => d.Id == zsm.ID))
            {
                return;
            }

            EngancharEventosZsm(zsm);
            
            if (zsm.Sincronizado)
                AddNewZsmWithGroups(zsm.AsModel());
        }

        private void EngancharEventosRepositorioDispositivos(ISistemasZsmRepository repositorio)
        {
            repositorio.SistemaEnganchado += _repository_SistemaEnganchado;
            repositorio.SistemaDesenganchado += _repository_SistemaDesenganchado;
        }

        private void DesengancharEventosRepositorioDispositivos(ISistemasZsmRepository repositorio)
        {
            repositorio.SistemaEnganchado -= _repository_SistemaEnganchado;
            repositorio.SistemaDesenganchado -= _repository_SistemaDesenganchado;
        }

        private void _repository_SistemaEnganchado(object sender, ComunicacionesEventArgs e)
        {
            Wzsm1040 zsm = (Wzsm1040)sender;
            EngancharEventosZsm(zsm);

            // Solo lo añadimos a los disponibles si acaba de ser sincronizado.
            if (zsm.Sincronizado)
                AddNewZsmWithGroups(zsm.AsModel());
        }

        private void EngancharEventosZsm(Wzsm1040 zsm)
        {
            // Removed first, so a unit not yet synchronised that is hooked again keeps one handler.
            DesengancharEventosZsm(zsm);
            zsm.SincronizadoChanged += Zsm_SincronizadoChanged;
            // Three different events share one handler, so any state change re-checks the
            // Sincronizado state.
            zsm.EstadoChanged += Zsm_SincronizadoChanged;
            zsm.CambioEstado += Zsm_SincronizadoChanged;
        }

        private void DesengancharEventosZsm(Wzsm1040 zsm)
        {
            zsm.SincronizadoChanged -= Zsm_SincronizadoChanged;
            zsm.EstadoChanged -= Zsm_SincronizadoChanged;
            zsm.CambioEstado -= Zsm_SincronizadoChanged;
        }

        private void Zsm_SincronizadoChanged(object sender, EventArgs e)
        {
            Wzsm1040 zsm = (Wzsm1040)sender;
            if(zsm.Sincronizado)
            {
                // A unit already listed (available or selected) is not added again.
                if (!DispositivosDisponibles.Concat(DispositivosSeleccionados).Any(d => d.Id == zsm.ID))
                    AddNewZsmWithGroups(zsm.AsModel());
            } 
            else 
            {
                RemoveAllItemsFromDispositivos(zsm);
            }
        }

        private void RemoveAllItemsFromDispositivos(Wzsm1040 zsm)
        {
            // ToArray forces the lazy TakeAll to run; without it nothing would be removed.
            TakeAll(DispositivosSeleccionados, DispositivosSeleccionados.Where(d => d.Id == zsm.ID)).ToArray();
            TakeAll(DispositivosDisponibles, DispositivosDisponibles.Where(d => d.Id == zsm.ID)).ToArray();
            SelectedZsmChanged?.Invoke(this, EventArgs.Empty);
        }

        private IEnumerable<T> TakeAll<T>(BindingList<T> list, IEnumerable<T> items)
        {
            // Materialises the items because removing from the list invalidates a query over it.
            foreach (T selected in items.ToArray())
            {
                if (list.Remove(selected))
                {
                    yield return selected;
                }
            }
        }

        private void _repository_SistemaDesenganchado(object sender, ComunicacionesEventArgs e)
        {
            Wzsm1040 zsm = (Wzsm1040)sender;
            zsm.SincronizadoChanged -= Zsm_SincronizadoChanged;
            zsm.EstadoChanged -= Zsm_SincronizadoChanged;
            zsm.CambioEstado -= Zsm_SincronizadoChanged;

            RemoveAllItemsFromDispositivos(zsm);
        }
    
        #region IClose Members

        public void TryClose()
        {
            // The repository events and the handlers on each unit are unhooked.
            DesengancharEventosRepositorioDispositivos(_zsmRepository);
            foreach (Wzsm1040 zsm in _zsmRepository) DesengancharEventosZsm(zsm);
        }

        #endregion
    }
}
