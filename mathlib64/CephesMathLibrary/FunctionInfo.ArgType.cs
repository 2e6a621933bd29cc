/*
 * Gives FunctionInfo a fixed table of argument-type codes.
 */
namespace CephesMathLibrary
{
    unsafe public partial class FunctionInfo
    {
        /// <summary>
        /// Each instance gets its own twenty zero-initialized slots.
        /// </summary>
        public uint[] argType = new uint[20];
    }
}
