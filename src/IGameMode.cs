		/// <summary>
		/// Game mode contract covering setup, returning to the menu, the score screen and the
		/// game-over check.
		/// </summary>
		public interface IGameMode
		{
			void Init();
			void GoToMenu();
			void OnShowScoreScreen();
			void CheckGameOverCondition();
		}
