/// <summary>
/// Identifies every level, numbered from zero in declaration order, so inserting an entry shifts
/// the values of all later ones; size is 44.
/// </summary>
public enum levelNames {
	singleLevel1 = 0,
	singleLevel2,
	hotSeatConstructionSite, 
	hotSeatBridge,
	hotSeatMaze,
	hotSeatMaterialTest,
	hotSeatCity,
	coopLevel1,
	coopLevel2,
	hotSeatDessertJelly,
	hotSeatDessertCake,
	hotSeatWood,
	hotSeatDesert,
	hotSeatWinter,
	hotSeatCastles,
	hotSeatRussia,
	hotSeatIceCastle,
	hotSeatGreece,

	/// <summary>
	/// campaignLevel0 is 18, after the eighteen entries above.
	/// </summary>
	campaignLevel0,
	hotSeatPikabu,
	hotSeatDickbuttery,
	hotSeatDickbuttFall,
	hotSeatTestFast,
	hotSeatPotatos,
	hotSeatPCMR,
	hotSeatRickAndMorty,

	/// <summary>
	/// singleIceTrap is 26, and this run of single levels ends with singleFace at 43.
	/// </summary>
	singleIceTrap,
	singleStunts,
	singleInTheCircle,
	singleWell,
	singleSnowBombardment,
	singleSkyscrapper,
	singleDesertBattle,
	singleConcreteGeometry,
	singleSnowBunker,
	singleFallingBridge,
	singleShouldersOfMass,
	singlePassTheBridge,
	singlePassTheBridgeBattle,
	singleCatacombDigging,
	singleAirAttack,
	singleTankBase,
	singleHangingPlatforms,
	singleFace,
	
	size
}
