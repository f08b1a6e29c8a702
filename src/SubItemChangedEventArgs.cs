/*
 * Carries the row and column of a changed sub-item to event handlers. Both values are set once in
 * the constructor and are read-only afterwards.
 */
using System;

namespace ElleLix.HistClient.UI
{
	/// <summary>
	/// Summary description for SubItemChangedEventArgs.
	/// </summary>
	public class SubItemChangedEventArgs: EventArgs
	{
		private int _row;
		private int _column;

		public SubItemChangedEventArgs(int row, int column)
		{
			_row = row;
			_column = column;
		}

		public int Row
		{
			get
			{
				return _row;
			}
		}

		public int Column
		{
			get
			{
				return _column;
			}
		}
	}
}
