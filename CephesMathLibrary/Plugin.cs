/*
 * Loads a separate math assembly that matches the process bitness, and passes numeric evaluation
 * of its functions to it through reflection. Initialize writes environment details to the log,
 * loads mathlib32.dll or mathlib64.dll (except under Mono), calls its static
 * MathManager.Initialize and takes its static TermInfos list. GetTermsHandled gives that list to
 * the host. NumericEvaluation forwards only calls that match a loaded term. Initialize must run
 * first, because _functions is null until then.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Runtime.InteropServices;
using SMath.Manager;
using SMath.Math.Numeric;
using System.IO;
using System.Linq;

namespace CephesMathLibrary
{
    /* If an external math engine is able to perform various calculations, it is possible to link 
	 * it to SMath. With that purpose a dll-library that is in the standard plug-in format ( extension 
	 * “ .SMathPlugin”) is created. In order to the library could exchange with SMath Manager, the 
	 * library should implement the "SMath.Manager.IPlugin" (the main interface of the plug-in) and the 
	 * capability to implement certain function was achieved using interface of IPlugin "SMath.Manager.IPluginHandleEvaluation" 
	 * (For more detail see SMath development packet).
	 */
    public class Plugin : IPluginMathNumericEvaluation
	{

		#region Logging

		internal static Assembly ExecAssembly { get { return Assembly.GetExecutingAssembly (); } }

		internal static string AssemblyDirectory { get { return Path.GetDirectoryName (ExecAssembly.Location); } }

		internal static string AssemblyFileName { get { return Path.GetFileName (ExecAssembly.Location); } }

		internal static string LogFile { get { return Path.Combine (AssemblyDirectory, Path.GetFileNameWithoutExtension (AssemblyFileName) + ".log"); } }

		internal static string AssemblyTitle { get{ return ExecAssembly.GetCustomAttributes (false).OfType<AssemblyTitleAttribute> ().FirstOrDefault ()?.Title ?? Path.GetFileNameWithoutExtension (AssemblyFileName); } }

		static void Log (string text)
		{
			text = string.Format ("{0:dd.MM.yyyy HH:mm:ss} {1}{2}", DateTime.Now, text, Environment.NewLine);
			// A failed log write is ignored, so logging can never make a calling method fail.
			try
			{
				File.AppendAllText (LogFile, text, Encoding.UTF8);
			}
			catch
			{
			}
		}

		static void Log (string format, params object[] list) { Log (string.Format (format, list)); }

		internal static void LogInfo (string text) { Log ("[INFO ] " + text); }

		internal static void LogInfo (string format, params object[] list) { Log ("[INFO ] " + format, list); }

		internal static void LogError (string text) { Log ("[ERROR] " + text); }

		internal static void LogError (string format, params object[] list) { Log ("[ERROR] " + format, list); }
		#endregion

		#region Environment

		/// <summary>
		/// A pointer size of 8 bytes means a 64-bit process, so mathlib64.dll is chosen; any other
		/// size gives mathlib32.dll.
		/// </summary>
		public static string MathLibrary { get { return Path.Combine (AssemblyDirectory, "mathlib" + ((Marshal.SizeOf (typeof (IntPtr)) == 8) ? "64" : "32") + ".dll"); } }

		public static bool IsRunningOnMono { get { return Type.GetType ("Mono.Runtime") != null; } }

		#endregion

		#region Members

		/// <summary>
		/// Stays null if loading fails or is skipped, which makes NumericEvaluation return false.
		/// </summary>
		Type _manager;
		List<TermInfo> _functions;

		#endregion

		#region Methods

		public TermInfo[] GetTermsHandled (SessionProfile sessionProfile)
		{
			return _functions.ToArray ();
		}

		public void Initialize ()
		{
			bool x64 = Marshal.SizeOf (typeof (IntPtr)) == 8;
			var ver = ExecAssembly.GetName ().Version;
			// Reads Build as days and Revision as two-second units counted from 1 Jan 2000. For
			// example, build 100 and revision 1800 give 10 Apr 2000 01:00:00.
			var ts = new TimeSpan (ver.Build, 0, 0, ver.Revision * 2);
			var dt = new DateTime (2000, 1, 1, 0, 0, 0, DateTimeKind.Unspecified) + ts;
			var osLine = string.Format ("OS: {0}", Environment.OSVersion);
			var netLine = string.Format (".Net: {0}", Environment.Version);
			var bitsLine = ((x64) ? "64" : "32") + "-bit";
			var versionLine = string.Format ("{0}, version {1}, {2:dd-MMM-yyyy HH:mm:ss}", AssemblyTitle, ver, dt);
			var header = "[Plugin.Initialize()]";
			foreach (var item in new string[] { osLine, netLine, bitsLine, versionLine })
			{
				LogInfo (header + " " + item);
			}

			// Set to an empty list first, so the final Count and later Find calls still work when
			// loading is skipped or throws.
			_functions = new List<TermInfo> ();

			if (!IsRunningOnMono)
			{
				try
				{
					var assembly = Assembly.LoadFile (MathLibrary);
					_manager = assembly.GetType ("CephesMathLibrary.MathManager");
					_manager.InvokeMember ("Initialize", BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod, null, null, null);
					FieldInfo fieldTerms = _manager.GetField ("TermInfos", BindingFlags.Static | BindingFlags.Public | BindingFlags.GetField);
					// If the field is absent, no functions are registered even though the manager
					// was initialized.
					if (fieldTerms != null)
					{
						_functions = (List<TermInfo>)fieldTerms.GetValue (null);
					}
					foreach (TermInfo ti in _functions)
                    {
						var line = string.Format ("{0} {1}({2}) - {3}", header, ti.Text, ti.ArgsCount, ti.Description);
						LogInfo (line);
                    }
				}
				catch (Exception ex)
				{
					// Errors are only logged, and the plugin still reports a successful
					// initialization with whatever list it has.
					LogError (header + " " + ex.Message);
				}
			}

			LogInfo (string.Format ("{0} Successfully. {1} function(s) loaded.", header, _functions.Count));
		}

		public bool NumericEvaluation (Term value, TNumber[] args, ref TNumber result)
		{
			// Anonymous types compare every property by value, so a term matches only if its text,
			// type and argument count are all equal.
			var name = new { name = value.Text, type = value.Type, args = value.ArgsCount };
			if (_functions.Find (f => name.Equals (new { name = f.Text, type = f.Type, args = f.ArgsCount })) == null)
            {
				return false;
            }

			if (_manager == null) return false;

			bool ret = false;

			try
			{
				// The ref result is boxed into the array, and InvokeMember writes the callee's
				// value back into parameters[2], which is why it is read back afterwards.
				object[] parameters = new object[] { value, args, result };
				ret = (bool)_manager.InvokeMember ("NumericEvaluation", BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod, null, null, parameters);
				result = (TNumber)parameters[2];
			}
			catch (Exception e)
			{
				// Reflection wraps exceptions from the callee, so the inner message is preferred
				// and re-thrown as a plain Exception.
				string s = (e.InnerException == null) ? e.Message : e.InnerException.Message;
				LogError ("[Plugin.NumericEvaluation()] {0}({1}) {2}", value.Text, value.ArgsCount, s);
				throw new Exception (s);
			}

			return ret;
		}

		#endregion

		#region Dispose

		public void Dispose ()
		{
			try
			{
				// Removes the log file when the plugin is disposed.
				if (File.Exists (LogFile))
				{
					File.Delete (LogFile);
				}
			}
			catch { }
		}

		#endregion


	}
}
