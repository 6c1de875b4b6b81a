/// <summary>
/// Keys for saved preferences; only shoot, next and previous weapon have joystick entries, and size
/// is 17.
/// </summary>
public enum playerPrefsKeys {
	soundVolume = 0,
	musicVolume,
	campaignLevelReached,

	keyMoveLeft,
	keyMoveRight,
	keyGunTiltLeft,
	keyGunTiltRight,
	keyShoot,
	keyGunPowerUp,
	keyGunPowerDown,
	keyNextWeapon,
	keyPreviousWeapon,

	joyShoot,
	joyNextWeapon,
	joyPreviousWeapon,
	
	language,

	mouseControlAllowed,

	size
};
