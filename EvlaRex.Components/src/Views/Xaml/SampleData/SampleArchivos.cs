/*
 * Provides sample view models, likely as design-time data. Each property builds a
 * ListBaseViewModel holding one item: a selectable file for the messages type, or an audio folder
 * listing two file names.
 */
namespace EvlaRex.Components.Views.Xaml.SampleData {
    using EvlaRex.Components.Enums;
    using EvlaRex.Components.Models;
    using EvlaRex.Components.ViewModels;
    
    public class SampleArchivos {
        public static BaseViewModel ArchivosViewModel {
            get {
                // Each read of the property builds a new view model and a new item array.
                var vm = new ListBaseViewModel<ArchivoSeleccionable>();
                vm.Items = new[] { 
                    new ArchivoSeleccionable("Archivo.mp3", TipoArchivoRemoto.Mensajes)
                };
                return vm;
            }
        }

        public static BaseViewModel CarpetasViewModel {
            get {
                var vm = new ListBaseViewModel<CarpetaAudioSeleccionable>();
                vm.Items = new[] { 
                    new CarpetaAudioSeleccionable("Jazz", new[] {"Tranki.mp3", "Larry Bloom.mp3"})
                 };
                return vm;
            }
        }
    }
}
