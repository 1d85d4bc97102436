/*
 * Declares four serializable enums that name function kinds, variable types, keywords and action
 * types; two of them add alias members that reuse an existing value.
 */
using System;
using System;
using System.Management;
using System.Windows.Forms;
using CS.Tools;
using System.Runtime.Serialization.Formatters.Binary;
using System.Diagnostics;

namespace DRANEBEX.AI
{
    [Serializable]
    public enum FunctionType
    {
        Fixed,
        System,
        Self_Defined,
    }

    [Serializable]
    public enum VariableType
    {
        Void,
        Byte,
        Int16,
        Bool,
        Float,
        String,
        ByteArray,
        Int16Array,
        /// <summary>
        /// eInt and RT_U32 both equal Int16 (2), so comparisons cannot tell them apart.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore] eInt = Int16,
        [System.Xml.Serialization.XmlIgnore] RT_U32 = Int16,
    }

    [Serializable]
    public enum KeyWord
    {
        If,
        Act,
        For,
        While,
        Switch,
        Return,
        Function,
    }

    [Serializable]
    public enum ACTION_TYPE
    {
        /// <summary>
        /// Numbering starts at 1, so the default 0 matches no member.
        /// </summary>
        Super = 1,
        Non_Interrupt = 2,
        Default = 3,
        /// <summary>
        /// These aliases equal Super (1) and Non_Interrupt (2).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore] AT_SET_X_MOTORS = Super,
        [System.Xml.Serialization.XmlIgnore] AT_SET_X_PATH = Non_Interrupt,
    }
}
