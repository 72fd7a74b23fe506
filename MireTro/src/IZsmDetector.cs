/*
 * Finds devices on the local network: Escanear searches, Sistemas holds the results, lookups go by
 * MAC or IP, and an event reports discoveries.
 */
using System.Collections.Generic;

namespace MireTro
{
    public interface IZsmDetector
    {
        IList<DispositivoRedLocal> Sistemas { get; }

        DispositivoRedLocal DispositivoPorMac(string mac);
        DispositivoRedLocal DispositivoPorIp(string ip);
        void Escanear();
        event DispositivoDescubiertoEventHandler DispositivoDescubierto;
    }
}
