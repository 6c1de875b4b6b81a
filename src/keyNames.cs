/// <summary>
/// Nine keyboard actions, then the same nine for joystick, so each Joy entry is its keyboard value
/// plus nine; size is 18.
/// </summary>
public enum keyNames {
	moveLeft = 0,
	moveRight,
	gunTiltLeft,
	gunTiltRight,
	shoot,
	gunPowerUp,
	gunPowerDown,
	nextWeapon,
	previousWeapon,

	JoyMoveLeft,
	JoyMoveRight,
	JoyGunTiltLeft,
	JoyGunTiltRight,
	JoyShoot,
	JoyGunPowerUp,
	JoyGunPowerDown,
	JoyNextWeapon,
	JoyPreviousWeapon,

	size
};
