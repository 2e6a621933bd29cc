namespace CephesMathLibrary
{
    unsafe public class FunctionInfo
    {
        public sbyte* lpstrName;
        public sbyte* lpstrParameters;
        public sbyte* lpstrDescription;

        public uint returnType;
        public uint nArgs;
        /// <summary>
        /// Fixed capacity of 20 entries, independent of nArgs; only the first nArgs are meaningful.
        /// </summary>
        public uint[] argType = new uint[20];
    }
}
