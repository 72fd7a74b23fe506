using System.Collections;

namespace EvlaRex.Components.ViewModels
{
    /// <summary>
    /// Una sección del resumen de un asistente: título, líneas elegidas y si es la página activa.
    /// </summary>
    public interface ISummaryView
    {
        string Title { get; }

        IList ItemsSummary { get; }

        bool IsActive { get; }
    }
}
