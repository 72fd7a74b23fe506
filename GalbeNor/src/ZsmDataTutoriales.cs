namespace GalbeNor
{
    /// <summary>
    /// Each member is a distinct power of two, so values can be OR-ed into one mask;
    /// Principal|Sistema|Alarma gives 1+16+128 = 145. A new tutorial needs the next free bit,
    /// 32768.
    /// </summary>
    public enum ZsmDataTutoriales
    {
        // Tutoriales del Tutor de Alarmas
        Transferencias= 16384,   // Transferencias
        CopiaSeguridad= 8192,    // Copia de seguridad de configuraciones
        OpcionesSistema=4096,    // Opciones del sistema
        GestionAudio=2048,       // Gestión del audio de clips
        ListaMensajes=1024,      // Lista de mensajes
        Mensaje=512,             // Mesaje
        ListaAlarmas=256,        // Lista de alarmas
        Alarma=128,              // Alarma
        GestionGrupos=64,        // Gestión de grupos
        ListaSistemas=32,        // Lista de sistemas
        Sistema=16,              // Sistema
        ControlSistema=8,        // Control de un sistema
        OpcionesCliente=4,       // Opciones del cliente
        Actualizacion=2,         // Actualizaciones
        Principal=1              // Ventana principal
    }
}
