/*
 * Job contract that pairs each lifecycle step (Add, Start, Finish and the two kinds of
 * cancellation) with a matching event, plus Enabled and Running state.
 */
namespace Calbelia.Threading
{
	using System;

	public interface IJob : ICancelable
	{
		string Id { get; }

		void Add();
		event EventHandler Added;

		void Start();
		event EventHandler Started;

		bool Enabled {get; }
		void Run();

		bool Running { get;}
		void Finish();
		event EventHandler Finished;

		void UserCancel();
		void ErrorCancel(Exception e);
		event OperationCanceledEventHandler Canceled;
	}

}
