using System;

namespace ElleLix.HistClient.UI
{
	/// <summary>
	/// EventArgs that tell whether the resolution control is being entered.  
	/// </summary>
	public class ResolutionControlEventArgs : EventArgs
	{
        /// <summary>
        /// Creates a new ResolutionControlEventArgs with the specified object information.  
        /// </summary>
        /// <param name="entering">entering</param>
        public ResolutionControlEventArgs(bool entering)
		{
			m_bEntering = entering;
		}

		/// <summary>
		/// Indication if we are entering
		/// </summary>
		public bool m_bEntering;

	}
}
