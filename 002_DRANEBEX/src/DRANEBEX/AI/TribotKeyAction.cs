/*
 * Defines a serializable enum of named actions whose values are implicit and count up from None at
 * 0, so inserting or reordering a member changes every later value.
 */
using System;
using System;
using System.Management;
using System.Windows.Forms;
using CS.Tools;
using System.Runtime.Serialization.Formatters.Binary;

namespace DRANEBEX.AI
{
    [Serializable]
    public enum TribotKeyAction
    {
        None,
        FindObject,
        Deposit,
        Deposit2,
        Teleport1,
        Teleport2,
        Teleport3,
        /// <summary>
        /// The eight TurnTo members step by 45 degrees and hold values 7 through 14.
        /// </summary>
        TurnTo_0Deg,
        TurnTo_45Deg,
        TurnTo_90Deg,
        TurnTo_135Deg,
        TurnTo_180Deg,
        TurnTo_225Deg,
        TurnTo_270Deg,
        TurnTo_315Deg,
        DeliveryA,
        DeliveryB,
        /// <summary>
        /// GameEnd is the eighteenth member, value 17.
        /// </summary>
        GameEnd,
    }
}
