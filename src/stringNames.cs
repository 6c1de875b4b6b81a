/*
 * Declares shared identifier sets and plain data records: two enums and four structs with no
 * behaviour. Members of each enum get implicit consecutive integer values starting at 0, and each
 * enum ends in a size member equal to its member count. Because the values follow declaration
 * order, inserting or reordering members renumbers every later member. That changes any array slot
 * or stored integer keyed by those values. The structs are value types, so assigning one copies
 * its fields, but the UI and GameObject fields inside still refer to the same scene objects.
 */
using UnityEngine;

/// <summary>
/// Identifiers for text entries, grouped by the screen named in their prefixes; there are 156
/// members before size, numbered 0 to 155 in the order written.
/// </summary>
public enum stringNames {
    /// <summary>
    /// First member, value 0; the weapon-name block runs through weaponNameAbyssOpener at value 25,
    /// 26 entries in all.
    /// </summary>
    weaponNameArtSmall,
    weaponNameArtMed,
    weaponNameArtBig,
    weaponNameMinnigun,
    weaponNameShotgun,
    weaponNameTripleBomb,
    weaponNameApocalipse,
    weaponNameSplitBomb,
    weaponNameBigSplitBomb,
    weaponNameXrayLaser,
    weaponNamePlasmaBeam,
    weaponNameKineticBeam,
    weaponNameLavaBomb,
    weaponNameDigBomb,
    weaponNameFanBeam,
    weaponNameNuke,
    weaponNameShakeBomb,
    weaponNameFlamethrower,
    weaponNameFusionBomb,
    weaponNameImpulseBomb,
    weaponNameDigWave,
    weaponNameUndigWave,
    weaponNameMountainDestroyer,
    weaponNameMOAB,
    weaponNameRecursiveBomb,
    weaponNameAbyssOpener,
    mainMenuStartSingleplayer,
    mainMenuStartHotSeat,
    mainMenuOptions,
    mainMenuCredits,
    mainMenuQuit,
    mainMenuGPUInfoCaption,
    mainMenuGPUInfoTextWeak,
    mainMenuGPUInfoTextOk,
    mainMenuGPUInfoTextGood,
    mainMenuGPUInfoTextPerfect,
    mainMenuGPUInfoTextInsane,
    mainMenuGPUInfoDetermining,
    mainMenuClickToTestGPU,
    singleplayerStartNewGame,
    singleplayerBackToMainMenu,
    singleplayerLoadGame,
    singleBeforeLevelStart,
    singleBeforeLevelBack,
    /// <summary>
    /// The 21 level captions are consecutive, values 44 to 64, so the caption for level n is
    /// singleBeforeLevelLevel1Caption plus n - 1; for level 5 that is 44 + 4 = 48.
    /// </summary>
    singleBeforeLevelLevel1Caption,
    singleBeforeLevelLevel2Caption,
    singleBeforeLevelLevel3Caption,
    singleBeforeLevelLevel4Caption,
    singleBeforeLevelLevel5Caption,
    singleBeforeLevelLevel6Caption,
    singleBeforeLevelLevel7Caption,
    singleBeforeLevelLevel8Caption,
    singleBeforeLevelLevel9Caption,
    singleBeforeLevelLevel10Caption,
    singleBeforeLevelLevel11Caption,
    singleBeforeLevelLevel12Caption,
    singleBeforeLevelLevel13Caption,
    singleBeforeLevelLevel14Caption,
    singleBeforeLevelLevel15Caption,
    singleBeforeLevelLevel16Caption,
    singleBeforeLevelLevel17Caption,
    singleBeforeLevelLevel18Caption,
    singleBeforeLevelLevel19Caption,
    singleBeforeLevelLevel20Caption,
    singleBeforeLevelLevel21Caption,
    /// <summary>
    /// The 21 descriptions follow directly with values 65 to 85, so the same offset rule applies;
    /// level 5's description is 65 + 4 = 69.
    /// </summary>
    singleBeforeLevelLevel1Description,
    singleBeforeLevelLevel2Description,
    singleBeforeLevelLevel3Description,
    singleBeforeLevelLevel4Description,
    singleBeforeLevelLevel5Description,
    singleBeforeLevelLevel6Description,
    singleBeforeLevelLevel7Description,
    singleBeforeLevelLevel8Description,
    singleBeforeLevelLevel9Description,
    singleBeforeLevelLevel10Description,
    singleBeforeLevelLevel11Description,
    singleBeforeLevelLevel12Description,
    singleBeforeLevelLevel13Description,
    singleBeforeLevelLevel14Description,
    singleBeforeLevelLevel15Description,
    singleBeforeLevelLevel16Description,
    singleBeforeLevelLevel17Description,
    singleBeforeLevelLevel18Description,
    singleBeforeLevelLevel19Description,
    singleBeforeLevelLevel20Description,
    singleBeforeLevelLevel21Description,
    singleBeforeLevelNotReached,
    aboutDescription1,
    aboutDescription2,
    aboutDescription3,
    aboutDescription4,
    aboutBackButtonText,
    optionsSound,
    optionsMusic,
    optionsOk,
    optionsLanguage,
    optionsKeysMoveLeft,
    optionsKeysMoveRight,
    optionsKeysGunTiltLeft,
    optionsKeysGunTiltRight,
    optionsKeysShoot,
    optionsKeysGunPowerUp,
    optionsKeysGunPowerDown,
    optionsKeysNextWeapon,
    optionsKeysPreviousWeapon,
    optionsPressNewKey,
    hotSeatStartBack,
    hotSeatStartStart,
    hotSeatNPlayers,
    hotSeatNBattles,
    hotSeatNCoins,
    hotSeatNCoinsWin,
    hotSeatNCoinsLose,
    hotSeatTableName,
    hotSeatTableColor,
    hotSeatTableIsAI,
    hotSeatName,
    shopUIUpgradesText,
    shopUIWeaponsText,
    shopUIBonusForce,
    shopUIBonusPrecision,
    shopUIBonusLocomotion,
    shopUIBonusAP,
    shopUIBonusShield,
    shopUIIsShopping,
    shopUIDoneShopping,
    hotSeatEndCaptionMain,
    hotSeatEndCaptionAfter,
    hotSeatEndCaptionOf,
    hotSeatEndCaptionBattles,
    hotSeatEndTableName,
    hotSeatEndTableScore,
    hotSeatEndTableGained,
    hotSeatEndTableJustWon,
    hotSeatEndNextButton,
    gameEndSingleWonCaption,
    gameEndSingleWonDescription,
    gameEndSingleWonBackButton,
    gameEndSingleWonStartButton,
    gameEndSingleLostCaption,
    gameEndSingleLostDescription,
    gameEndSingleLostBackButton,
    gameEndSingleLostStartButton,
    gameEndHotSeatGreetCaption,
    gameEndHotSeatGreetDescription,
    gameEndHotSeatGreetBackButton,
    gameEndHotSeatGreetStartButton,
    inGameUIWhosTurn,
    inGameUIControlsInfo,
    inGameUIControlsF1Show,
    inGameUIControlsF1Hide,
    inGameMenuResume,
    inGameMenuOptions,
    inGameMenuBack,
    inGameMenuRestart,
    inGameMenuQuit,
    /// <summary>
    /// Must stay last: its value equals the count of text identifiers (156), so it can size arrays
    /// indexed by stringNames. New entries go before it.
    /// </summary>
    size
}


/// <summary>
/// Identifiers for visual effects; there are 138 members before size, numbered 0 to 137. Entries
/// such as digWaveSet and digWaveDamageUp sit after the bonus block rather than beside the other
/// digWave entries. Moving them next to their group would shift the value of every member in
/// between.
/// </summary>
public enum visualEffectNames
{
    artillerySmallLaunch,
    artillerySmallDamage,
    artilleryMediumLaunch,
    artilleryMediumDamage,
    artilleryBigLaunch,
    artilleryBigDamage, 
    minnigunLaunch,
    minnigunDamage,
    shotgunLaunch,
    shotgunDamage,
    tripleBombLaunch,
    tripleBombDamage,
    apocalipseLaunch,
    apocalipseLaunchMulti,
    apocalipseDamage,
    splitBombLaunch,
    splitBombLaunchMulti,
    splitBombDamage,
    bigSplitBombLaunch,
    bigSplitBombLaunchMulti,
    bigSplitBombDamage,
    xrayLaserLaunch,
    xrayLaserDamage,
    plasmaBeamLaunch,
    plasmaBeamDamage,
    kineticBeamLaunch,
    kineticBeamDamage,
    lavaBombLaunch,
    lavaBombDamage,
    digBombLaunch,
    digBombSet,
    digBombDamageInside,
    digBombDamageUp,
    digBombDamageForward,
    fanBeamLaunchSet,
    fanBeamLaserLaunch,
    fanBeamDamage,
    nukeLaunch,
    nukeSet,
    nukeLaunchLasersMulti,
    nukeBlastDamage,
    nukeLaserDamage,
    shakeBombLaunch,
    shakeBombSet,
    shakeBombDamage,
    shakeBombDamageOutside,
    flamethrowerLaserLaunch,
    flamethrowerDamage,
    fusionBombLaunch,
    fusionBombSet,
    fusionBombLaunchLasersMulti,
    fusionBombBlastDamage,
    fusionBombLaserDamage,
    impulseBombLaunch,
    impulseBombDamage,
    digWaveLaunch,
    digWaveDamage,
    undigWaveLaunch,
    undigWaveDamage,
    mountainDestroyerLaserLaunch,
    mountainDestroyerDamage,
    MOABLaunch,
    MOABSet,
    MOABDamage,
    MOABDamageUp,
    MOABDamageInside,
    MOABDamageForward,
    recursiveBombLaunch,
    recursiveBombLaunchMulti1,
    recursiveBombLaunchMulti2,
    recursiveBombLaunchMulti3,
    recursiveBombDamage,
    abyssOpenerLaunch,
    abyssOpenerLaunchZero,
    abyssOpenerLaserLaunch,
    abyssOpenerDamage,
    woodBurningDamage,
    visualizeProjectileDummyDamage,
    visualizeBonusPickupDummyDamage,
    visualizeBonusMineSmall,
    bonusMineSmallDamage,
    visualizeBonusMineMed,
    bonusMineMedDamage,
    visualizeBonusMineBig,
    bonusMineBigDamage,
    visualizeBonusKeyYellow,
    visualizeBonusKeyLilac,
    visualizeBonusKeyRed,
    visualizeBonusWeapon,
    visualizeBonusAiming,
    visualizeBonusLocomotion,
    visualizeBonusShield,
    visualizeBonusHeal,
    visualizeBonusActionPoints,
    digWaveSet,
    digWaveDamageUp,
    enemyLaserLaunch,
    enemyLaserDamage,
    enemyDamagedSmokeDummy,
    enemyFireExhaustDamage,
    enemySmallDeathExplosionDamage,
    ufoMinnigunLaunch,
    ufoMinnigunDamage,
    enemyShotgunLaunch,
    enemyShotgunDamage,
    enemyArtillerySmallLaunch,
    enemyArtillerySmallDamage,
    enemyKineticBeamLaunch,
    enemyKineticBeamDamage,
    /// <summary>
    /// The 26 ammo entries 00 to 25 are consecutive, values 109 to 134, so entry k is
    /// visualizeBonusAmmo00 plus k; for k = 7 that is 109 + 7 = 116.
    /// </summary>
    visualizeBonusAmmo00,
    visualizeBonusAmmo01,
    visualizeBonusAmmo02,
    visualizeBonusAmmo03,
    visualizeBonusAmmo04,
    visualizeBonusAmmo05,
    visualizeBonusAmmo06,
    visualizeBonusAmmo07,
    visualizeBonusAmmo08,
    visualizeBonusAmmo09,
    visualizeBonusAmmo10,
    visualizeBonusAmmo11,
    visualizeBonusAmmo12,
    visualizeBonusAmmo13,
    visualizeBonusAmmo14,
    visualizeBonusAmmo15,
    visualizeBonusAmmo16,
    visualizeBonusAmmo17,
    visualizeBonusAmmo18,
    visualizeBonusAmmo19,
    visualizeBonusAmmo20,
    visualizeBonusAmmo21,
    visualizeBonusAmmo22,
    visualizeBonusAmmo23,
    visualizeBonusAmmo24,
    visualizeBonusAmmo25,
    /// <summary>
    /// These last three members hold values 135 to 137; new effects added here, before size, leave
    /// all earlier values unchanged.
    /// </summary>
    playerDeathDamage,
    visualizeBonusCrystal,
    bonusCrystalDestroyedDamage,
    /// <summary>
    /// Equals 138, the count of effect identifiers, and only stays equal to that count while it
    /// remains the last member.
    /// </summary>
    size
}


/// <summary>
/// Groups references to the UI elements that show a weapon's details: icons, name and ammo texts,
/// and three sliders. Copying the struct copies only the references, so both copies drive the same
/// on-screen components.
/// </summary>
public struct weaponInfoStruct
{
    public UnityEngine.UI.Image weaponCurveType;
    public UnityEngine.UI.Text weaponName;
    public UnityEngine.UI.Slider radiusSlider;
    public UnityEngine.UI.Slider damageSlider;
    public UnityEngine.UI.Slider apSlider;
    public UnityEngine.UI.Image currentWeaponIcon;
    public UnityEngine.UI.Text currentWeaponAmmo;
}

/// <summary>
/// Pairs a GameObject with an Image and a Text; like weaponInfoStruct it only stores references and
/// does not create or destroy the objects they point to.
/// </summary>
public struct weaponListItemStruct
{
    public GameObject go;
    public UnityEngine.UI.Image image;
    public UnityEngine.UI.Text text;
}



/// <summary>
/// Plain record of two ints, a Vector3 offset and a float delay, 24 bytes under sequential layout;
/// a copy is independent, since every field is a value type.
/// </summary>
public struct visEffectComponent
{
    public int emitterN;
    public int amount;
    public Vector3 offset;
    public float delay;
}

/// <summary>
/// Every field is a 4-byte uint or float, twelve in all, so the struct occupies 48 bytes with no
/// padding under sequential layout. Any code that sizes or strides arrays of it by hand must use 48
/// bytes, and adding or removing a field changes that size.
/// </summary>
public struct tankSkeletonConstraint
{
    public uint p1;
    public uint p2;
    public float d;
    public float s;

    /// <summary>
    /// hp and maxHp are separate fields, so a constraint stores its current and maximum values
    /// independently and neither is derived from the other here.
    /// </summary>
    public float hp;
    public float maxStretch;
    public float hpLoosing;
    /// <summary>
    /// active is a uint rather than a bool, which keeps the field at 4 bytes and the struct at 48.
    /// </summary>
    public uint active;

    public float maxHp;
    
    public uint playerN;
    public uint dummy2;
    public uint dummy3;
}
