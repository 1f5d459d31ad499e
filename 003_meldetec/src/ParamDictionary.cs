using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace meldetec
{
	/// <summary>
	/// Raised when an extended-parameters string is malformed; the components answer it with -5.
	/// </summary>
	internal class ParamException : Exception
	{
		public ParamException(string message) : base(message) { }
	}

	/// <summary>
	/// The extended parameters of a call: "name=value" pairs separated by ';', e.g.
	/// "smpp.tlvs=0424000161;tcp.localport=2775". Blanks around names and values are ignored,
	/// empty pairs are skipped, and a pair without '=' or with an empty name is a ParamException.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class ParamDictionary
	{
		internal const char Separator = ';';
		private readonly Dictionary<string, string> FValues = new Dictionary<string, string>();
		private readonly List<string> FNames = new List<string>();

		public ParamDictionary(string parameters)
		{
			foreach (string pair in Utils.CheckForNull(parameters).Split(Separator))
			{
				if (Utils.Trim(pair) == "")
					continue;
				int equals = pair.IndexOf('=');
				if (equals < 0 || Utils.Trim(pair.Substring(0, equals)) == "")
					throw new ParamException("Bad parameter syntax: " + pair);
				Set(Utils.Trim(pair.Substring(0, equals)), Utils.Trim(pair.Substring(equals + 1)));
			}
		}

		public string Get(string name, string @default)
		{
			string value;
			return FValues.TryGetValue(name, out value) ? value : @default;
		}

		public bool IsDefined(string name)
		{
			return FValues.ContainsKey(name);
		}

		public void Set(string name, string value)
		{
			if (!FValues.ContainsKey(name))
				FNames.Add(name);
			FValues[name] = value;
		}

		public void Delete(string name)
		{
			FValues.Remove(name);
			FNames.Remove(name);
		}

		public string AsString()
		{
			return string.Join(Separator.ToString(), FNames.ConvertAll(name => name + "=" + FValues[name]));
		}
	}
}

namespace meldetec.SMPP
{
	/// <summary>
	/// A malformed SMPP parameter (destinations list, message state): a ParamException, so the
	/// submit paths answer it with -5.
	/// </summary>
	internal class ParamDictionaryException : ParamException
	{
		public ParamDictionaryException(string message) : base(message) { }
	}
}
