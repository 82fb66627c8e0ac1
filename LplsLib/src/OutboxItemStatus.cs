/*
 * Status codes for outbox items. FAILED alone is negative, and the rest run from 0 to 3.
 */
namespace LplsLib {
    public enum OutboxItemStatus {
        FAILED = -1,
        QUEUED = 0,
        COMMITTED = 1,
        PROCESSING = 2,
        DELETED = 3,
    }
}
