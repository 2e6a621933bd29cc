/*
 * Copies a native function description record into a managed object holding its name, parameter
 * text, description, entry pointer, return type and argument types.
 */
namespace CephesMathLibrary
{
    public partial class FunctionInfo
    {
        unsafe public sbyte* lpstrName;
        unsafe public sbyte* lpstrParameters;
        unsafe public sbyte* lpstrDescription;
        unsafe public void* lpfnMyCFunction;
        public uint returnType;
        public uint nArgs;
        unsafe public FunctionInfo(tagFUNCTIONINFO* pFuncInfo)
        {
            // Only addresses are copied, so these still point into memory owned by the source
            // record.
            lpstrName = pFuncInfo->lpstrName;
            lpstrParameters = pFuncInfo->lpstrParameters;
            lpstrDescription = pFuncInfo->lpstrDescription;
            lpfnMyCFunction = pFuncInfo->lpfnMyCFunction;
            returnType = pFuncInfo->returnType;
            nArgs = pFuncInfo->nArgs;
            // Entries past nArgs keep their default zero.
            argType = new uint[10];
            for (uint i = 0; i < nArgs; ++i)
                argType[i] = pFuncInfo->argType[i];
        }
    }
}
