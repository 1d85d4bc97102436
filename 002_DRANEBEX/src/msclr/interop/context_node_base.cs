/*
 * Base class shared by the marshaling nodes. It holds one static flag that starts true.
 */
namespace msclr.interop
{
    internal class context_node_base
    {
        public static bool _Needs_Context = true;

        public context_node_base()
        {
        }
    }
}
