// ZsmDevice: plain stand-in of one ZSM device (1040/1050 family) for runs and tests of this project.
// The real device can't be had; this program listens on 127.0.0.1 only, speaks the project's own wire
// format (MireTro.CanalZsm: PeticionZsm/RespuestaZsm/EventoZsm), keeps one device's state in its state
// folder (estado.bin plus the audio files and folders on disk), answers each request from that state,
// refuses a wrong network name or password and a second client, and pushes the events that follow.
//
//   mono ZsmDevice.exe --port N --dir STATE --name NAME --password PW [--type Zsm1050|Zsm1040|Zsm1000]
//                      [--discovery-port N [--announce-port M]]
// With --discovery-port it answers discovery scans on UDP 127.0.0.1:N and announces itself on start to
// 127.0.0.1:M (default 40401, the program's ZsmDetector.PuertoAnuncios), see DescubrimientoDispositivo.
using System;
using System.Threading;
using MireTro;

namespace ZsmDevice
{
    static class Program
    {
        static int Main(string[] args)
        {
            int puerto = 1000, puertoEscaneo = -1, puertoAnuncios = 40401;
            string dir = "zsm-estado", nombre = "ZSM", password = "", tipo = "Zsm1050";
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": puerto = int.Parse(args[i + 1]); break;
                    case "--dir": dir = args[i + 1]; break;
                    case "--name": nombre = args[i + 1]; break;
                    case "--password": password = args[i + 1]; break;
                    case "--type": tipo = args[i + 1]; break;
                    case "--discovery-port": puertoEscaneo = int.Parse(args[i + 1]); break;
                    case "--announce-port": puertoAnuncios = int.Parse(args[i + 1]); break;
                    default:
                        Console.Error.WriteLine("Uso: ZsmDevice --port N --dir STATE --name NAME --password PW [--type Zsm1050|Zsm1040|Zsm1000] [--discovery-port N [--announce-port M]]");
                        return 1;
                }
            }

            var dispositivo = new DispositivoZsm(puerto, dir, nombre, password, (TipoDispositivo)Enum.Parse(typeof(TipoDispositivo), tipo));
            if (puertoEscaneo >= 0) new DescubrimientoDispositivo(dispositivo, puertoEscaneo, puertoAnuncios);
            dispositivo.Start();
            Console.WriteLine("ZsmDevice {0} ({1}) escuchando en 127.0.0.1:{2}, estado en {3}", nombre, tipo, dispositivo.Puerto, dir);
            var fin = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; fin.Set(); };
            fin.WaitOne();
            dispositivo.Stop();
            return 0;
        }
    }
}
