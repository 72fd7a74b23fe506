using System;
using System.ComponentModel;
using System.Linq;
using EvlaRex.Components.Helpers;
using EvlaRex.Components.Models;

namespace EvlaRex.Components.ViewModels
{
    /// <summary>
    /// Viewmodel para ayudar a entre varios nombres personalizados a las zonas.
    /// </summary>
    public class NombrarZonasViewModel : BaseViewModel
    {
        /// <summary>
        /// Contiene una caché de nombres en las zonas en caso de <see cref="CancelarCommand"/>.
        /// </summary>
        private string[] _zonasOriginal;

        /// <summary>
        /// Every item is a NombreZonaZsm; NombresZonas casts each one.
        /// </summary>
        public BindingList<ModeloNotificable> Zonas { get; }
            = new BindingList<ModeloNotificable>();

        /// <summary>
        /// Constructor.
        /// </summary>
        public NombrarZonasViewModel()
        {
            // Accept leaves the current names in Zonas for the caller to read through
            // NombresZonas.
            AceptarCommand = new RelayCommand(() => Close(CloseRequest.Accept));
            CancelarCommand = new RelayCommand(() =>
            {
                // Reloading from the last array passed in undoes the edits, because editing a
                // Nombre never writes into that array.
                CargarZonas(_zonasOriginal);
                Close(CloseRequest.Cancel);
            });
        }

        /// <summary>
        /// Comando para aceptar los cambios. Cierra la ventana devolviendo CloseRequest.Accept.
        /// </summary>
        public RelayCommand AceptarCommand { get; private set; }

        /// <summary>
        /// Comando para cancelar los cambios. Recargar las zonas originales y devuelve CloseRequest.Cancel.
        /// </summary>
        public RelayCommand CancelarCommand { get; private set; }

        /// <summary>
        /// Propiedad para obtener/establecer el nombre de las zonas utilizando objetos <see cref="NombreZonaZsm"/>.
        /// Si se establece a null se carga un array de 16 nombres vacíos.
        /// </summary>
        public string[] NombresZonas
        {
            // Ordering by Index keeps the result positional, whatever the list order.
            get => Zonas.Cast<NombreZonaZsm>()
                .OrderBy(z => z.Index)
                .Select(z => z.Nombre)
                .ToArray();
            // Null loads 16 null names. For example, NombresZonas then returns 16 nulls, and
            // NumeroZonas is 16.
            set => CargarZonas(value ?? new string[16]);
        }

        /// <summary>
        /// Número de zonas, igual a <code>_ZonasOriginal</code> 
        /// </summary>
        public int NumeroZonas { get => _zonasOriginal.Length; }

        /// <summary>
        /// Rellena la propiedad <see cref="Zonas"/> con la colección de objetos <see cref="NombreZonaZsm"/>.
        /// </summary>
        /// <param name="nombres">Colección de nombres generalmente asignados en la consulta del controlador.</param>
        private void CargarZonas(string[] nombres)
        {
            // The previous items are dropped, so Zonas always holds exactly the loaded names.
            Zonas.Clear();
            // This stores the array reference; later edits change only the NombreZonaZsm objects.
            _zonasOriginal = nombres;

            var i = 0;
            // i++ numbers the names in array order. For example, {"A", null} gives Index 0 named
            // "A" and Index 1 named null.
            foreach (var z in nombres.Select(n => Tuple.Create(i++, n)).Select(t => new NombreZonaZsm(t.Item1) { Nombre = t.Item2 }))
            {
                Zonas.Add(z);
            }
        }

        /// <summary>
        /// Clase que contiene un nombre personalizado asignado en función de su <see cref="Index"/> colocado por el usuario.
        /// No se va a necesitar desde fuera de esta clase.
        /// </summary>
        public class NombreZonaZsm : ModeloNotificable
        {
            private bool _esNombrePersonalizado;

            public NombreZonaZsm(int index)
            {
                Index = index;
                // Clearing sets an empty string, which turns EsNombrePersonalizado off.
                LimpiarCommand = new RelayCommand(() => Nombre = "");
            }

            /// <summary>
            /// Número, no índice en base cero.
            /// </summary>
            public int Numero { get => Index + 1; }
            /// <summary>
            /// Índice de base cero en la que se refiere a la posición de la barrera en el Arraz.
            /// </summary>
            public int Index { get; private set; }

            public bool EsNombrePersonalizado
            {
                get => _esNombrePersonalizado;
                private set => SetProperty(ref _esNombrePersonalizado, value);
            }

            private string _nombre;

            /// <summary>
            /// Nombre personalizado de la zona. Actualiza <see cref="EsNombrePersonalizado"/> al cambiar.
            /// </summary>
            public string Nombre
            {
                get => _nombre;
                set
                {
                    if (SetProperty(ref _nombre, value))
                    {
                        // Null and empty both count as no custom name.
                        EsNombrePersonalizado = !string.IsNullOrEmpty(Nombre);
                    }
                }
            }

            /// <summary>
            /// Establecer en <see cref="RelayCommand"/> para realizar la limpieza del nombre de esta zona.
            /// </summary>
            public RelayCommand LimpiarCommand { get; private set; }
        }
    }
}
