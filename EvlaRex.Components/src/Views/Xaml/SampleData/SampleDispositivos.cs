/*
 * Supplies sample device rows. DevicesWithGroup returns a holder whose Items lists four devices,
 * each with a name, a device type and a group label. Its ItemsView wraps those rows in WPF's
 * default collection view, which XAML can sort or group by Group.
 */
namespace EvlaRex.Components.Views.Xaml.SampleData {
    using System.ComponentModel;
    using System.Windows.Data;
    using MireTro;
    
    public static class SampleDispositivos {
        public static object DevicesWithGroup {
            get {
                return new DevicesWithGroup_();
            }
        }

        public class ZsmWithGroup {
            public int Id { get; set; }
            public string Name { get; set; }
            public TipoDispositivo Type { get; set; }
            public string Group { get; set; }
        }

        public class DevicesWithGroup_ {
            public ZsmWithGroup[] Items {
                get {
                    // A new array is built on every read, so each caller gets its own set of rows.
                    return new[] {
                        new ZsmWithGroup() { Id = 1, Name = "ZSM100-lab", Type = TipoDispositivo.Zsm1000, Group = "Lab" },
                        new ZsmWithGroup() { Id = 1, Name = "ZSM1500-lab", Type = TipoDispositivo.Zsm1050, Group = "Lab" },
                        new ZsmWithGroup() { Id = 1, Name = "ZSM100-home", Type = TipoDispositivo.Zsm1000, Group = "Home" },
                        new ZsmWithGroup() { Id = 1, Name = "ZSM100-home", Type = TipoDispositivo.Zsm1050, Group = "home" }
                 };
                }
            }

            /// <summary>
            /// GetDefaultView returns the view WPF keeps for the given collection. Because Items
            /// builds a new array each time, each read of ItemsView gets the view for a new array.
            /// </summary>
            public ICollectionView ItemsView { get { return CollectionViewSource.GetDefaultView(Items); } }
        }
    }
}
