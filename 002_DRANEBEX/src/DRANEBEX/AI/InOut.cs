using System;

namespace DRANEBEX.AI
{
    /// <summary>
    /// Values are set explicitly because serialized data stores the number, so members must keep
    /// them.
    /// </summary>
    [Serializable]
    public enum InOut
    {
        /// <summary>
        /// Specifies that the parameter is used to send data to the procedure
        /// </summary>
        In = 0,
        /// <summary>
        /// Specifies that the parameter is used to get data from the procedure
        /// </summary>
        Out = 1,
        /// <summary>
        /// Specifies that the parameter is used to send data to and get data from the procedure
        /// </summary>
        InOut = 2,
    }
}
