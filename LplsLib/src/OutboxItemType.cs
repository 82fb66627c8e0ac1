/*
 * Kinds of outbox item, numbered from 0 to 3.
 */
namespace LplsLib {
    public enum OutboxItemType {
        MAGIC_BOX = 0,
        PAGE_UNKNOWN = 1,
        PAGE_ROOT = 2,
        PAGE_CHILD = 3,
    }
}
