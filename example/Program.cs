// Plays the SMath host's part: starts the plug-in, then lists its functions or evaluates one.
// Usage: example            lists the handled functions
//        example NAME ARG... evaluates NAME; arguments are real (2.5) or complex (1+2i, -0.5-3i)
using System.Globalization;
using CephesMathLibrary;
using SMath.Manager;
using SMath.Math.Numeric;

var plugin = new Plugin();
plugin.Initialize();
int exitCode = 0;
if (args.Length == 0)
{
	foreach (TermInfo term in plugin.GetTermsHandled(new SessionProfile()))
		Console.WriteLine("{0}({1}) {2}", term.Text, term.ArgsCount, term.Description);
}
else
{
	TNumber[] values = args.Skip(1).Select(Parse).ToArray();
	TNumber result = new TNumber(0.0, 0.0);
	try
	{
		if (plugin.NumericEvaluation(new Term(args[0], TermType.Function, values.Length), values, ref result))
			Console.WriteLine(result.Im == 0.0 ? Format(result.Re) : Format(result.Re) + (result.Im < 0.0 ? "-" : "+") + Format(Math.Abs(result.Im)) + "i");
		else
		{
			Console.WriteLine("{0} with {1} argument(s) is not handled", args[0], values.Length);
			exitCode = 2;
		}
	}
	catch (Exception e)
	{
		Console.WriteLine("{0}: {1}", args[0], e.Message);
		exitCode = 1;
	}
}
plugin.Dispose();
return exitCode;

static string Format(double x) => x.ToString("R", CultureInfo.InvariantCulture);

static double Number(string text) => text == "" || text == "+" ? 1.0 : text == "-" ? -1.0 : double.Parse(text, CultureInfo.InvariantCulture);

static TNumber Parse(string text)
{
	if (!text.EndsWith("i"))
		return new TNumber(Number(text), 0.0);
	text = text.Substring(0, text.Length - 1);
	// The imaginary part starts at the last sign that is neither leading nor an exponent's.
	int split = text.Length - 1;
	while (split > 0 && !((text[split] == '+' || text[split] == '-') && char.ToLower(text[split - 1]) != 'e'))
		split--;
	return split <= 0 ? new TNumber(0.0, Number(text)) : new TNumber(Number(text.Substring(0, split)), Number(text.Substring(split)));
}
