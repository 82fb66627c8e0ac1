/*
 * Delegate returning bool for an ActivationQueue item, given an isCurrent flag and a caller
 * context object.
 */
namespace Calbelia.Threading
{
	public delegate bool ActivationItemQueryHandler(ActivationQueue queue, 
		                                             IActivationItem item, 
													 bool isCurrent, 
													 object context);
}
