/*
 * Declares data types with no behavior: an enum of code error kinds, an enum of syntax element
 * kinds, and a struct that pairs one syntax element with a list of syntax elements.
 */
using System.Collections.Generic;

namespace CS.AI.StateMachine.ZALDEREN
{
    public enum CodeErrorType
    {
        /// <summary>
        /// As the first member it has value 0, so it is the default of any uninitialized
        /// CodeErrorType.
        /// </summary>
        Correct,

        Parenthesis_Not_Matching,
        Bracket_Not_Matching,
        Brace_Not_Matching,

        IF_Error,
        ELSE_IF_Error,
        ELSE_Error,

        FOR_Error,
        SWITCH_ERROR,
        WHILE_ERROR
    }
    public struct SE_NODE
    {
        public SyntaxEelement val;
        /// <summary>
        /// A reference inside a struct, so default(SE_NODE) leaves it null and copies of a node
        /// share one list.
        /// </summary>
        public List<SyntaxEelement> node_codes;
    }
    public enum SyntaxEelement
    {
        /// <summary>
        /// Value 0, so ERROR is what val holds in a default SE_NODE.
        /// </summary>
        ERROR,
        NULL,
        IF,
        ELSE,
        VOID,
        BOOL,
        CHAR,
        BYTE,
        INT,
        BOOL_ARRAY,
        CHAR_ARRAY,
        INT_ARRAY,
        BYTE_ARRAY,
        LEFT_PARENTHESIS,
        RIGHT_PARENTHESIS,
        LEFT_BRACKET,
        RIGHT_BRACKET,
        LEFT_BRACE,
        RIGHT_BRACE,
        COMMA,
        SEMICOLON,
        PLUS,
        MULTIPLICATION,
        RELATION,
        LOGICAL_NEGATION,
        ASSIGNMENT,
        STATEMENT,
        IF_STATEMENT,
        IF_EXPRESSION,
        EXPRESSION,
    }
}
