/*
 * Start and stop contract; the shown implementation starts and stops the engine.
 */
namespace Calbelia.Pen.Lpls2
{
	public interface IApplication
	{
		bool InitInstance();
		void ExitInstance(bool exitLpls);
	}
}
