/// <summary>
/// Enums naming upgrades, purchasable items, game modes, tutorial steps and saved-data keys;
/// item_price turns PlayerPrefsKeys members into key strings with ToString.
/// </summary>
public enum UpgradableItems {
	BallLevel,
	ShirtLevel
}
public enum ManagedItems
{
	BeatTheWallMode,
	BeatTheClockMode,
	TwoPlayersMode,
	SuddenDeathMode,
	NoAds
}
public enum PlayerPrefsKeys {
    Coins,
    ExtraBalls,
    
    
	// Store
	ExtraKicks = 4,
	ExtraTime,
	TwoPlayersMode,
	SuddenDeathMode,
	BeatTheClockMode,
	
	// General
	Rated5Stars,
	BallLevel,
	ShirtLevel,
	NoAds
}
public enum GameMode {
	BeatTheWall,
	BeatTheClock,
	TwoPlayers,
	SuddenDeath
}
public enum Tutorial {
	Forward,
	Right,
	Left
}
