namespace EvlaRex.Components.Enums
{
    /// <summary>
    /// Tipo de alarma
    /// </summary>
    public enum TipoAlarma
    {
        /// <summary>
        /// The alarm packer maps Nivel to level mode and all others to pulse.
        /// </summary>
        Nivel,
        PulsoConTiempo,
        PulsoPorDuracionPista,
        PulsoPorSensor,
        Desactivador
    }

}
