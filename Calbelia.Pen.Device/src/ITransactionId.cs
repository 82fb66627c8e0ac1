/*
 * Restates the object members so that an id's equality, hash and text are part of its contract.
 */
namespace Calbelia.Pen.Device
{
  public interface ITransactionId
  {
    int GetHashCode();
    bool Equals(object obj);
    string ToString();
  }
}
