namespace RPGEngine
{
	/// <summary>
	/// The main class.
	/// </summary>
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>

#if WINDOWS || XBOX

		static void Main(string[] args)
		{
			using (var game = new Game1())
				game.Run();
		}

#endif
	}
}
