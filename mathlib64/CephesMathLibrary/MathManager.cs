/*
 * Static registry for user functions described by native structures: CreateUserFunction turns each
 * tagFUNCTIONINFO into a FunctionInfo and a TermInfo, and CreateUserErrorMessageTable copies
 * native strings into ErrorMessages. These shared lists, along with the logging and allocation
 * helpers, are reached only through static members. Initialize delegates to LoadFunctions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using SMath.Math;
using SMath.Math.Numeric;
using SMath.Manager;

namespace CephesMathLibrary
{
    /// <summary> Function manager </summary>
    public partial class MathManager
    {
        /// <summary> Gets information about handled terms </summary>
        public static TermInfo[] TermsHandled;

        /// <summary>
        /// Each successful CreateUserFunction call appends exactly one entry here and one to
        /// FuncInfos.
        /// </summary>
        public static List<TermInfo> TermInfos = new List<TermInfo>();
        public static List<FunctionInfo> FuncInfos = new List<FunctionInfo>();
        public static List<string> ErrorMessages = new List<string>();

        public static string AssemblyPath
        {
            get
            {
                return System.Reflection.Assembly.GetExecutingAssembly().Location;
            }
        }

        public static string LogFile
        {
            get
            {
                // The log path is the relative path "userefi\efi.txt" placed next to the executing
                // assembly's directory.
                return Path.Combine(Path.GetDirectoryName(AssemblyPath), "userefi\\efi.txt");
            }
        }

        public static void Initialize()
        {
            LoadFunctions();
        }

        public static void LogInfo(string mess)
        {
            // AppendAllText creates the file when it is absent, but it throws if the userefi
            // directory does not exist.
            File.AppendAllText(LogFile, string.Format("{0} {1}{2}{3}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), mess, Environment.NewLine), Encoding.UTF8);
        }

        public static bool ExpressionEvaluation(Term term, Term[][] args, ref Store vars, ref Term[] users)
        {
            return false;
        }

        /// <summary>
        /// Builds the argument list from the caller's tagFUNCTIONINFO; nArgs entries of
        /// argType are read, so the pointer and that array must stay valid for the whole call.
        /// </summary>
        public static unsafe void CreateUserFunction(tagFUNCTIONINFO* pFunctionInfo)
        {
            // The array is sized from nArgs, so a count of zero gives an empty argument list and
            // skips the loop.
            ArgumentInfo[] args = new ArgumentInfo[pFunctionInfo->nArgs];
            for (int i = 0; i < pFunctionInfo->nArgs; ++i)
            {
                // Codes 1, 2, 8 and 13 map to Expression, Matrix, Real and String.
                switch (pFunctionInfo->argType[i])
                {
                    case 1:
                        args[i] = new ArgumentInfo(ArgumentSections.Expression);
                        break;
                    case 2:
                        args[i] = new ArgumentInfo(ArgumentSections.Matrix);
                        break;
                    case 8:
                        args[i] = new ArgumentInfo(ArgumentSections.Real);
                        break;
                    case 13:
                        args[i] = new ArgumentInfo(ArgumentSections.String);
                        break;
                    default:
                        // The throw comes before either list is modified, so a rejected function
                        // leaves FuncInfos and TermInfos unchanged.
                        throw new Exception("Unknown argument type.");
                }
            }
            FuncInfos.Add(new FunctionInfo(pFunctionInfo));
            string description;
            unsafe
            {
                // For description "abc" and parameters "x,y" this gives "[ abc ] x,y". An empty
                // description gives "[...] x,y".
                description = Module1.strlen(pFunctionInfo->lpstrDescription) > 0
                    ? string.Concat("[ ", new string(pFunctionInfo->lpstrDescription), " ] ") + new string(pFunctionInfo->lpstrParameters)
                    : "[...] " + new string(pFunctionInfo->lpstrParameters);
            }
            TermInfos.Add(new TermInfo(new string(pFunctionInfo->lpstrName), TermType.Function, description, FunctionSections.User, true, args));
        }

        public static unsafe bool CreateUserErrorMessageTable(uint nMessages, sbyte** ppszMessages)
        {
            for (uint i = 0; i < nMessages; ++i)
            {
                // Messages are appended in source order after any messages already in the list.
                ErrorMessages.Add(new string(ppszMessages[i]));
            }
            return true;
        }

        public static unsafe sbyte* MathcadAllocate(uint uBytes)
        {
            return (sbyte*)Module1.calloc(1u, uBytes);
        }

        public static unsafe void MathcadFree(sbyte* ptr)
        {
            // A null pointer is skipped, so free is reached only with a non-null pointer.
            if (ptr != null)
            {
                Module1.free(ptr);
            }
        }

        public static bool isUserInterrupted()
        {
            return false;
        }
    }
}
