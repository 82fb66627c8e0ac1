/*
 * Names four outbox item kinds, numbered 0 to 3 in declaration order.
 */
namespace Calbelia.Pen.Device.Server
{
    internal enum OutboxItemType
    {
        MagicBox,
        PageUnknown,
        PageRoot,
        PageChild
    }
}
