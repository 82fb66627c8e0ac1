namespace Calbelia.IO
{
    /// <summary>
    /// Specifies how a packet is written to the device.
    /// </summary>
    public enum SagaWriteMode
    {
        /// <summary>
        /// Values are set explicitly, so reordering the members does not change them.
        /// </summary>
        Auto = 0,
        Fixed = 1,
        Variable = 2,
        VariableLong = 3,
        VariableShort = 4,
    }
}
