/*
 * Names the four value kinds a command-line option can take.
 */
namespace Calbelia.UI.CommandLine {
  public enum CommandLineOptionType {
    BooleanOption,
    DoubleOption,
    IntegerOption,
    StringOption
  }
}
