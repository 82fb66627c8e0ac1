/*
 * Read-only adapter for a single pen stroke. Coordinate, force and delta-time data come back as
 * untyped objects straight from the library. Timing and appearance values are read on each access.
 */
namespace Calbelia.Pen.Lpls30.StorageApi
{
	public class PenStroke : Calbelia.Pen.Lpls.StorageApi.IPenStroke
	{
		private Evmetix.Lpls30.StorageAPI.IPenStroke m_lplsObject;
		public PenStroke(Evmetix.Lpls30.StorageAPI.IPenStroke lplsObject)
		{
			m_lplsObject = lplsObject;
		}
		
		public object X
		{
			get {
				return m_lplsObject.X;
			}
		}
		
		public object Y
		{
			get {
				return m_lplsObject.Y;
			}
		}
		
		public object Force
		{
			get {
				return m_lplsObject.Force;
			}
		}
		
		public int StartSecond
		{
			get {
				return m_lplsObject.StartSecond;
			}
		}
		
		public int StartMillisecond
		{
			get {
				return m_lplsObject.StartMillisecond;
			}
		}
		
		/// <summary>
		/// Builds an absolute time from the reference instant in the constants class, plus
		/// StartSecond seconds, plus StartMillisecond milliseconds. For example, 90 and 250 give
		/// the reference plus 1 minute 30.25 seconds.
		/// </summary>
		public System.DateTime StartTime
		{
			get {
				System.DateTime start = Evmetix.Constants.UtcReference;
				start = start.AddSeconds(StartSecond);
				return start.AddMilliseconds(StartMillisecond);
			}
		}
		
		public int Duration
		{
			get {
				return m_lplsObject.Duration;
			}
		}
		
		public Calbelia.Pen.Lpls.StorageApi.IBounds Bounds
		{
			get {
				return new Bounds(m_lplsObject.Bounds);
			}
		}
		
		public object DeltaTime
		{
			get {
				return m_lplsObject.DeltaTime;
			}
		}
		
		/// <summary>
		/// Color and LineWidth can be read, but writing either one always throws
		/// NotSupportedException.
		/// </summary>
		public int Color
		{
			get {
				return m_lplsObject.Color;
			}
			
			set {
				throw new System.NotSupportedException();
			}
		}
		
		public byte LineWidth
		{
			get {
				return m_lplsObject.LineWidth;
			}
			
			set {
				throw new System.NotSupportedException();
			}
		}
	}
}
