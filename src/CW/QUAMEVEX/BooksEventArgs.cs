/*
 * Carries a book-progress report for an event: a total, a current position and a message, fixed at
 * construction and read through getters, with a derived integer percentage.
 */
namespace EllaDex.IF.CW.QUAMEVEX
{
	public class BooksEventArgs : System.EventArgs
	{

		private int _totalBooks;
		private int _currentBook;
		private string _message;

		public BooksEventArgs()
		{
			_totalBooks = 0;
			_currentBook = 0;
			_message = string.Empty;
		}

		public BooksEventArgs(int pTotalBooks, int pCurrentBook, string pMessage)
		{
			_totalBooks = pTotalBooks;
			_currentBook = pCurrentBook;
			_message = pMessage;
		}

		public int TotalBooks
		{
			get
			{
				return _totalBooks;
			}
		}

		public int CurrentBook
		{
			get
			{
				return _currentBook;
			}
		}

		public string Message
		{
			get
			{
				return _message;
			}
		}

		/// <summary>
		/// The percentage is an integer and is truncated, so 3 of 8 gives 300 / 8 = 37. A total of
		/// zero throws DivideByZeroException, which is caught to return 0.
		/// </summary>
		public int Progress
		{
			get
			{
				try
				{
					return _currentBook * 100 / _totalBooks;
				}
				catch(System.Exception)
				{
					return 0;
				}
			}
		}
	}
}
