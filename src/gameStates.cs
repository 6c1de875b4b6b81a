/// <summary>
/// Game screens and phases for menus, single-player, hot-seat play, options, credits and editor,
/// numbered from zero in order.
/// </summary>
public enum gameStates {
	mainMenu = 0,
	newSingleGame,
	singleBeforeLevel,
	singleLevel,
	singleShop,
	singleAfterLevelWin,
	singleAfterLevelLose,
	singleplayerGameInProgress,
	hotSeatsPlayers,
	hotSeatBeforeLevel,
	hotSeatShop,
	hotSeatLevel,
	afterHotSeatLevel,
	hotSeatGameInProgress,
	afterHotSeatGreetingWinner,
	options,
	credits,
	editor,
	inGameMenu
};
