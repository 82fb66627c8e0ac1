/*
 * Opcode numbers 0 through 4 as ints; OpcodeNop is 0 and therefore the default value.
 */
namespace Calbelia.IO.Hidpp
{
	public enum MemoryManagement : int
	{
		OpcodeNop                = 0x00000000,
		OpcodeExecute            = 0x00000001,
		OpcodeErase              = 0x00000002,
		OpcodeWriteFlash         = 0x00000003,
		OpcodeGetFlashCrc        = 0x00000004
	}
}
