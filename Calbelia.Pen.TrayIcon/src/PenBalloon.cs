using System;
using Calbelia.Pen.Device;

namespace Calbelia.Pen.TrayIcon
{
	/// <summary>
	/// The balloon of one pen: its name as the title and its dock, lock and download state as the
	/// text. The state is final (significant) once the pen is docked and unlocked with its data
	/// read, or locked, or gone; until then the text runs the progress dots.
	/// </summary>
	public class PenBalloon : Balloon
	{
		private IPen m_pen;
		private string m_id;
		private string m_name;

		public PenBalloon(Balloons balloons, IPen pen)
			: base(balloons)
		{
			m_pen = pen;
			// Kept so the balloon still has its key and title once the pen is gone.
			m_id = pen.Id;
			m_name = ((ISynchronizable)pen).FriendlyName;
		}

		/// <summary>
		/// The Balloon.CreateHandler of pen balloons: who is the pen.
		/// </summary>
		public static Balloon Create(Balloons balloons, object who)
		{
			return new PenBalloon(balloons, (IPen)who);
		}

		public IPen Pen
		{
			get { return m_pen; }
		}

		public override string Id
		{
			get { return m_id; }
		}

		public override void UserClick()
		{
			HurryUp();
		}

		protected override void Refresh()
		{
			string title = m_name;
			string info;
			bool significant = true;

			try
			{
				title = m_name = ((ISynchronizable)m_pen).FriendlyName;

				if (!m_pen.IsDocked)
				{
					info = Resources.All.GetString("BalloonPenUndocked");
				}
				else if (m_pen.Authenticating)
				{
					info = Resources.All.GetString("BalloonPenAuthenticating");
					significant = false;
				}
				else if (m_pen.IsLocked)
				{
					info = Resources.All.GetString("BalloonPenLocked");
				}
				else if (m_pen.DataReady)
				{
					info = m_pen.HasRecentData
						? Resources.All.GetString("BalloonPenNewData")
						: Resources.All.GetString("BalloonPenNoNewData");
				}
				else
				{
					info = Resources.All.GetString("BalloonPenReading");
					significant = false;
				}
			}
			catch (PenNotAvailableException)
			{
				info = Resources.All.GetString("BalloonPenNotAvailable");
			}

			Refresh(title, info, significant);
		}
	}
}
