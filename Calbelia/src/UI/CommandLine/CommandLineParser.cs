using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;

namespace Calbelia.UI.CommandLine {
  /// <summary>
  /// Splits a command line into options and arguments. An option is "/name" or "-name" for a
  /// name given to AddAllowedOption (case ignored), followed by its value as "=value", ":value"
  /// or the next argument; a Boolean option needs no value. Anything else is an argument, so a
  /// path beginning with '/' stays an argument.
  /// </summary>
  /// <example>
  /// With "page" allowed as IntegerOption, <c>"C:\a.pen" /page=2</c> gives Arguments {"C:\a.pen"}
  /// and Options["page"] == 2 (boxed int).
  /// </example>
  public class CommandLineParser {
    public CommandLineParser() {
    }

    /// <summary>
    /// The arguments that are not options, in their order.
    /// </summary>
    public string[] Arguments {
      get { return (string[])m_arguments.ToArray(typeof(string)); }
    }

    /// <summary>
    /// The options found, by name: a bool, int, double or string according to the option's type.
    /// An option not on the command line reads null.
    /// </summary>
    public Hashtable Options {
      get { return m_options; }
    }

    public void AddAllowedOption(string name, CommandLineOptionType type) {
      m_allowed[name] = type;
    }

    /// <summary>
    /// Throws FormatException for an option value of the wrong type, ArgumentException for an
    /// option given without its value.
    /// </summary>
    public void Parse(string[] args) {
      m_arguments.Clear();
      m_options.Clear();

      for (int i = 0; i < args.Length; i++) {
        string arg = args[i];
        string name;
        string value;
        if (!SplitOption(arg, out name, out value)) {
          m_arguments.Add(arg);
          continue;
        }

        CommandLineOptionType type = (CommandLineOptionType)m_allowed[name];
        if (value == null && type != CommandLineOptionType.BooleanOption) {
          if (i + 1 >= args.Length) {
            throw new ArgumentException(String.Format("The option '{0}' needs a value.", arg));
          }
          value = args[++i];
        }
        m_options[name] = ParseValue(type, value);
      }
    }

    /// <summary>
    /// True when arg names an allowed option; name is then the option name as added.
    /// </summary>
    private bool SplitOption(string arg, out string name, out string value) {
      name = null;
      value = null;
      if (arg.Length < 2 || (arg[0] != '/' && arg[0] != '-')) {
        return false;
      }

      string text = arg.Substring(1);
      int separator = text.IndexOfAny(new char[] {'=', ':'});
      string candidate = separator < 0 ? text : text.Substring(0, separator);
      foreach (string allowed in m_allowed.Keys) {
        if (String.Compare(allowed, candidate, true, CultureInfo.InvariantCulture) == 0) {
          name = allowed;
          value = separator < 0 ? null : text.Substring(separator + 1);
          return true;
        }
      }
      return false;
    }

    private static object ParseValue(CommandLineOptionType type, string value) {
      switch (type) {
        case CommandLineOptionType.BooleanOption:
          return value == null ? true : Boolean.Parse(value);
        case CommandLineOptionType.IntegerOption:
          return Int32.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture);
        case CommandLineOptionType.DoubleOption:
          return Double.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture);
        default:
          return value;
      }
    }

    private readonly Hashtable m_allowed = CollectionsUtil.CreateCaseInsensitiveHashtable();
    private readonly Hashtable m_options = CollectionsUtil.CreateCaseInsensitiveHashtable();
    private readonly ArrayList m_arguments = new ArrayList();
  }
}
