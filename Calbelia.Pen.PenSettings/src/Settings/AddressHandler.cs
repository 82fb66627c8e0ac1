/*
 * Declares a callback type taking six address parts as strings.
 */
namespace Calbelia.Pen.Settings
{
    public delegate void AddressHandler(string streetLine1, string streetLine2, string postalCode, string city, string state, string country);

}
