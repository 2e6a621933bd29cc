using System;
using System.IO;
using System.Linq;
using CephesMathLibrary;
using SMath.Manager;
using SMath.Math.Numeric;
using Xunit;

// Module1's error state is shared, and the host initialises the plug-in once per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary> The host's part: one initialised plug-in for all tests. </summary>
static class Host
{
	public static readonly string LogPath = Path.Combine(AppContext.BaseDirectory, "CephesMathLibrary.log");
	public static string StartLog;
	public static readonly Plugin Loaded = Start();

	static Plugin Start()
	{
		var plugin = new Plugin();
		plugin.Initialize();
		StartLog = File.ReadAllText(LogPath);
		return plugin;
	}

	public static bool TryEval(string name, TNumber[] args, out TNumber result)
	{
		result = new TNumber(0.0, 0.0);
		return Loaded.NumericEvaluation(new Term(name, TermType.Function, args.Length), args, ref result);
	}

	public static TNumber Eval(string name, params TNumber[] args)
	{
		Assert.True(TryEval(name, args, out TNumber result));
		return result;
	}

	public static double Real(string name, params double[] args) => Eval(name, args.Select(a => new TNumber(a, 0.0)).ToArray()).Re;

	/// <summary> Arguments given as pairs of real and imaginary parts. </summary>
	public static TNumber Complex(string name, params double[] pairs) => Eval(name, Enumerable.Range(0, pairs.Length / 2).Select(k => new TNumber(pairs[2 * k], pairs[2 * k + 1])).ToArray());

	public static string Error(string name, params double[] args) => Assert.Throws<Exception>(() => Real(name, args)).Message;

	/// <summary> Relative closeness; an expected zero must be met exactly. </summary>
	public static void Near(double expected, double actual, double tolerance = 1e-13)
	{
		Assert.True(Math.Abs(actual - expected) <= tolerance * Math.Abs(expected), $"expected {expected:R}, got {actual:R}");
	}
}
