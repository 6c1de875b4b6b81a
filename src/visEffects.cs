/*
 * Loads particle emitter prefabs into a slot table, builds composite effects from those slots and
 * sets up one laser cluster per beam effect, all once at startup. Each composite effect lists
 * emitter slots, each with an amount and, on some entries, extra float and Vector3 values. Callers
 * then work by effectNames index: createEffect passes the work to the stored entry, emitFromTimer
 * emits one stored component, and visualizeLaser draws through the cluster an effect points at.
 * update advances the shared timers and the laser governor. staticInit must run before any other
 * member, because it allocates every array used here.
 */
using UnityEngine;

using static emitterNames;
using static effectNames;

//Main class for all the visual effects in the game
//Can emit particles, visualize lasers and keeps track of any time-dependent parts
//Each "particle emitter" is a separate system
//There's a "composite" mode where a given visual effect is made up of several components (emitters in certain amounts + time delays)



public static class visEffects
    {
    public const int maxComponentsNumber = 128;
    /// <summary>
    /// One slot per emitterNames value before LAST, filled in initEmitters. Composite effects refer
    /// to a slot by the int value of its emitterNames name, so the order of that enum is the slot
    /// order, and emitFromTimer reads emitter numbers back out of the components to index this
    /// array.
    /// </summary>
    public static particleEmitters[] emitters;
    /// <summary>
    /// One entry per effectNames value before LAST. It is private, so outside code reaches an
    /// effect only by its int index, through createEffect, visualizeLaser or emitFromTimer.
    /// </summary>
    private static visEffect[] vEffects;
    /// <summary>
    /// Timer store shared by all effects, ticked in update. This static field is never assigned
    /// here, yet init and tickAll are called on it directly. That only works if timersStruct is a
    /// value type, so those calls act on this field in place.
    /// </summary>
    public static timersStruct evTimers;
    /// <summary>
    /// Holds the laser clusters. initVisEffects sizes it with the number of laser indices it handed
    /// out and then fills each cluster's settings. Like evTimers, it is never assigned but has
    /// methods called on it, so it is used as a value type stored in this field.
    /// </summary>
    public static laserMainGoverner laserVisGoverner;
    /// <summary>
    /// Kept apart from emitters: timeScaleAllEmitters loops only over emitters, so these slots are
    /// not slowed by the 0.56 factor applied at startup.
    /// </summary>
    public static particleEmitters[] atmosphericEmitters;
   
    /// <summary>
    /// The order matters. initEmitters ends by reading the ps member of every emitter slot, so the
    /// emitters array must be allocated and filled before that. initVisEffects writes into
    /// vEffects, which is allocated just before it. A second call replaces all three arrays with
    /// fresh ones, so entries set up by the first call are dropped.
    /// </summary>
    public static void staticInit()
        {
        // Sized by the LAST sentinel, so adding a name before LAST adds a slot. That slot needs
        // its own initEmitter call in initEmitters, because timeScaleAllEmitters reads ps from
        // every slot.
        emitters = new particleEmitters[(int)emitterNames.LAST];
        // Calling members on elements straight after allocation relies on particleEmitters being a
        // value type. Each indexed call then acts on the element stored in the array, not on a
        // copy.
        initEmitters();

        // Sized by atmosphericEmitterNames.size, a separate index set from emitterNames.
        atmosphericEmitters = new particleEmitters[(int)atmosphericEmitterNames.size];
        initAtmosphericEmitters();

        // Sized by effectNames.LAST, so every effectNames value before LAST has an entry, whether
        // or not initVisEffects adds components to it.
        vEffects = new visEffect[(int)effectNames.LAST];
        // Must follow the allocation above. It also indexes laserVisGoverner.laserTypeCluster, so
        // the laser governor is sized from inside this call, not here.
        initVisEffects();

        // Runs last. None of the set-up steps above touch the timers.
        evTimers.init();
        }


    /// <summary>
    /// Loads the snow prefab into its slot, then moves every atmospheric slot to the origin and
    /// switches it off. Nothing atmospheric is active until turnAtmosphericEmitterOnOff switches a
    /// slot on.
    /// </summary>
    private static void initAtmosphericEmitters()
        {
        // Resources.Load looks up a path, without file extension, under the project's Resources
        // folders and returns null when nothing matches. Only the snow slot is given a prefab
        // here.
        atmosphericEmitters[(int)atmosphericEmitterNames.snow].initEmitter(Resources.Load<GameObject>("Emitters/Atmospheric/snow"));

        // Covers every slot up to size, including any slot that got no prefab above, so every slot
        // starts at (0, 0) and off.
        for (int i = 0; i < (int)atmosphericEmitterNames.size; i++)
            {
            // A Vector2 is passed, so only x and y are given here.
            atmosphericEmitters[i].setPos(new Vector2(0, 0));
            atmosphericEmitters[i].turnOnOff(false);
            }
        }


    /// <summary>
    /// Binds every emitterNames slot to a prefab under Emitters/, in subfolders such as Glow, Wave,
    /// Smoke, Fire, Sparks, Energy and Bonus. The slot name and the asset name need not match. For
    /// example, artMedLaunchSmoke loads visProjSmoke, digBombDamageWave loads
    /// digBombDamageWaveInside, and bonusPickup loads bonusPickupGlow. The final time-scaling step
    /// reads every slot, so it must stay after all initEmitter calls.
    /// </summary>
    private static void initEmitters()
        {
        // Each call goes straight through emitters[...]. If a slot were copied into a local
        // variable and initEmitter called on that copy, the array slot would stay untouched,
        // because the elements are values.
        emitters[(int)artSmallDamageGlow].initEmitter(Resources.Load<GameObject>("Emitters/Glow/artSmallDamageGlow"));
        emitters[(int)artSmallDamageWave].initEmitter(Resources.Load<GameObject>("Emitters/Wave/artSmallDamageWave"));
        emitters[(int)artSmallDamageSmoke].initEmitter(Resources.Load<GameObject>("Emitters/Smoke/artSmallDamageSmoke"));
        emitters[(int)artSmallDamageFire].initEmitter(Resources.Load<GameObject>("Emitters/Fire/artSmallDamageFire"));
        emitters[(int)artSmallDamageSparks].initEmitter(Resources.Load<GameObject>("Emitters/Sparks/artSmallDamageSparks"));

        // The three small launch slots are reused by many launch effects below, such as
        // ArtMedLaunch, artBigLaunch, tripleBombLaunch and flamethrowerLaunch, usually with larger
        // amounts.
        emitters[(int)artSmallLaunchGlow].initEmitter(Resources.Load<GameObject>("Emitters/Glow/artSmallLaunchGlow"));
        emitters[(int)artSmallLaunchSparks].initEmitter(Resources.Load<GameObject>("Emitters/Sparks/artSmallLaunchSparks"));
        emitters[(int)artSmallLaunchSmoke].initEmitter(Resources.Load<GameObject>("Emitters/Smoke/artSmallLaunchSmoke"));

        // The artMedLaunchSmoke slot holds the visProjSmoke prefab. The projectileSmoke effect is
        // built from this slot alone.
        emitters[(int)artMedLaunchSmoke].initEmitter(Resources.Load<GameObject>("Emitters/Smoke/visProjSmoke"));
        emitters[(int)artMedDamageFire].initEmitter(Resources.Load<GameObject>("Emitters/Fire/artMedDamageFire"));
        emitters[(int)artMedDamageFire2].initEmitter(Resources.Load<GameObject>("Emitters/Fire/artMedDamageFire2"));
        emitters[(int)artMedDamageGlow].initEmitter(Resources.Load<GameObject>("Emitters/Glow/artMedDamageGlow"));
        emitters[(int)artMedDamageSmoke].initEmitter(Resources.Load<GameObject>("Emitters/Smoke/artMedDamageSmoke"));
        emitters[(int)artMedDamageSparks].initEmitter(Resources.Load<GameObject>("Emitters/Sparks/artMedDamageSparks"));
        emitters[(int)artMedDamageWave].initEmitter(Resources.Load<GameObject>("Emitters/Wave/artMedDamageWave"));

        emitters[(int)artMedLaunchFire].initEmitter(Resources.Load<GameObject>("Emitters/Fire/artMedLaunchFire"));

        // The big damage slots are shared by artBigDamage, apocDamage, apocDamageMulti, both
        // larger mine explosions, faDeath and bigBonusExpl.
        emitters[(int)artBigDamageGlow].initEmitter(Resources.Load<GameObject>("Emitters/Glow/artBigDamageGlow"));
        emitters[(int)artBigDamageGlowBeams].initEmitter(Resources.Load<GameObject>("Emitters/Glow/artBigDamageGlowBeams"));
        emitters[(int)artBigDamageWave].initEmitter(Resources.Load<GameObject>("Emitters/Wave/artBigDamageWave"));
        emitters[(int)artBigDamageSmoke].initEmitter(Resources.Load<GameObject>("Emitters/Smoke/artBigDamageSmoke"));
        emitters[(int)artBigDamageFire].initEmitter(Resources.Load<GameObject>("Emitters/Fire/artBigDamageFire"));
        emitters[(int)artBigDamageFire2].initEmitter(Resources.Load<GameObject>("Emitters/Fire/artBigDamageFire2"));
        emitters[(int)artBigDamageSparks].initEmitter(Resources.Load<GameObject>("Emitters/Sparks/artBigDamageSparks"));

        // The minnigun spelling is used as it stands in both the enum names and the asset paths;
        // the two have to agree character for character for each lookup to find its asset.
        emitters[(int)minnigunLaunchFire].initEmitter(Resources.Load<GameObject>("Emitters/Fire/minnigunLaunchFire"));
        emitters[(int)minnigunLaunchSmoke].initEmitter(Resources.Load<GameObject>("Emitters/Smoke/minnigunLaunchSmoke"));
        emitters[(int)minnigunDamageGlow].initEmitter(Resources.Load<GameObject>("Emitters/Glow/minnigunDamageGlow"));
        emitters[(int)minnigunDamageSparks].initEmitter(Resources.Load<GameObject>("Emitters/Sparks/minnigunDamageSparks"));

        // apocLaunchFire is used well beyond the apoc effects, for example in splitBombLaunch,
        // lavaBombLaunch, flamethrowerLaunch and impulseBombLaunch.
        emitters[(int)apocLaunchFire].initEmitter(Resources.Load<GameObject>("Emitters/Fire/apocLaunchFire"));
        emitters[(int)apocLaunchMultiWave].initEmitter(Resources.Load<GameObject>("Emitters/Wave/apocLaunchMultiWave"));

        emitters[(int)splitBombLaunchSparks].initEmitter(Resources.Load<GameObject>("Emitters/Sparks/splitBombLaunchSparks"));

        emitters[(int)tripleBombDamageFire].initEmitter(Resources.Load<GameObject>("Emitters/Fire/tripleBombDamageFire"));
        emitters[(int)splitBombDamageSparks].initEmitter(Resources.Load<GameObject>("Emitters/Sparks/splitBombDamageSparks"));

        emitters[(int)bigSplitBombLaunchSparks].initEmitter(Resources.Load<GameObject>("Emitters/Sparks/bigSplitBombLaunchSparks"));
        emitters[(int)bigSplitBombDamageWave].initEmitter(Resources.Load<GameObject>("Emitters/Wave/bigSplitBombDamageWave"));
        // Glow and fire slots for the beam weapons. The xray, plasma and kinetic launch effects
        // pair one of these with a laser cluster set up at the end of initVisEffects.
        emitters[(int)xrayLaunchGlow].initEmitter(Resources.Load<GameObject>("Emitters/Glow/xrayLaunchGlow"));
        emitters[(int)xrayDamageGlow].initEmitter(Resources.Load<GameObject>("Emitters/Glow/xrayDamageGlow"));
        emitters[(int)xrayDamageFire].initEmitter(Resources.Load<GameObject>("Emitters/Fire/xrayDamageFire"));
        emitters[(int)plasmaBeamLaunchGlow].initEmitter(Resources.Load<GameObject>("Emitters/Glow/plasmaBeamLaunchGlow"));
        emitters[(int)plasmaBeamDamageSparks].initEmitter(Resources.Load<GameObject>("Emitters/Sparks/plasmaBeamDamageSparks"));
        // kineticBeamLaunchEnergy is one of the most reused slots. It appears in the kinetic, dig,
        // impulse, mountain and abyss effects, with an amount as large as 40 in abyssBeamLaunch.
        emitters[(int)kineticBeamLaunchEnergy].initEmitter(Resources.Load<GameObject>("Emitters/Energy/kineticBeamLaunchEnergy"));

        emitters[(int)kineticBeamLaunchGlow].initEmitter(Resources.Load<GameObject>("Emitters/Glow/kineticBeamLaunchGlow"));
        emitters[(int)kineticBeamDamageGlow].initEmitter(Resources.Load<GameObject>("Emitters/Glow/kineticBeamDamageGlow"));

        emitters[(int)lavaBombDamageWave].initEmitter(Resources.Load<GameObject>("Emitters/Wave/lavaBombDamageWave"));
        emitters[(int)lavaDamageFire].initEmitter(Resources.Load<GameObject>("Emitters/Fire/lavaDamageFire"));
        // The asset name carries an Inside suffix that the slot name does not.
        emitters[(int)digBombDamageWave].initEmitter(Resources.Load<GameObject>("Emitters/Wave/digBombDamageWaveInside"));
        emitters[(int)digBombDamageEnergy].initEmitter(Resources.Load<GameObject>("Emitters/Energy/digBombDamageEnergy"));
        emitters[(int)digBombDamageEnergyUp].initEmitter(Resources.Load<GameObject>("Emitters/Energy/digBombDamageEnergyUp"));
        emitters[(int)digBombLaunchGlow].initEmitter(Resources.Load<GameObject>("Emitters/Glow/digBombLaunchGlow"));
        emitters[(int)fanLaunchGlow].initEmitter(Resources.Load<GameObject>("Emitters/Glow/fanLaunchGlow"));
        emitters[(int)fanBeamLaunchSparks].initEmitter(Resources.Load<GameObject>("Emitters/Sparks/fanBeamLaunchSparks"));
        emitters[(int)fanBeamDamageSparks].initEmitter(Resources.Load<GameObject>("Emitters/Sparks/fanBeamDamageSparks"));
        emitters[(int)fanBeamDamageGlow].initEmitter(Resources.Load<GameObject>("Emitters/Glow/fanBeamDamageGlow"));
        emitters[(int)fanBeamDamageSparksFast].initEmitter(Resources.Load<GameObject>("Emitters/Sparks/fanBeamDamageSparksFast"));
        emitters[(int)fanBeamDamageSparksFlying].initEmitter(Resources.Load<GameObject>("Emitters/Sparks/fanBeamDamageSparksFlying"));
        emitters[(int)fanBeamDamageSparksBeams].initEmitter(Resources.Load<GameObject>("Emitters/Sparks/fanBeamDamageSparksBeams"));

        // nukeDamageFireMultiple is also used by MOABDamage, where four entries of 10 each are
        // placed with Vector3 values.
        emitters[(int)nukeDamageFire].initEmitter(Resources.Load<GameObject>("Emitters/Fire/nukeDamageFire"));
        emitters[(int)nukeDamageGlow].initEmitter(Resources.Load<GameObject>("Emitters/Glow/nukeDamageGlow"));
        emitters[(int)nukeDamageSparksBeamy].initEmitter(Resources.Load<GameObject>("Emitters/Sparks/nukeDamageSparksBeamy"));
        emitters[(int)nukeDamageFireMultiple].initEmitter(Resources.Load<GameObject>("Emitters/Fire/nukeDamageFireMultiple"));
        emitters[(int)nukeLaunchFire].initEmitter(Resources.Load<GameObject>("Emitters/Fire/nukeLaunchFire"));
        emitters[(int)nukeLaunchFirePerp].initEmitter(Resources.Load<GameObject>("Emitters/Fire/nukeLaunchFirePerp"));
        emitters[(int)nukeLaunchSmoke].initEmitter(Resources.Load<GameObject>("Emitters/Smoke/nukeLaunchSmoke"));
        emitters[(int)nukeDamageSmoke].initEmitter(Resources.Load<GameObject>("Emitters/Smoke/nukeDamageSmoke"));

        // shakeDamageWave also appears in undigDamage and, with amount 10, in bigBonusExpl.
        emitters[(int)shakeDamageWave].initEmitter(Resources.Load<GameObject>("Emitters/Wave/shakeDamageWave"));
        emitters[(int)shakeBombDamageGlow].initEmitter(Resources.Load<GameObject>("Emitters/Glow/shakeBombDamageGlow"));
        emitters[(int)shakeDamageWaveUp].initEmitter(Resources.Load<GameObject>("Emitters/Wave/shakeDamageWaveUp"));

        emitters[(int)flamethrowerDamageFire].initEmitter(Resources.Load<GameObject>("Emitters/Fire/flamethrowerDamageFire"));

        emitters[(int)fusionDamageGlow].initEmitter(Resources.Load<GameObject>("Emitters/Glow/fusionDamageGlow"));
        emitters[(int)fusionDamageFire].initEmitter(Resources.Load<GameObject>("Emitters/Fire/fusionDamageFire"));
        emitters[(int)fusionBeamDamageGlow].initEmitter(Resources.Load<GameObject>("Emitters/Glow/fusionBeamDamageGlow"));
        emitters[(int)fusionLaunchFire].initEmitter(Resources.Load<GameObject>("Emitters/Fire/fusionLaunchFire"));
        emitters[(int)fusionLaunchGlow].initEmitter(Resources.Load<GameObject>("Emitters/Glow/fusionLaunchGLow"));
        emitters[(int)fusionDamageFireExpl].initEmitter(Resources.Load<GameObject>("Emitters/Fire/fusionDamageFireExpl"));

        // Used by impulseBombExpl, digWaveDamage and bigBonusExpl.
        emitters[(int)impulseBombImpactEnergy].initEmitter(Resources.Load<GameObject>("Emitters/Energy/impulseBombImpactEnergy"));

        emitters[(int)undigLaunchGlow].initEmitter(Resources.Load<GameObject>("Emitters/Glow/undigLaunchGlow"));

        emitters[(int)mountainLaunchGlow].initEmitter(Resources.Load<GameObject>("Emitters/Glow/mountainLaunchGlow"));
        emitters[(int)mountainDamageFire].initEmitter(Resources.Load<GameObject>("Emitters/Fire/mountainDamageFire"));

        // Nine slots used only by MOABDamage, several of them more than once with different
        // Vector3 values.
        emitters[(int)MOABDamageGlow].initEmitter(Resources.Load<GameObject>("Emitters/Glow/MOABDamageGlow"));
        emitters[(int)MOABDamageGlowBeams].initEmitter(Resources.Load<GameObject>("Emitters/Glow/MOABDamageGlowBeams"));
        emitters[(int)MOABDamageSmokeMiddle].initEmitter(Resources.Load<GameObject>("Emitters/Smoke/MOABDamageSmokeMiddle"));
        emitters[(int)MOABDamageSmokeLeft].initEmitter(Resources.Load<GameObject>("Emitters/Smoke/MOABDamageSmokeLeft"));
        emitters[(int)MOABDamageSmokeRight].initEmitter(Resources.Load<GameObject>("Emitters/Smoke/MOABDamageSmokeRight"));
        emitters[(int)MOABDamageSmokeLow].initEmitter(Resources.Load<GameObject>("Emitters/Smoke/MOABDamageSmokeLow"));
        emitters[(int)MOABDamageWave].initEmitter(Resources.Load<GameObject>("Emitters/Wave/MOABDamageWave"));
        emitters[(int)MOABDamageFire].initEmitter(Resources.Load<GameObject>("Emitters/Fire/MOABDamageFire"));
        emitters[(int)MOABDamageSparks].initEmitter(Resources.Load<GameObject>("Emitters/Sparks/MOABDamageSparks"));

        emitters[(int)recursiveDamageFire].initEmitter(Resources.Load<GameObject>("Emitters/Fire/recursiveDamageFire"));

        emitters[(int)abyssLaunchGlowSmall].initEmitter(Resources.Load<GameObject>("Emitters/Glow/abyssLaunchGlowSmall"));
        emitters[(int)abyssLaunchGlowMed].initEmitter(Resources.Load<GameObject>("Emitters/Glow/abyssLaunchGlowMed"));

        // The woodBurning effect emits one of these. faDeath and bigBonusExpl repeat it on a
        // regular delay ladder.
        emitters[(int)woodBurningDamage].initEmitter(Resources.Load<GameObject>("Emitters/Fire/woodBurningDamage"));

        // Bonus slots. Most are paired below with bonusMist in the pickup and explosion effects.
        emitters[(int)bonusPickup].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bonusPickupGlow"));
        emitters[(int)bMineSmall].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bMineSmall"));
        emitters[(int)bonusMist].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bonusMist"));
        emitters[(int)bMineMed].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bMineMed"));
        emitters[(int)bMineBig].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bMineBig"));
        emitters[(int)bKeyYellow].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bKeyYellow"));
        emitters[(int)bKeyLilac].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bKeyLilac"));
        emitters[(int)bKeyRed].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bKeyRed"));
        emitters[(int)bonusPickupSparks].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bonusPickupSparks"));
        emitters[(int)bWeaponForce].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bWeaponForce"));
        emitters[(int)bAimingPrecision].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bAimingPrecision"));
        emitters[(int)bLocomotionForce].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bLocomotionForce"));
        emitters[(int)bShield].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bShield"));
        emitters[(int)bHeal].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bHeal"));
        emitters[(int)bActionPoints].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bActionPoints"));

        // Enemy-only slots, each used by a one-component effect (enemyDamaged and enemyExhaust).
        emitters[(int)enemyDamagedSmoke].initEmitter(Resources.Load<GameObject>("Emitters/Smoke/enemyDamagedSmoke"));
        emitters[(int)enemyFireExhaust].initEmitter(Resources.Load<GameObject>("Emitters/Fire/enemyFireExhaust"));

        emitters[(int)enemyArtSmallDamageFire].initEmitter(Resources.Load<GameObject>("Emitters/Fire/enemyArtSmallDamageFire"));

        // Asset names pad the number to two digits (bAmmo0ArtSmall loads bAmmo00ArtSmall, up to
        // bAmmo9Xray loading bAmmo09Xray). From 10 on, slot and asset numbers match as written.
        // Each bAmmoN slot is used only by the matching bAmmoNExpl effect.
        emitters[(int)bAmmo0ArtSmall].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bAmmo00ArtSmall"));
        emitters[(int)bAmmo1ArtMed].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bAmmo01ArtMed"));
        emitters[(int)bAmmo2ArtBig].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bAmmo02ArtBig"));
        emitters[(int)bAmmo3Minnigun].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bAmmo03Minnigun"));
        emitters[(int)bAmmo4Shotgun].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bAmmo04Shotgun"));
        emitters[(int)bAmmo5Triple].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bAmmo05Triple"));
        emitters[(int)bAmmo6Apoc].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bAmmo06Apoc"));
        emitters[(int)bAmmo7Split].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bAmmo07Split"));
        emitters[(int)bAmmo8BigSplit].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bAmmo08BigSplit"));
        emitters[(int)bAmmo9Xray].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bAmmo09Xray"));
        emitters[(int)bAmmo10Plasma].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bAmmo10Plasma"));
        emitters[(int)bAmmo11Kinetic].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bAmmo11Kinetic"));
        emitters[(int)bAmmo12lava].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bAmmo12lava"));
        emitters[(int)bAmmo13digBomb].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bAmmo13digBomb"));
        emitters[(int)bAmmo14fan].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bAmmo14fan"));
        emitters[(int)bAmmo15nuke].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bAmmo15nuke"));
        emitters[(int)bAmmo16shakeBomb].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bAmmo16shakeBomb"));
        emitters[(int)bAmmo17flame].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bAmmo17flame"));
        emitters[(int)bAmmo18fusion].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bAmmo18fusion"));
        emitters[(int)bAmmo19impulseBomb].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bAmmo19impulseBomb"));

        emitters[(int)bAmmo20digWave].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bAmmo20digWave"));

        emitters[(int)bAmmo21undigWave].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bAmmo21undigWave"));

        emitters[(int)bAmmo22mountain].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bAmmo22mountain"));

        emitters[(int)bAmmo23MOAB].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bAmmo23MOAB"));

        emitters[(int)bAmmo24recursive].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bAmmo24recursive"));

        emitters[(int)bAmmo25abyss].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bAmmo25abyss"));

        // Used only by faDeath, with amount 12.
        emitters[(int)playerDeathSmoke].initEmitter(Resources.Load<GameObject>("Emitters/Smoke/playerDeathSmoke"));

        emitters[(int)bCrystal].initEmitter(Resources.Load<GameObject>("Emitters/Bonus/bCrystal"));


        // Sets simulationSpeed to 0.56 on every slot, so each emitter plays at 56% of normal
        // speed. For example, a particle lifetime of 1 second takes about 1 / 0.56 ≈ 1.79 seconds
        // of real time. The atmospheric emitters are not part of this.
        timeScaleAllEmitters(0.56f);
        }


    /// <summary>
    /// Builds every composite effect in three stages. First it resets each entry. Then it adds each
    /// effect's components, and gives beam effects a laser index as well. Finally it sizes the
    /// laser governor from the number of indices handed out and configures one cluster per beam
    /// effect. The last stage reads laserIndex back from vEffects, so it must stay after the
    /// component stage.
    /// </summary>
    private static void initVisEffects()
        {
        // Counts the laser indices handed out. Each beam effect takes the current value as its
        // laserIndex and then increments it. This gives xrayLaunch 0, plasmaBeamLaunch 1,
        // kineticBeamLaunch 2, fanBeamLaunch 3, nukeBeam 4, flamethrowerLaunch 5, fusionBeamLaunch
        // 6, mountainLaunch 7, abyssBeamLaunch 8, enemyLaserLaunch 9 and enemyKineticLaunch 10,
        // leaving a final value of 11.
        int laserIndConter = 0;

        // Resets every entry before any component is added. Effect names that get no block below,
        // such as nukeFlight, MOABDrop, abyssDamage or bonusReserved1, stay in exactly the state
        // init leaves them in.
        for (int i = 0; i < vEffects.Length; i++)
            {
            vEffects[i].init();
            }


        // ind is reused for every block. Each block sets ind from an effectNames value, and the
        // calls after it go to that entry. The two-argument form passes an emitter slot and an
        // amount. Here that is 8 for artSmallLaunchSparks, 1 for the glow and 6 for the smoke.
        // enemyArtSmallLaunch is built with the same three pairs.
        int ind = (int)ArtSmallLaunch;

        vEffects[ind].addComponent((int)artSmallLaunchSparks, 8);
        vEffects[ind].addComponent((int)artSmallLaunchGlow, 1);
        vEffects[ind].addComponent((int)artSmallLaunchSmoke, 6);

        // Eight of the twenty damage sparks have no matching launch: the damage blend uses 12
        // sparks against 8 in ArtSmallLaunch, plus single glow and wave emissions.
        ind = (int)ArtSmallDamage;

        vEffects[ind].addComponent((int)artSmallDamageGlow, 1);
        vEffects[ind].addComponent((int)artSmallDamageWave, 1);
        vEffects[ind].addComponent((int)artSmallDamageSmoke, 3);
        vEffects[ind].addComponent((int)artSmallDamageFire, 3);
        vEffects[ind].addComponent((int)artSmallDamageSparks, 12);

        // A single component from the artMedLaunchSmoke slot, which holds the visProjSmoke prefab.
        ind = (int)projectileSmoke;

        vEffects[ind].addComponent((int)artMedLaunchSmoke, 1);

        // Reuses the small launch slots with larger amounts (12 sparks instead of 8, 7 smoke
        // instead of 6) and adds 2 from artMedLaunchFire.
        ind = (int)ArtMedLaunch;

        vEffects[ind].addComponent((int)artSmallLaunchSparks, 12);
        vEffects[ind].addComponent((int)artSmallLaunchGlow, 1);
        vEffects[ind].addComponent((int)artSmallLaunchSmoke, 7);
        vEffects[ind].addComponent((int)artMedLaunchFire, 2);

        ind = (int)artMedDamage;

        vEffects[ind].addComponent((int)artMedDamageGlow, 1);
        vEffects[ind].addComponent((int)artMedDamageFire, 3);
        vEffects[ind].addComponent((int)artMedDamageFire2, 2);
        vEffects[ind].addComponent((int)artMedDamageSmoke, 4);
        vEffects[ind].addComponent((int)artMedDamageSparks, 18);
        vEffects[ind].addComponent((int)artMedDamageWave, 1);

        // Same slots as ArtMedLaunch but with 8 smoke and 3 fire.
        ind = (int)artBigLaunch;

        vEffects[ind].addComponent((int)artSmallLaunchSparks, 12);
        vEffects[ind].addComponent((int)artSmallLaunchGlow, 1);
        vEffects[ind].addComponent((int)artSmallLaunchSmoke, 8);
        vEffects[ind].addComponent((int)artMedLaunchFire, 3);

        // Uses the three-argument form, whose float the header comment calls a time delay. One
        // slot can appear several times with different delays. artBigDamageFire is added as 2 with
        // no delay, then 1 at 0.05 and 1 at 0.1, so four fire emissions are spread over three
        // moments.
        ind = (int)artBigDamage;

        vEffects[ind].addComponent((int)artBigDamageGlow, 1);
        vEffects[ind].addComponent((int)artBigDamageFire, 2);
        vEffects[ind].addComponent((int)artBigDamageFire, 1, 0.05f);
        vEffects[ind].addComponent((int)artBigDamageFire, 1, 0.1f);
        vEffects[ind].addComponent((int)artBigDamageGlowBeams, 3);
        vEffects[ind].addComponent((int)artBigDamageWave, 3);
        vEffects[ind].addComponent((int)artBigDamageSmoke, 4);
        // The smoke alternates between the medium and big slots at 0.05, 0.1 and 0.15, after 4 big
        // smoke emissions with no delay.
        vEffects[ind].addComponent((int)artMedDamageSmoke, 1, 0.05f);
        vEffects[ind].addComponent((int)artBigDamageSmoke, 1, 0.1f);
        vEffects[ind].addComponent((int)artMedDamageSmoke, 1, 0.15f);
        vEffects[ind].addComponent((int)artBigDamageFire2, 2);
        vEffects[ind].addComponent((int)artBigDamageSparks, 18);
        // The medium sparks taper (4, then 3, then 2) at 0.05 steps, following the 18 big sparks
        // emitted at once.
        vEffects[ind].addComponent((int)artMedDamageSparks, 4, 0.05f);
        vEffects[ind].addComponent((int)artMedDamageSparks, 3, 0.1f);
        vEffects[ind].addComponent((int)artMedDamageSparks, 2, 0.15f);

        ind = (int)minnigunLaunch;

        vEffects[ind].addComponent((int)minnigunLaunchFire, 3);
        vEffects[ind].addComponent((int)artSmallLaunchGlow, 1);
        vEffects[ind].addComponent((int)minnigunLaunchSmoke, 6);

        ind = (int)minnigunDamage;

        vEffects[ind].addComponent((int)minnigunDamageGlow, 1);
        vEffects[ind].addComponent((int)minnigunDamageSparks, 6);

        // shotgunLaunch and enemyShotgunLaunch use the same three slot/amount pairs in the same
        // order.
        ind = (int)shotgunLaunch;

        vEffects[ind].addComponent((int)minnigunLaunchSmoke, 5);
        vEffects[ind].addComponent((int)artSmallLaunchSparks, 9);
        vEffects[ind].addComponent((int)minnigunLaunchFire, 2);

        // Only 3 sparks plus 1 launch spark, much lighter than minnigunDamage. enemyShotgunDamage
        // repeats this pair exactly.
        ind = (int)shotgunDamage;

        vEffects[ind].addComponent((int)minnigunDamageSparks, 3);
        vEffects[ind].addComponent((int)artSmallLaunchSparks, 1);

        // Mixes artillery and minnigun launch slots, with an amount of 2 or 3 for each.
        ind = (int)tripleBombLaunch;

        vEffects[ind].addComponent((int)artSmallLaunchSparks, 3);
        vEffects[ind].addComponent((int)artSmallLaunchGlow, 2);
        vEffects[ind].addComponent((int)artSmallLaunchSmoke, 2);
        vEffects[ind].addComponent((int)artMedLaunchFire, 2);
        vEffects[ind].addComponent((int)minnigunLaunchFire, 2);
        vEffects[ind].addComponent((int)minnigunLaunchSmoke, 2);

        // The small-artillery damage set with one less fire emission (2 instead of 3), plus one of
        // each medium damage slot and 3 medium sparks.
        ind = (int)tripleBombDamage;

        vEffects[ind].addComponent((int)artSmallDamageGlow, 1);
        vEffects[ind].addComponent((int)artSmallDamageWave, 1);
        vEffects[ind].addComponent((int)artSmallDamageSmoke, 3);
        vEffects[ind].addComponent((int)artSmallDamageFire, 2);
        vEffects[ind].addComponent((int)artSmallDamageSparks, 12);
        vEffects[ind].addComponent((int)artMedDamageFire, 1);
        vEffects[ind].addComponent((int)artMedDamageFire2, 1);
        vEffects[ind].addComponent((int)artMedDamageSmoke, 1);
        vEffects[ind].addComponent((int)artMedDamageSparks, 3);

        ind = (int)apocLaunch;

        vEffects[ind].addComponent((int)apocLaunchFire, 5);
        vEffects[ind].addComponent((int)artMedLaunchFire, 3);
        vEffects[ind].addComponent((int)artSmallLaunchGlow, 2);

        // Sparks only plus one beam glow and one multi-wave: 16 big, 18 medium and 24 small
        // sparks, 58 spark emissions in all.
        ind = (int)apocDamage;

        vEffects[ind].addComponent((int)artBigDamageSparks, 16);
        vEffects[ind].addComponent((int)artMedDamageSparks, 18);
        vEffects[ind].addComponent((int)artSmallDamageSparks, 24);
        vEffects[ind].addComponent((int)artBigDamageGlowBeams, 1);
        vEffects[ind].addComponent((int)apocLaunchMultiWave, 1);

        // A separate entry from apocDamage with fire, smoke and a different spark mix (24 big, 8
        // medium, 6 small).
        ind = (int)apocDamageMulti;

        vEffects[ind].addComponent((int)artBigDamageFire, 1);
        vEffects[ind].addComponent((int)artBigDamageFire2, 2);
        vEffects[ind].addComponent((int)artBigDamageSparks, 24);
        vEffects[ind].addComponent((int)artMedDamageSparks, 8);
        vEffects[ind].addComponent((int)artSmallDamageSparks, 6);
        vEffects[ind].addComponent((int)artMedDamageFire, 1);
        vEffects[ind].addComponent((int)artBigDamageSmoke, 1);
        vEffects[ind].addComponent((int)artMedDamageSmoke, 1);

        ind = (int)splitBombLaunch;

        vEffects[ind].addComponent((int)apocLaunchFire, 1);
        vEffects[ind].addComponent((int)artSmallLaunchGlow, 1);
        vEffects[ind].addComponent((int)minnigunLaunchSmoke, 5);
        vEffects[ind].addComponent((int)artSmallLaunchSmoke, 2);
        vEffects[ind].addComponent((int)splitBombLaunchSparks, 12);

        // Lighter than splitBombDamage below: no tripleBombDamageFire, and 5 split sparks instead
        // of 12.
        ind = (int)splitBombFragmentDamage;

        vEffects[ind].addComponent((int)artSmallDamageGlow, 1);
        vEffects[ind].addComponent((int)artSmallDamageSparks, 6);
        vEffects[ind].addComponent((int)artMedDamageSparks, 3);
        vEffects[ind].addComponent((int)artSmallDamageSmoke, 2);
        vEffects[ind].addComponent((int)splitBombDamageSparks, 5);

        ind = (int)splitBombDamage;

        vEffects[ind].addComponent((int)tripleBombDamageFire, 2);
        vEffects[ind].addComponent((int)artSmallDamageGlow, 1);
        vEffects[ind].addComponent((int)splitBombDamageSparks, 12);
        vEffects[ind].addComponent((int)artSmallDamageSmoke, 2);
        vEffects[ind].addComponent((int)artSmallDamageSparks, 5);

        ind = (int)bigSplitBombLaunch;

        vEffects[ind].addComponent((int)bigSplitBombLaunchSparks, 7);
        vEffects[ind].addComponent((int)artSmallLaunchGlow, 1);
        vEffects[ind].addComponent((int)minnigunLaunchSmoke, 2);
        vEffects[ind].addComponent((int)artSmallLaunchSmoke, 1);
        vEffects[ind].addComponent((int)splitBombLaunchSparks, 2);

        // The fragment variant of the big split bomb uses tripleBombDamageFire once, against 2 in
        // splitBombDamage.
        ind = (int)bigSplitBombFragmentDamage;

        vEffects[ind].addComponent((int)tripleBombDamageFire, 1);
        vEffects[ind].addComponent((int)artSmallDamageGlow, 1);
        vEffects[ind].addComponent((int)splitBombDamageSparks, 3);
        vEffects[ind].addComponent((int)artSmallDamageSparks, 3);
        vEffects[ind].addComponent((int)artSmallLaunchSparks, 3);

        ind = (int)bigSplitBombDamage;

        vEffects[ind].addComponent((int)bigSplitBombDamageWave, 1);
        vEffects[ind].addComponent((int)splitBombDamageSparks, 10);
        vEffects[ind].addComponent((int)artSmallDamageGlow, 1);
        vEffects[ind].addComponent((int)artMedDamageFire, 1);
        vEffects[ind].addComponent((int)artMedDamageFire2, 1);
        vEffects[ind].addComponent((int)artSmallDamageFire, 2);
        vEffects[ind].addComponent((int)artSmallDamageSmoke, 2);
        vEffects[ind].addComponent((int)artMedDamageSmoke, 1);
        vEffects[ind].addComponent((int)artSmallDamageSparks, 5);
        vEffects[ind].addComponent((int)artMedDamageSparks, 5);

        // Beam effects take a laser index from the counter before their components are added. The
        // index picks which laserTypeCluster visualizeLaser draws with; the glow below is the
        // particle part.
        ind = (int)xrayLaunch;

        vEffects[ind].laserIndex = laserIndConter;
        laserIndConter = laserIndConter + 1;

        vEffects[ind].addComponent((int)xrayLaunchGlow, 1);

        // xrayDamageFire is reused by plasmaBeamDamage and enemyLaserDamage.
        ind = (int)xrayDamage;

        vEffects[ind].addComponent((int)xrayDamageGlow, 1);
        vEffects[ind].addComponent((int)xrayDamageFire, 2);

        // Takes laser index 1.
        ind = (int)plasmaBeamLaunch;

        vEffects[ind].laserIndex = laserIndConter;
        laserIndConter = laserIndConter + 1;

        vEffects[ind].addComponent((int)plasmaBeamLaunchGlow, 1);

        // xrayDamageFire at 0, 0.1 and 0.2 interleaves with artSmallDamageFire at 0.05 and 0.15.
        // That gives five single fire emissions 0.05 apart, from 0 to 0.2.
        ind = (int)plasmaBeamDamage;

        vEffects[ind].addComponent((int)xrayDamageFire, 1);
        vEffects[ind].addComponent((int)xrayDamageFire, 1, 0.1f);
        vEffects[ind].addComponent((int)xrayDamageFire, 1, 0.2f);
        vEffects[ind].addComponent((int)artSmallDamageFire, 1, 0.05f);
        vEffects[ind].addComponent((int)artSmallDamageFire, 1, 0.15f);
        vEffects[ind].addComponent((int)artSmallDamageGlow, 1);
        vEffects[ind].addComponent((int)artSmallDamageSmoke, 1);
        vEffects[ind].addComponent((int)artSmallDamageSmoke, 1, 0.1f);
        vEffects[ind].addComponent((int)plasmaBeamDamageSparks, 12);

        // Takes laser index 2. enemyKineticLaunch later repeats the same two components with index
        // 10.
        ind = (int)kineticBeamLaunch;

        vEffects[ind].laserIndex = laserIndConter;
        laserIndConter = laserIndConter + 1;

        vEffects[ind].addComponent((int)kineticBeamLaunchEnergy, 2);
        vEffects[ind].addComponent((int)kineticBeamLaunchGlow, 1);

        // Reuses the kinetic launch energy slot, with 3 instead of 2.
        ind = (int)kineticBeamDamage;

        vEffects[ind].addComponent((int)kineticBeamLaunchEnergy, 3);
        vEffects[ind].addComponent((int)kineticBeamDamageGlow, 1);

        // apocLaunchFire goes off at 0, 0.04 and 0.08, and artMedLaunchFire at 3, 2, 1 and 1 over
        // 0 to 0.15. That makes 7 medium fire emissions stacked toward the start.
        ind = (int)lavaBombLaunch;

        vEffects[ind].addComponent((int)apocLaunchFire, 1);
        vEffects[ind].addComponent((int)apocLaunchFire, 1, 0.04f);
        vEffects[ind].addComponent((int)apocLaunchFire, 1, 0.08f);
        vEffects[ind].addComponent((int)artSmallLaunchGlow, 2);
        vEffects[ind].addComponent((int)artMedLaunchFire, 3);
        vEffects[ind].addComponent((int)artMedLaunchFire, 2, 0.05f);
        vEffects[ind].addComponent((int)artMedLaunchFire, 1, 0.1f);
        vEffects[ind].addComponent((int)artMedLaunchFire, 1, 0.15f);
        vEffects[ind].addComponent((int)artSmallLaunchSmoke, 3);
        vEffects[ind].addComponent((int)artSmallLaunchSmoke, 2, 0.05f);

        // lavaBombDamageWave with amount 7 is the only lava-specific wave. The rest reuses big
        // artillery glow, fire and smoke.
        ind = (int)lavaBombDamage;

        vEffects[ind].addComponent((int)lavaBombDamageWave, 7);
        vEffects[ind].addComponent((int)artBigDamageGlow, 1);
        vEffects[ind].addComponent((int)artBigDamageFire2, 2);
        vEffects[ind].addComponent((int)lavaDamageFire, 4);
        vEffects[ind].addComponent((int)artBigDamageSmoke, 4);

        // Same energy slot and amount as kineticBeamLaunch, but with its own glow slot.
        ind = (int)digBombLaunch;

        vEffects[ind].addComponent((int)kineticBeamLaunchEnergy, 2);
        vEffects[ind].addComponent((int)digBombLaunchGlow, 1);

        ind = (int)digBombDamage;

        vEffects[ind].addComponent((int)digBombDamageWave, 1);
        vEffects[ind].addComponent((int)digBombDamageEnergy, 3);
        vEffects[ind].addComponent((int)digBombDamageEnergyUp, 3);

        // Three fanLaunchGlow emissions 0.06 apart (0, 0.06, 0.12) after 12 sparks.
        ind = (int)fanLaunch;

        vEffects[ind].addComponent((int)fanBeamLaunchSparks, 12);
        vEffects[ind].addComponent((int)fanLaunchGlow, 1);
        vEffects[ind].addComponent((int)fanLaunchGlow, 1, 0.06f);
        vEffects[ind].addComponent((int)fanLaunchGlow, 1, 0.12f);

        // Gets laser index 3 and no addComponent calls, so its entry holds a laser index and
        // nothing else added here.
        ind = (int)fanBeamLaunch;

        vEffects[ind].laserIndex = laserIndConter;
        laserIndConter = laserIndConter + 1;

        // fanBeamDamageGlow steps by 0.07 (0, 0.07, 0.14) and fanBeamDamageSparksFast by 0.1 (0,
        // 0.1, 0.2), so the two ladders fall out of step after the first emission.
        ind = (int)fanBeamDamage;

        vEffects[ind].addComponent((int)fanBeamDamageSparks, 2);
        vEffects[ind].addComponent((int)fanBeamDamageGlow, 1);
        vEffects[ind].addComponent((int)fanBeamDamageGlow, 1, 0.07f);
        vEffects[ind].addComponent((int)fanBeamDamageGlow, 1, 0.14f);
        vEffects[ind].addComponent((int)fanBeamDamageSparksFast, 1);
        vEffects[ind].addComponent((int)fanBeamDamageSparksFast, 1, 0.1f);
        vEffects[ind].addComponent((int)fanBeamDamageSparksFast, 1, 0.2f);
        vEffects[ind].addComponent((int)fanBeamDamageSparksFlying, 2);
        vEffects[ind].addComponent((int)fanBeamDamageSparksBeams, 3);

        // Large amounts on all three nuke launch slots: 36 fire, 32 perpendicular fire and 24
        // smoke, plus 2 glow.
        ind = (int)nukeLaunch;

        vEffects[ind].addComponent((int)artSmallLaunchGlow, 2);
        vEffects[ind].addComponent((int)nukeLaunchFire, 36);
        vEffects[ind].addComponent((int)nukeLaunchFirePerp, 32);
        vEffects[ind].addComponent((int)nukeLaunchSmoke, 24);

        // Only glow, one fire and 8 sparks happen at once. Then 4 more sparks come at 0.05,
        // multiple-fire emissions of 25, 30 and 25 at 0.35, 0.45 and 0.5, and 50 smoke at 0.6.
        ind = (int)nukeDamage;

        vEffects[ind].addComponent((int)nukeDamageFire, 1);
        vEffects[ind].addComponent((int)nukeDamageGlow, 1);
        vEffects[ind].addComponent((int)nukeDamageSparksBeamy, 8);
        vEffects[ind].addComponent((int)nukeDamageSparksBeamy, 4, 0.05f);
        vEffects[ind].addComponent((int)nukeDamageFireMultiple, 25, 0.35f);
        vEffects[ind].addComponent((int)nukeDamageFireMultiple, 30, 0.45f);
        vEffects[ind].addComponent((int)nukeDamageFireMultiple, 25, 0.5f);
        vEffects[ind].addComponent((int)nukeDamageSmoke, 50, 0.6f);

        // Laser index 4 with no components, like fanBeamLaunch.
        ind = (int)nukeBeam;

        vEffects[ind].laserIndex = laserIndConter;
        laserIndConter = laserIndConter + 1;

        // A small blend with two single fires, one at 0 and one at 0.1.
        ind = (int)nukeDamageSmall;

        vEffects[ind].addComponent((int)artSmallDamageFire, 1);
        vEffects[ind].addComponent((int)artSmallDamageFire, 1, 0.1f);
        vEffects[ind].addComponent((int)artSmallDamageSparks, 3);
        vEffects[ind].addComponent((int)plasmaBeamDamageSparks, 1);

        ind = (int)shakeBombLaunch;

        vEffects[ind].addComponent((int)bigSplitBombLaunchSparks, 4);
        vEffects[ind].addComponent((int)artSmallLaunchSparks, 4);
        vEffects[ind].addComponent((int)minnigunLaunchSmoke, 2);

        // The last call uses the four-argument form, with delay 0 and the Vector3 (0, -25, 0). It
        // is the only shakeBombDamage component with a Vector3 value.
        ind = (int)shakeBombDamage;

        vEffects[ind].addComponent((int)shakeDamageWave, 1);
        vEffects[ind].addComponent((int)shakeBombDamageGlow, 1);
        vEffects[ind].addComponent((int)shakeDamageWaveUp, 1, 0f, new Vector3(0, -25, 0));

        // Takes laser index 5 and also carries the heaviest launch particle list in this method.
        // minnigunLaunchFire steps 5, 4, 3, 2, 1 over 0 to 0.2 at 0.05 intervals (15 emissions).
        // artSmallLaunchGlow emits once at each of the same five moments.
        ind = (int)flamethrowerLaunch;

        vEffects[ind].laserIndex = laserIndConter;
        laserIndConter = laserIndConter + 1;

        vEffects[ind].addComponent((int)apocLaunchFire, 3);
        vEffects[ind].addComponent((int)apocLaunchFire, 3, 0.05f);
        vEffects[ind].addComponent((int)apocLaunchFire, 2, 0.1f);
        vEffects[ind].addComponent((int)artMedLaunchFire, 3);
        vEffects[ind].addComponent((int)artMedLaunchFire, 2, 0.1f);
        vEffects[ind].addComponent((int)artMedLaunchFire, 2, 0.2f);
        vEffects[ind].addComponent((int)minnigunLaunchFire, 5);
        vEffects[ind].addComponent((int)minnigunLaunchFire, 4, 0.05f);
        vEffects[ind].addComponent((int)minnigunLaunchFire, 3, 0.1f);
        vEffects[ind].addComponent((int)minnigunLaunchFire, 2, 0.15f);
        vEffects[ind].addComponent((int)minnigunLaunchFire, 1, 0.2f);
        vEffects[ind].addComponent((int)nukeLaunchFire, 8);
        vEffects[ind].addComponent((int)nukeLaunchFire, 6, 0.08f);
        vEffects[ind].addComponent((int)artSmallLaunchGlow, 1);
        vEffects[ind].addComponent((int)artSmallLaunchGlow, 1, 0.05f);
        vEffects[ind].addComponent((int)artSmallLaunchGlow, 1, 0.1f);
        vEffects[ind].addComponent((int)artSmallLaunchGlow, 1, 0.15f);
        vEffects[ind].addComponent((int)artSmallLaunchGlow, 1, 0.2f);

        // flamethrowerDamageFire emits 2 at once, then 1 at every 0.03 from 0.03 to 0.3. That is
        // ten delayed entries and twelve fire emissions in all, the densest delay ladder in this
        // method.
        ind = (int)flamethrowerDamage;

        vEffects[ind].addComponent((int)artSmallDamageFire, 2);
        vEffects[ind].addComponent((int)artSmallDamageFire, 1, 0.08f);
        vEffects[ind].addComponent((int)minnigunDamageSparks, 4);
        vEffects[ind].addComponent((int)minnigunDamageSparks, 3, 0.08f);
        vEffects[ind].addComponent((int)minnigunDamageSparks, 2, 0.16f);
        vEffects[ind].addComponent((int)flamethrowerDamageFire, 2);
        vEffects[ind].addComponent((int)flamethrowerDamageFire, 1, 0.03f);
        vEffects[ind].addComponent((int)flamethrowerDamageFire, 1, 0.06f);
        vEffects[ind].addComponent((int)flamethrowerDamageFire, 1, 0.09f);
        vEffects[ind].addComponent((int)flamethrowerDamageFire, 1, 0.12f);
        vEffects[ind].addComponent((int)flamethrowerDamageFire, 1, 0.15f);
        vEffects[ind].addComponent((int)flamethrowerDamageFire, 1, 0.18f);
        vEffects[ind].addComponent((int)flamethrowerDamageFire, 1, 0.21f);
        vEffects[ind].addComponent((int)flamethrowerDamageFire, 1, 0.24f);
        vEffects[ind].addComponent((int)flamethrowerDamageFire, 1, 0.27f);
        vEffects[ind].addComponent((int)flamethrowerDamageFire, 1, 0.3f);

        // Launch flash built mostly from nuke and minnigun slots (12 smoke, 10 perpendicular fire,
        // 10 minnigun smoke) around 16 fusion launch fire.
        ind = (int)fusionLaunch;

        vEffects[ind].addComponent((int)fusionLaunchFire, 16);
        vEffects[ind].addComponent((int)fusionLaunchGlow, 1);
        vEffects[ind].addComponent((int)nukeLaunchSmoke, 12);
        vEffects[ind].addComponent((int)nukeLaunchFirePerp, 10);
        vEffects[ind].addComponent((int)minnigunLaunchSmoke, 10);

        // Laser index 6 with no components.
        ind = (int)fusionBeamLaunch;

        vEffects[ind].laserIndex = laserIndConter;
        laserIndConter = laserIndConter + 1;

        // After one glow, 50 fusionDamageFireExpl emissions arrive together at 0.15.
        ind = (int)fusionDamage;

        vEffects[ind].addComponent((int)fusionDamageGlow, 1);
        vEffects[ind].addComponent((int)fusionDamageFireExpl, 50, 0.15f);

        ind = (int)fusionBeamDamage;

        vEffects[ind].addComponent((int)fusionDamageFire, 1);
        vEffects[ind].addComponent((int)fusionBeamDamageGlow, 1);

        // digWaveLaunch below differs only by having no apocLaunchFire and 2 artSmallLaunchSparks
        // instead of 3.
        ind = (int)impulseBombLaunch;

        vEffects[ind].addComponent((int)fusionLaunchFire, 2);
        vEffects[ind].addComponent((int)splitBombLaunchSparks, 1);
        vEffects[ind].addComponent((int)artSmallLaunchGlow, 1);
        vEffects[ind].addComponent((int)minnigunLaunchSmoke, 2);
        vEffects[ind].addComponent((int)apocLaunchFire, 1);
        vEffects[ind].addComponent((int)artSmallLaunchSparks, 3);
        vEffects[ind].addComponent((int)bigSplitBombLaunchSparks, 1);
        vEffects[ind].addComponent((int)minnigunLaunchFire, 1);
        vEffects[ind].addComponent((int)nukeLaunchFire, 1);
        vEffects[ind].addComponent((int)artSmallLaunchSmoke, 2);

        // digWaveDamage below has the same five slots and differs only by 3 fusionLaunchFire
        // instead of 4.
        ind = (int)impulseBombExpl;

        vEffects[ind].addComponent((int)kineticBeamDamageGlow, 1);
        vEffects[ind].addComponent((int)digBombDamageEnergy, 1);
        vEffects[ind].addComponent((int)fusionLaunchFire, 4);
        vEffects[ind].addComponent((int)kineticBeamLaunchEnergy, 3);
        vEffects[ind].addComponent((int)impulseBombImpactEnergy, 2);

        ind = (int)digWaveLaunch;

        vEffects[ind].addComponent((int)fusionLaunchFire, 2);
        vEffects[ind].addComponent((int)splitBombLaunchSparks, 1);
        vEffects[ind].addComponent((int)artSmallLaunchGlow, 1);
        vEffects[ind].addComponent((int)minnigunLaunchSmoke, 2);
        vEffects[ind].addComponent((int)artSmallLaunchSparks, 2);
        vEffects[ind].addComponent((int)bigSplitBombLaunchSparks, 1);
        vEffects[ind].addComponent((int)minnigunLaunchFire, 1);
        vEffects[ind].addComponent((int)nukeLaunchFire, 1);
        vEffects[ind].addComponent((int)artSmallLaunchSmoke, 2);

        ind = (int)digWaveDamage;

        vEffects[ind].addComponent((int)kineticBeamDamageGlow, 1);
        vEffects[ind].addComponent((int)digBombDamageEnergy, 1);
        vEffects[ind].addComponent((int)fusionLaunchFire, 3);
        vEffects[ind].addComponent((int)kineticBeamLaunchEnergy, 3);
        vEffects[ind].addComponent((int)impulseBombImpactEnergy, 2);

        ind = (int)undig;

        vEffects[ind].addComponent((int)undigLaunchGlow, 1);

        // Four wave slots, one emission each, with no fire or sparks.
        ind = (int)undigDamage;

        vEffects[ind].addComponent((int)apocLaunchMultiWave, 1);
        vEffects[ind].addComponent((int)artMedDamageWave, 1);
        vEffects[ind].addComponent((int)artSmallDamageWave, 1);
        vEffects[ind].addComponent((int)shakeDamageWave, 1);

        // Takes laser index 7, then emits mountainLaunchGlow once every 0.05 from 0 to 0.3, seven
        // times.
        ind = (int)mountainLaunch;

        vEffects[ind].laserIndex = laserIndConter;
        laserIndConter = laserIndConter + 1;

        vEffects[ind].addComponent((int)mountainLaunchGlow, 1);
        vEffects[ind].addComponent((int)mountainLaunchGlow, 1, 0.05f);
        vEffects[ind].addComponent((int)mountainLaunchGlow, 1, 0.1f);
        vEffects[ind].addComponent((int)mountainLaunchGlow, 1, 0.15f);
        vEffects[ind].addComponent((int)mountainLaunchGlow, 1, 0.2f);
        vEffects[ind].addComponent((int)mountainLaunchGlow, 1, 0.25f);
        vEffects[ind].addComponent((int)mountainLaunchGlow, 1, 0.3f);

        ind = (int)mountainDamage;

        vEffects[ind].addComponent((int)digBombDamageEnergy, 1);
        vEffects[ind].addComponent((int)fusionLaunchFire, 2);
        vEffects[ind].addComponent((int)fusionLaunchFire, 1, 0.05f);
        vEffects[ind].addComponent((int)kineticBeamLaunchEnergy, 2);
        vEffects[ind].addComponent((int)kineticBeamLaunchEnergy, 1, 0.05f);
        vEffects[ind].addComponent((int)mountainDamageFire, 1);

        // A larger variant of mountainDamage. It has no delays and adds nuke fire, big split
        // sparks and the fusion glow.
        ind = (int)mountainDamageExpl;

        vEffects[ind].addComponent((int)mountainDamageFire, 2);
        vEffects[ind].addComponent((int)digBombDamageEnergy, 1);
        vEffects[ind].addComponent((int)fusionLaunchFire, 5);
        vEffects[ind].addComponent((int)kineticBeamLaunchEnergy, 2);
        vEffects[ind].addComponent((int)nukeLaunchFire, 4);
        vEffects[ind].addComponent((int)bigSplitBombLaunchSparks, 5);
        vEffects[ind].addComponent((int)fusionLaunchGlow, 1);

        // Uses the four-argument form heavily. The Left smoke entries take x = 40 and 25 and the
        // Right ones x = -40 and -25, all at y 16 and delay 0.2. Low smoke steps y from -8 to -20
        // as the delay rises from 0.3 to 0.6. Four fire and four multiple-fire entries differ only
        // in their Vector3. The 116 and 120 spark amounts are the largest single amounts in this
        // method.
        ind = (int)MOABDamage;

        vEffects[ind].addComponent((int)MOABDamageGlow, 1);
        vEffects[ind].addComponent((int)MOABDamageWave, 1);
        vEffects[ind].addComponent((int)MOABDamageGlowBeams, 3);
        vEffects[ind].addComponent((int)MOABDamageSmokeMiddle, 2, 0.2f, new Vector3(0, 16, 0));
        vEffects[ind].addComponent((int)MOABDamageSmokeLeft, 2, 0.2f, new Vector3(40, 16, 0));
        vEffects[ind].addComponent((int)MOABDamageSmokeLeft, 2, 0.2f, new Vector3(25, 16, 0));
        vEffects[ind].addComponent((int)MOABDamageSmokeRight, 2, 0.2f, new Vector3(-40, 16, 0));
        vEffects[ind].addComponent((int)MOABDamageSmokeRight, 2, 0.2f, new Vector3(-25, 16, 0));
        vEffects[ind].addComponent((int)MOABDamageSmokeLow, 2, 0.3f, new Vector3(0, -8, 0));
        vEffects[ind].addComponent((int)MOABDamageSmokeLow, 1, 0.4f, new Vector3(0, -12, 0));
        vEffects[ind].addComponent((int)MOABDamageSmokeLow, 1, 0.5f, new Vector3(0, -16, 0));
        vEffects[ind].addComponent((int)MOABDamageSmokeLow, 1, 0.6f, new Vector3(0, -20, 0));
        vEffects[ind].addComponent((int)MOABDamageFire, 1, 0.1f, new Vector3(-30, 16, 0));
        vEffects[ind].addComponent((int)MOABDamageFire, 1, 0.1f, new Vector3(30, 16, 0));
        vEffects[ind].addComponent((int)MOABDamageFire, 1, 0.1f, new Vector3(0, 16, 0));
        vEffects[ind].addComponent((int)MOABDamageFire, 1, 0.1f, new Vector3(0, -5, 0));
        vEffects[ind].addComponent((int)nukeDamageFireMultiple, 10, 0.6f, new Vector3(-32, 37, 0));
        vEffects[ind].addComponent((int)nukeDamageFireMultiple, 10, 0.6f, new Vector3(32, 37, 0));
        vEffects[ind].addComponent((int)nukeDamageFireMultiple, 10, 0.6f, new Vector3(0, 37, 0));
        vEffects[ind].addComponent((int)nukeDamageFireMultiple, 10, 0.6f, new Vector3(0, 14, 0));
        vEffects[ind].addComponent((int)nukeDamageSparksBeamy, 116);
        vEffects[ind].addComponent((int)MOABDamageSparks, 120);

        // Sparks from three different launch slots (6, 5 and 6) with fusion fire 5, medium launch
        // fire 2 and minnigun smoke 3.
        ind = (int)recursiveLaunch;

        vEffects[ind].addComponent((int)artSmallLaunchSparks, 6);
        vEffects[ind].addComponent((int)bigSplitBombLaunchSparks, 5);
        vEffects[ind].addComponent((int)splitBombLaunchSparks, 6);
        vEffects[ind].addComponent((int)fusionLaunchFire, 5);
        vEffects[ind].addComponent((int)artMedLaunchFire, 2);
        vEffects[ind].addComponent((int)minnigunLaunchSmoke, 3);

        ind = (int)recursiveSparks;

        vEffects[ind].addComponent((int)artSmallDamageSparks, 20);

        // recursiveDamageSmall and recursiveDamageMed are given identical component lists.
        ind = (int)recursiveDamageSmall;

        vEffects[ind].addComponent((int)artSmallDamageSparks, 20);
        vEffects[ind].addComponent((int)artSmallDamageGlow, 1);
        vEffects[ind].addComponent((int)artSmallDamageSmoke, 1);

        ind = (int)recursiveDamageMed;

        vEffects[ind].addComponent((int)artSmallDamageSparks, 20);
        vEffects[ind].addComponent((int)artSmallDamageGlow, 1);
        vEffects[ind].addComponent((int)artSmallDamageSmoke, 1);

        // artSmallDamageWave is added twice with no delay, so it emits two waves together.
        ind = (int)recursiveDamage;

        vEffects[ind].addComponent((int)artSmallDamageGlow, 1);
        vEffects[ind].addComponent((int)artSmallLaunchGlow, 1);
        vEffects[ind].addComponent((int)artSmallDamageWave, 1);
        vEffects[ind].addComponent((int)fanBeamDamageSparksBeams, 5);
        vEffects[ind].addComponent((int)fanBeamDamageSparksFlying, 5);
        vEffects[ind].addComponent((int)artSmallDamageSparks, 3);
        vEffects[ind].addComponent((int)plasmaBeamDamageSparks, 2);
        vEffects[ind].addComponent((int)artSmallDamageWave, 1);
        vEffects[ind].addComponent((int)recursiveDamageFire, 1);
        vEffects[ind].addComponent((int)artSmallDamageFire, 1);
        vEffects[ind].addComponent((int)artMedDamageFire, 1);
        vEffects[ind].addComponent((int)artSmallDamageFire, 1, 0.1f);
        vEffects[ind].addComponent((int)artSmallDamageFire, 1, 0.2f);
        vEffects[ind].addComponent((int)artSmallDamageSmoke, 2);
        vEffects[ind].addComponent((int)artMedDamageSmoke, 2);

        // Nineteen single emissions 0.05 apart from 0 to 0.9. The slot changes as the delays rise:
        // small glow for 0 to 0.25, medium glow for 0.3 to 0.55, and mountainLaunchGlow for 0.6 to
        // 0.9.
        ind = (int)abyssLaunch;

        vEffects[ind].addComponent((int)abyssLaunchGlowSmall, 1);
        vEffects[ind].addComponent((int)abyssLaunchGlowSmall, 1, 0.05f);
        vEffects[ind].addComponent((int)abyssLaunchGlowSmall, 1, 0.1f);
        vEffects[ind].addComponent((int)abyssLaunchGlowSmall, 1, 0.15f);
        vEffects[ind].addComponent((int)abyssLaunchGlowSmall, 1, 0.2f);
        vEffects[ind].addComponent((int)abyssLaunchGlowSmall, 1, 0.25f);
        vEffects[ind].addComponent((int)abyssLaunchGlowMed, 1, 0.3f);
        vEffects[ind].addComponent((int)abyssLaunchGlowMed, 1, 0.35f);
        vEffects[ind].addComponent((int)abyssLaunchGlowMed, 1, 0.4f);
        vEffects[ind].addComponent((int)abyssLaunchGlowMed, 1, 0.45f);
        vEffects[ind].addComponent((int)abyssLaunchGlowMed, 1, 0.5f);
        vEffects[ind].addComponent((int)abyssLaunchGlowMed, 1, 0.55f);
        vEffects[ind].addComponent((int)mountainLaunchGlow, 1, 0.6f);
        vEffects[ind].addComponent((int)mountainLaunchGlow, 1, 0.65f);
        vEffects[ind].addComponent((int)mountainLaunchGlow, 1, 0.7f);
        vEffects[ind].addComponent((int)mountainLaunchGlow, 1, 0.75f);
        vEffects[ind].addComponent((int)mountainLaunchGlow, 1, 0.8f);
        vEffects[ind].addComponent((int)mountainLaunchGlow, 1, 0.85f);
        vEffects[ind].addComponent((int)mountainLaunchGlow, 1, 0.9f);

        // Here the components come before the laser index, but the entry still takes counter value
        // 8, because only the counter decides the index.
        ind = (int)abyssBeamLaunch;

        vEffects[ind].addComponent((int)kineticBeamLaunchEnergy, 40);
        vEffects[ind].addComponent((int)kineticBeamLaunchEnergy, 16, 0.16f);

        vEffects[ind].laserIndex = laserIndConter;
        laserIndConter = laserIndConter + 1;

        ind = (int)woodBurning;

        vEffects[ind].addComponent((int)woodBurningDamage, 1);

        // bonusPickupSparks tapers 32, 18, 10, 8, 4 at 0.1 steps, 72 spark emissions in all, over
        // 3 bonusPickup emissions.
        ind = (int)bonusPickupFire;

        vEffects[ind].addComponent((int)bonusPickup, 3);
        vEffects[ind].addComponent((int)bonusPickupSparks, 32);
        vEffects[ind].addComponent((int)bonusPickupSparks, 18, 0.1f);
        vEffects[ind].addComponent((int)bonusPickupSparks, 10, 0.2f);
        vEffects[ind].addComponent((int)bonusPickupSparks, 8, 0.3f);
        vEffects[ind].addComponent((int)bonusPickupSparks, 4, 0.4f);

        // Each split*BonusExpl pairs one mine bonus slot with bonusMist (2, or 3 for the big one).
        // Each mine*Expl that follows is an artillery-style explosion that grows with size.
        ind = (int)splitSmallBonusExpl;

        vEffects[ind].addComponent((int)bMineSmall, 1);
        vEffects[ind].addComponent((int)bonusMist, 2);

        ind = (int)mineSmallExpl;

        vEffects[ind].addComponent((int)artMedDamageGlow, 1);
        vEffects[ind].addComponent((int)recursiveDamageFire, 1);
        vEffects[ind].addComponent((int)artMedDamageFire2, 2);
        vEffects[ind].addComponent((int)artMedDamageSmoke, 4);
        vEffects[ind].addComponent((int)artMedDamageSparks, 18);
        vEffects[ind].addComponent((int)artMedDamageWave, 1);

        ind = (int)splitMedBonusExpl;

        vEffects[ind].addComponent((int)bMineMed, 1);
        vEffects[ind].addComponent((int)bonusMist, 2);

        // The medium mine explosion mixes medium and big artillery slots, with the smoke and
        // sparks at 0.05 as the only delayed parts.
        ind = (int)mineMedExpl;

        vEffects[ind].addComponent((int)recursiveDamageFire, 1);
        vEffects[ind].addComponent((int)artMedDamageFire2, 1);
        vEffects[ind].addComponent((int)artMedDamageSmoke, 2);
        vEffects[ind].addComponent((int)artMedDamageSparks, 12);
        vEffects[ind].addComponent((int)artBigDamageGlow, 1);
        vEffects[ind].addComponent((int)artBigDamageFire, 1);
        vEffects[ind].addComponent((int)artBigDamageGlowBeams, 3);
        vEffects[ind].addComponent((int)artBigDamageWave, 2);
        vEffects[ind].addComponent((int)artBigDamageSmoke, 2);
        vEffects[ind].addComponent((int)artMedDamageSmoke, 1, 0.05f);
        vEffects[ind].addComponent((int)artBigDamageFire2, 1);
        vEffects[ind].addComponent((int)artBigDamageSparks, 8);
        vEffects[ind].addComponent((int)artMedDamageSparks, 4, 0.05f);

        ind = (int)splitBigBonusExpl;

        vEffects[ind].addComponent((int)bMineBig, 1);
        vEffects[ind].addComponent((int)bonusMist, 3);

        // Like mineMedExpl with larger amounts, and adds one lavaDamageFire.
        ind = (int)mineBigExpl;

        vEffects[ind].addComponent((int)artMedDamageWave, 1);
        vEffects[ind].addComponent((int)recursiveDamageFire, 1);
        vEffects[ind].addComponent((int)artMedDamageSparks, 16);
        vEffects[ind].addComponent((int)artBigDamageGlow, 1);
        vEffects[ind].addComponent((int)artBigDamageFire, 2);
        vEffects[ind].addComponent((int)artBigDamageGlowBeams, 4);
        vEffects[ind].addComponent((int)artBigDamageWave, 2);
        vEffects[ind].addComponent((int)artBigDamageSmoke, 3);
        vEffects[ind].addComponent((int)artMedDamageSmoke, 2, 0.05f);
        vEffects[ind].addComponent((int)artBigDamageFire2, 2);
        vEffects[ind].addComponent((int)artBigDamageSparks, 12);
        vEffects[ind].addComponent((int)artMedDamageSparks, 8, 0.05f);
        vEffects[ind].addComponent((int)lavaDamageFire, 1);

        // Key, stat bonus and ammo bonus effects all follow one pattern: their own bonus slot
        // once, plus 2 bonusMist emissions.
        ind = (int)keyYellow;

        vEffects[ind].addComponent((int)bKeyYellow, 1);
        vEffects[ind].addComponent((int)bonusMist, 2);

        ind = (int)keyLilac;

        vEffects[ind].addComponent((int)bKeyLilac, 1);
        vEffects[ind].addComponent((int)bonusMist, 2);

        ind = (int)keyRed;

        vEffects[ind].addComponent((int)bKeyRed, 1);
        vEffects[ind].addComponent((int)bonusMist, 2);

        ind = (int)bWeaponForceExpl;

        vEffects[ind].addComponent((int)bWeaponForce, 1);
        vEffects[ind].addComponent((int)bonusMist, 2);

        ind = (int)bAimingPrecisionExpl;

        vEffects[ind].addComponent((int)bAimingPrecision, 1);
        vEffects[ind].addComponent((int)bonusMist, 2);

        ind = (int)bLocomotionForceExpl;

        vEffects[ind].addComponent((int)bLocomotionForce, 1);
        vEffects[ind].addComponent((int)bonusMist, 2);

        ind = (int)bShieldExpl;

        vEffects[ind].addComponent((int)bShield, 1);
        vEffects[ind].addComponent((int)bonusMist, 2);

        ind = (int)bHealExpl;

        vEffects[ind].addComponent((int)bHeal, 1);
        vEffects[ind].addComponent((int)bonusMist, 2);

        ind = (int)bActionPointsExpl;

        vEffects[ind].addComponent((int)bActionPoints, 1);
        vEffects[ind].addComponent((int)bonusMist, 2);

        // Takes laser index 9 and uses the same glow component as plasmaBeamLaunch.
        ind = (int)enemyLaserLaunch;

        vEffects[ind].laserIndex = laserIndConter;
        laserIndConter = laserIndConter + 1;

        vEffects[ind].addComponent((int)plasmaBeamLaunchGlow, 1);

        // A lighter copy of plasmaBeamDamage. It drops the 0.2 xray fire and the 0.15 small fire,
        // and emits 6 plasma sparks instead of 12.
        ind = (int)enemyLaserDamage;

        vEffects[ind].addComponent((int)xrayDamageFire, 1);
        vEffects[ind].addComponent((int)xrayDamageFire, 1, 0.1f);
        vEffects[ind].addComponent((int)artSmallDamageFire, 1, 0.05f);
        vEffects[ind].addComponent((int)artSmallDamageGlow, 1);
        vEffects[ind].addComponent((int)artSmallDamageSmoke, 1);
        vEffects[ind].addComponent((int)artSmallDamageSmoke, 1, 0.1f);
        vEffects[ind].addComponent((int)plasmaBeamDamageSparks, 6);

        ind = (int)enemyDamaged;

        vEffects[ind].addComponent((int)enemyDamagedSmoke, 1);

        ind = (int)enemyExhaust;

        vEffects[ind].addComponent((int)enemyFireExhaust, 1);

        // artSmallDamageFire emits 3 at once, then 2 at each of 0.1, 0.2 and 0.3. The rest of the
        // explosion has no delays.
        ind = (int)enemyDeath;

        vEffects[ind].addComponent((int)artMedDamageGlow, 1);
        vEffects[ind].addComponent((int)artSmallDamageWave, 1);
        vEffects[ind].addComponent((int)artSmallDamageSmoke, 3);
        vEffects[ind].addComponent((int)artMedDamageSmoke, 2);
        vEffects[ind].addComponent((int)artSmallDamageFire, 3);
        vEffects[ind].addComponent((int)artSmallDamageFire, 2, 0.1f);
        vEffects[ind].addComponent((int)artSmallDamageFire, 2, 0.2f);
        vEffects[ind].addComponent((int)artSmallDamageFire, 2, 0.3f);
        vEffects[ind].addComponent((int)artMedDamageFire, 2);
        vEffects[ind].addComponent((int)artMedDamageFire2, 2);
        vEffects[ind].addComponent((int)artMedDamageWave, 1);
        vEffects[ind].addComponent((int)artSmallDamageSparks, 12);
        vEffects[ind].addComponent((int)artMedDamageSparks, 10);
        vEffects[ind].addComponent((int)artBigDamageSparks, 8);

        // The same pairs as minnigunDamage.
        ind = (int)enemyMinnigunDamage;

        vEffects[ind].addComponent((int)minnigunDamageGlow, 1);
        vEffects[ind].addComponent((int)minnigunDamageSparks, 6);

        // The same pairs as shotgunLaunch and enemyShotgunLaunch, even though it is a minnigun
        // effect.
        ind = (int)enemyMinnigunLaunch;

        vEffects[ind].addComponent((int)minnigunLaunchSmoke, 5);
        vEffects[ind].addComponent((int)artSmallLaunchSparks, 9);
        vEffects[ind].addComponent((int)minnigunLaunchFire, 2);

        ind = (int)enemyShotgunLaunch;

        vEffects[ind].addComponent((int)minnigunLaunchSmoke, 5);
        vEffects[ind].addComponent((int)artSmallLaunchSparks, 9);
        vEffects[ind].addComponent((int)minnigunLaunchFire, 2);

        ind = (int)enemyShotgunDamage;

        vEffects[ind].addComponent((int)minnigunDamageSparks, 3);
        vEffects[ind].addComponent((int)artSmallLaunchSparks, 1);

        ind = (int)enemyArtSmallLaunch;

        vEffects[ind].addComponent((int)artSmallLaunchSparks, 8);
        vEffects[ind].addComponent((int)artSmallLaunchGlow, 1);
        vEffects[ind].addComponent((int)artSmallLaunchSmoke, 6);

        // Like ArtSmallDamage, but it takes its fire from the enemy-only slot and adds split and
        // medium sparks.
        ind = (int)enemyArtSmallDamage;

        vEffects[ind].addComponent((int)artSmallDamageGlow, 1);
        vEffects[ind].addComponent((int)artSmallDamageWave, 1);
        vEffects[ind].addComponent((int)artSmallDamageSmoke, 2);
        vEffects[ind].addComponent((int)enemyArtSmallDamageFire, 2);
        vEffects[ind].addComponent((int)artSmallDamageSparks, 10);
        vEffects[ind].addComponent((int)splitBombDamageSparks, 5);
        vEffects[ind].addComponent((int)artMedDamageSparks, 4);

        // Takes laser index 10, the last one handed out, with the same components as
        // kineticBeamLaunch.
        ind = (int)enemyKineticLaunch;

        vEffects[ind].laserIndex = laserIndConter;
        laserIndConter = laserIndConter + 1;

        vEffects[ind].addComponent((int)kineticBeamLaunchEnergy, 2);
        vEffects[ind].addComponent((int)kineticBeamLaunchGlow, 1);

        ind = (int)enemyKineticDamage;

        vEffects[ind].addComponent((int)kineticBeamLaunchEnergy, 3);
        vEffects[ind].addComponent((int)kineticBeamDamageGlow, 1);

        // Twenty-six ammo blocks follow, each pairing bAmmoNExpl with the bAmmoN slot of the same
        // number and 2 bonusMist.
        ind = (int)bAmmo0Expl;

        vEffects[ind].addComponent((int)bAmmo0ArtSmall, 1);
        vEffects[ind].addComponent((int)bonusMist, 2);

        ind = (int)bAmmo1Expl;

        vEffects[ind].addComponent((int)bAmmo1ArtMed, 1);
        vEffects[ind].addComponent((int)bonusMist, 2);

        ind = (int)bAmmo2Expl;

        vEffects[ind].addComponent((int)bAmmo2ArtBig, 1);
        vEffects[ind].addComponent((int)bonusMist, 2);

        ind = (int)bAmmo3Expl;

        vEffects[ind].addComponent((int)bAmmo3Minnigun, 1);
        vEffects[ind].addComponent((int)bonusMist, 2);

        ind = (int)bAmmo4Expl;

        vEffects[ind].addComponent((int)bAmmo4Shotgun, 1);
        vEffects[ind].addComponent((int)bonusMist, 2);

        ind = (int)bAmmo5Expl;

        vEffects[ind].addComponent((int)bAmmo5Triple, 1);
        vEffects[ind].addComponent((int)bonusMist, 2);

        ind = (int)bAmmo6Expl;

        vEffects[ind].addComponent((int)bAmmo6Apoc, 1);
        vEffects[ind].addComponent((int)bonusMist, 2);

        ind = (int)bAmmo7Expl;

        vEffects[ind].addComponent((int)bAmmo7Split, 1);
        vEffects[ind].addComponent((int)bonusMist, 2);

        ind = (int)bAmmo8Expl;

        vEffects[ind].addComponent((int)bAmmo8BigSplit, 1);
        vEffects[ind].addComponent((int)bonusMist, 2);

        ind = (int)bAmmo9Expl;

        vEffects[ind].addComponent((int)bAmmo9Xray, 1);
        vEffects[ind].addComponent((int)bonusMist, 2);

        ind = (int)bAmmo10Expl;

        vEffects[ind].addComponent((int)bAmmo10Plasma, 1);
        vEffects[ind].addComponent((int)bonusMist, 2);

        ind = (int)bAmmo11Expl;

        vEffects[ind].addComponent((int)bAmmo11Kinetic, 1);
        vEffects[ind].addComponent((int)bonusMist, 2);

        ind = (int)bAmmo12Expl;

        vEffects[ind].addComponent((int)bAmmo12lava, 1);
        vEffects[ind].addComponent((int)bonusMist, 2);

        ind = (int)bAmmo13Expl;

        vEffects[ind].addComponent((int)bAmmo13digBomb, 1);
        vEffects[ind].addComponent((int)bonusMist, 2);

        ind = (int)bAmmo14Expl;

        vEffects[ind].addComponent((int)bAmmo14fan, 1);
        vEffects[ind].addComponent((int)bonusMist, 2);

        ind = (int)bAmmo15Expl;

        vEffects[ind].addComponent((int)bAmmo15nuke, 1);
        vEffects[ind].addComponent((int)bonusMist, 2);

        ind = (int)bAmmo16Expl;

        vEffects[ind].addComponent((int)bAmmo16shakeBomb, 1);
        vEffects[ind].addComponent((int)bonusMist, 2);

        ind = (int)bAmmo17Expl;

        vEffects[ind].addComponent((int)bAmmo17flame, 1);
        vEffects[ind].addComponent((int)bonusMist, 2);

        ind = (int)bAmmo18Expl;

        vEffects[ind].addComponent((int)bAmmo18fusion, 1);
        vEffects[ind].addComponent((int)bonusMist, 2);

        ind = (int)bAmmo19Expl;

        vEffects[ind].addComponent((int)bAmmo19impulseBomb, 1);
        vEffects[ind].addComponent((int)bonusMist, 2);

        ind = (int)bAmmo20Expl;

        vEffects[ind].addComponent((int)bAmmo20digWave, 1);
        vEffects[ind].addComponent((int)bonusMist, 2);

        ind = (int)bAmmo21Expl;

        vEffects[ind].addComponent((int)bAmmo21undigWave, 1);
        vEffects[ind].addComponent((int)bonusMist, 2);

        ind = (int)bAmmo22Expl;

        vEffects[ind].addComponent((int)bAmmo22mountain, 1);
        vEffects[ind].addComponent((int)bonusMist, 2);

        ind = (int)bAmmo23Expl;

        vEffects[ind].addComponent((int)bAmmo23MOAB, 1);
        vEffects[ind].addComponent((int)bonusMist, 2);

        ind = (int)bAmmo24Expl;

        vEffects[ind].addComponent((int)bAmmo24recursive, 1);
        vEffects[ind].addComponent((int)bonusMist, 2);

        ind = (int)bAmmo25Expl;

        vEffects[ind].addComponent((int)bAmmo25abyss, 1);
        vEffects[ind].addComponent((int)bonusMist, 2);

        // The longest composite here, with 45 components. Small smoke runs from 1.25 to 4.25 in
        // roughly quarter steps (4.25 is the largest delay in this method). woodBurningDamage
        // repeats fifteen times, every 0.2 from 0.2 to 3.
        ind = (int)faDeath;
       
        vEffects[ind].addComponent((int)playerDeathSmoke, 12);
        vEffects[ind].addComponent((int)artMedDamageGlow, 1);
        vEffects[ind].addComponent((int)artBigDamageFire, 1);
        vEffects[ind].addComponent((int)artBigDamageFire, 1, 0.05f);
        vEffects[ind].addComponent((int)artBigDamageGlowBeams, 2);
        vEffects[ind].addComponent((int)artBigDamageWave, 2);
        vEffects[ind].addComponent((int)artBigDamageSmoke, 1, 0.1f);
        vEffects[ind].addComponent((int)artBigDamageSmoke, 1, 0.4f);
        vEffects[ind].addComponent((int)artMedDamageSmoke, 1, 0.7f);
        vEffects[ind].addComponent((int)artMedDamageSmoke, 1, 1f);
        vEffects[ind].addComponent((int)artSmallDamageSmoke, 1, 1.25f);
        vEffects[ind].addComponent((int)artSmallDamageSmoke, 1, 1.5f);
        vEffects[ind].addComponent((int)artSmallDamageSmoke, 1, 1.75f);
        vEffects[ind].addComponent((int)artSmallDamageSmoke, 1, 2f);
        vEffects[ind].addComponent((int)artSmallDamageSmoke, 1, 2.25f);
        vEffects[ind].addComponent((int)artSmallDamageSmoke, 1, 2.5f);
        vEffects[ind].addComponent((int)artSmallDamageSmoke, 1, 2.75f);
        vEffects[ind].addComponent((int)artSmallDamageSmoke, 1, 3f);
        vEffects[ind].addComponent((int)artSmallDamageSmoke, 1, 3.2f);
        vEffects[ind].addComponent((int)artSmallDamageSmoke, 1, 3.45f);
        vEffects[ind].addComponent((int)artSmallDamageSmoke, 1, 3.7f);
        vEffects[ind].addComponent((int)artSmallDamageSmoke, 1, 4f);
        vEffects[ind].addComponent((int)artSmallDamageSmoke, 1, 4.25f);
        vEffects[ind].addComponent((int)artBigDamageFire2, 2);
        vEffects[ind].addComponent((int)artBigDamageSparks, 24);
        vEffects[ind].addComponent((int)artMedDamageSparks, 8, 0.05f);
        vEffects[ind].addComponent((int)artMedDamageSparks, 4, 0.1f);
        vEffects[ind].addComponent((int)artMedDamageSparks, 2, 0.15f);
        vEffects[ind].addComponent((int)artSmallDamageSparks, 8);
        vEffects[ind].addComponent((int)artSmallDamageSparks, 4, 0.05f);
        vEffects[ind].addComponent((int)woodBurningDamage, 1, 0.2f);
        vEffects[ind].addComponent((int)woodBurningDamage, 1, 0.4f);
        vEffects[ind].addComponent((int)woodBurningDamage, 1, 0.6f);
        vEffects[ind].addComponent((int)woodBurningDamage, 1, 0.8f);
        vEffects[ind].addComponent((int)woodBurningDamage, 1, 1f);
        vEffects[ind].addComponent((int)woodBurningDamage, 1, 1.2f);
        vEffects[ind].addComponent((int)woodBurningDamage, 1, 1.4f);
        vEffects[ind].addComponent((int)woodBurningDamage, 1, 1.6f);
        vEffects[ind].addComponent((int)woodBurningDamage, 1, 1.8f);
        vEffects[ind].addComponent((int)woodBurningDamage, 1, 2f);
        vEffects[ind].addComponent((int)woodBurningDamage, 1, 2.2f);
        vEffects[ind].addComponent((int)woodBurningDamage, 1, 2.4f);
        vEffects[ind].addComponent((int)woodBurningDamage, 1, 2.6f);
        vEffects[ind].addComponent((int)woodBurningDamage, 1, 2.8f);
        vEffects[ind].addComponent((int)woodBurningDamage, 1, 3f);

        // Like the other bonus pickups, but with 4 bonusMist instead of 2.
        ind = (int)crystalBonusExpl;

        vEffects[ind].addComponent((int)bCrystal, 1);
        vEffects[ind].addComponent((int)bonusMist, 4);

        // bonusMist tapers 8, 4, 2, 2, 1 at 0.075 steps up to 0.3. Medium smoke trails out to 1.
        // The closing woodBurningDamage ladder runs every 0.2 from 0.2 to 1.2.
        ind = (int)bigBonusExpl;

        vEffects[ind].addComponent((int)shakeDamageWave, 10);
        vEffects[ind].addComponent((int)digBombDamageEnergy, 4);
        vEffects[ind].addComponent((int)impulseBombImpactEnergy, 4);
        vEffects[ind].addComponent((int)undigLaunchGlow, 4);
        vEffects[ind].addComponent((int)apocLaunchMultiWave, 3);
        vEffects[ind].addComponent((int)apocLaunchMultiWave, 2, 0.03f);
        vEffects[ind].addComponent((int)apocLaunchMultiWave, 1, 0.06f);
        vEffects[ind].addComponent((int)bonusMist, 8);
        vEffects[ind].addComponent((int)bonusMist, 4, 0.075f);
        vEffects[ind].addComponent((int)bonusMist, 2, 0.15f);
        vEffects[ind].addComponent((int)bonusMist, 2, 0.225f);
        vEffects[ind].addComponent((int)bonusMist, 1, 0.3f);
        vEffects[ind].addComponent((int)artMedDamageSparks, 16);
        vEffects[ind].addComponent((int)artBigDamageFire, 1);
        vEffects[ind].addComponent((int)artBigDamageGlowBeams, 4);
        vEffects[ind].addComponent((int)artBigDamageWave, 1);
        vEffects[ind].addComponent((int)artBigDamageSmoke, 1);
        vEffects[ind].addComponent((int)artMedDamageSmoke, 2, 0.05f);
        vEffects[ind].addComponent((int)artMedDamageSmoke, 1, 0.15f);
        vEffects[ind].addComponent((int)artMedDamageSmoke, 1, 0.25f);
        vEffects[ind].addComponent((int)artMedDamageSmoke, 1, 0.35f);
        vEffects[ind].addComponent((int)artMedDamageSmoke, 1, 0.45f);
        vEffects[ind].addComponent((int)artMedDamageSmoke, 1, 0.55f);
        vEffects[ind].addComponent((int)artMedDamageSmoke, 1, 0.7f);
        vEffects[ind].addComponent((int)artMedDamageSmoke, 1, 1f);
        vEffects[ind].addComponent((int)artBigDamageSparks, 8);
        vEffects[ind].addComponent((int)artMedDamageSparks, 4, 0.05f);
        vEffects[ind].addComponent((int)woodBurningDamage, 1, 0.2f);
        vEffects[ind].addComponent((int)woodBurningDamage, 1, 0.4f);
        vEffects[ind].addComponent((int)woodBurningDamage, 1, 0.6f);
        vEffects[ind].addComponent((int)woodBurningDamage, 1, 0.8f);
        vEffects[ind].addComponent((int)woodBurningDamage, 1, 1f);
        vEffects[ind].addComponent((int)woodBurningDamage, 1, 1.2f);

        // ~~~~ laser vis
        laserVisGoverner.init(laserIndConter);

        // laserVisGoverner.init has just received the final counter value, 11, matching the eleven
        // cluster blocks below. Each block indexes the cluster through the laserIndex stored in
        // the effect, so reordering the laser effects above changes which cluster each block
        // writes without breaking the pairing.
        ind = (int)xrayLaunch; 

        // Unity Color takes red, green, blue and alpha in the 0 to 1 range. Here the start is
        // green at alpha 0.45 and the end is a darker green at alpha 0.08.
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorStart = new Color(0.3f, 1f, 0f, 0.45f);
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorEnd = new Color(0.2f, 0.6f, 0f, 0.08f);
        // The beam narrows from 4.2 at the start to 0.3 at the end.
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthStart = 4.2f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthEnd = 0.3f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].timeLength = 0.25f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorDecayStart = 0.68f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorNoiseFactor = 0.25f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthNoiseFactor = 0f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].textureOffsetAmount = 0;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorEndMultiplier = 0.7f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthEndMultiplier = 0.7f;
        // Called last, once every field has been set, so all the cluster's values are in place
        // when it runs. It receives the prefab and the cluster's own index, here 0.
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].initObjectsOfTheCluster(Resources.Load<GameObject>("Emitters/Laser/xray"), vEffects[ind].laserIndex);   

        // Cluster 1 reuses the xray prefab with magenta colors and a shorter timeLength (0.2
        // against 0.25).
        ind = (int)plasmaBeamLaunch; 

        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorStart = new Color(1f, 0.1f, 0.9f, 0.8f);
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorEnd = new Color(0.9f, 0f, 0.7f, 0.1f);
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthStart = 4;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthEnd = 0.3f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].timeLength = 0.2f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorDecayStart = 0.85f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorNoiseFactor = 0.25f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthNoiseFactor = 0f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].textureOffsetAmount = 0;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorEndMultiplier = 0.7f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthEndMultiplier = 0.7f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].initObjectsOfTheCluster(Resources.Load<GameObject>("Emitters/Laser/xray"), vEffects[ind].laserIndex);   

        // Cluster 2 keeps a constant width (12 at both ends) and sets textureOffsetAmount to 4,
        // where the xray and plasma clusters use 0.
        ind = (int)kineticBeamLaunch; 

        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorStart = new Color(0.2f, 0f, 1f, 0.27f);
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorEnd = new Color(0.1f, 0f, 0.7f, 0.04f);
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthStart = 12;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthEnd = 12;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].timeLength = 0.25f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorDecayStart = 0.7f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorNoiseFactor = 0.4f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthNoiseFactor = 0f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].textureOffsetAmount = 4;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorEndMultiplier = 0.7f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthEndMultiplier = 0.7f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].initObjectsOfTheCluster(Resources.Load<GameObject>("Emitters/Laser/kinetic"), vEffects[ind].laserIndex);   

        // Cluster 3 has the highest colorNoiseFactor of the eleven, 0.7, and starts at full alpha.
        ind = (int)fanBeamLaunch;

        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorStart = new Color(0.9f, 0.9f, 1f, 1);
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorEnd = new Color(0.5f, 0.4f, 0.7f, 0.15f);
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthStart = 16;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthEnd = 12;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].timeLength = 0.3f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorDecayStart = 0.5f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorNoiseFactor = 0.7f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthNoiseFactor = 0.32f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].textureOffsetAmount = 4;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorEndMultiplier = 0.7f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthEndMultiplier = 0.7f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].initObjectsOfTheCluster(Resources.Load<GameObject>("Emitters/Laser/fan"), vEffects[ind].laserIndex);   

        // Cluster 4 starts at 19 wide with alpha 0.62 and narrows to 4.
        ind = (int)nukeBeam; 

        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorStart = new Color(1, 1, 1, 0.62f);
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorEnd = new Color(1f, 0.5f, 0.3f, 0.2f);
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthStart = 19;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthEnd = 4;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].timeLength = 0.35f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorDecayStart = 0.6f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorNoiseFactor = 0.32f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthNoiseFactor = 0.18f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].textureOffsetAmount = 3.6f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorEndMultiplier = 0.7f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthEndMultiplier = 0.7f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].initObjectsOfTheCluster(Resources.Load<GameObject>("Emitters/Laser/nuke"), vEffects[ind].laserIndex);   

        // Cluster 5 reuses the nuke prefab. Its colorEndMultiplier of 0.12 and widthEndMultiplier
        // of 0.62 are the lowest of the eleven clusters; eight of them use 0.7 for each.
        ind = (int)flamethrowerLaunch; 

        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorStart = new Color(1, 1, 1, 0.7f);
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorEnd = new Color(1f, 0.3f, 0.1f, 0.1f);
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthStart = 32;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthEnd = 10;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].timeLength = 0.35f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorDecayStart = 0.5f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorNoiseFactor = 0.56f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthNoiseFactor = 0.25f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].textureOffsetAmount = 3.6f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorEndMultiplier = 0.12f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthEndMultiplier = 0.62f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].initObjectsOfTheCluster(Resources.Load<GameObject>("Emitters/Laser/nuke"), vEffects[ind].laserIndex);   

        // Cluster 6 has its own fusion prefab; its noise and offset settings match the nuke
        // cluster.
        ind = (int)fusionBeamLaunch; 

        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorStart = new Color(1f, 0.4f, 0.8f, 0.7f);
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorEnd = new Color(1f, 0.3f, 0.6f, 0.2f);
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthStart = 25;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthEnd = 5;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].timeLength = 0.36f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorDecayStart = 0.6f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorNoiseFactor = 0.32f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthNoiseFactor = 0.18f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].textureOffsetAmount = 3.6f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorEndMultiplier = 0.7f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthEndMultiplier = 0.7f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].initObjectsOfTheCluster(Resources.Load<GameObject>("Emitters/Laser/fusion"), vEffects[ind].laserIndex);   

        // Cluster 7 has widthStart 50, the widest of the eleven, and colorDecayStart 0.4, the
        // lowest.
        ind = (int)mountainLaunch; 

        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorStart = new Color(0.6f, 0.6f, 1f, 0.86f);
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorEnd = new Color(0.1f, 0.1f, 1f, 0.2f);
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthStart = 50;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthEnd = 18;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].timeLength = 0.36f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorDecayStart = 0.4f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorNoiseFactor = 0.3f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthNoiseFactor = 0.3f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].textureOffsetAmount = 4;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorEndMultiplier = 0.5f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthEndMultiplier = 0.7f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].initObjectsOfTheCluster(Resources.Load<GameObject>("Emitters/Laser/mountain"), vEffects[ind].laserIndex);   

        // Cluster 8 reuses the mountain prefab. Both of its end multipliers are 0.8.
        ind = (int)abyssBeamLaunch; 

        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorStart = new Color(1, 1, 1, 0.9f);
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorEnd = new Color(1f, 0.8f, 0.8f, 0.3f);
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthStart = 40;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthEnd = 10;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].timeLength = 0.36f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorDecayStart = 0.65f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorNoiseFactor = 0.36f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthNoiseFactor = 0.3f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].textureOffsetAmount = 4;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorEndMultiplier = 0.8f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthEndMultiplier = 0.8f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].initObjectsOfTheCluster(Resources.Load<GameObject>("Emitters/Laser/mountain"), vEffects[ind].laserIndex);   

        // Cluster 9 reuses the xray prefab. Its timeLength of 0.4 is the longest of the eleven.
        ind = (int)enemyLaserLaunch; 

        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorStart = new Color(1f, 0.1f, 0.3f, 0.6f);
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorEnd = new Color(0.9f, 0f, 0.2f, 0.1f);
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthStart = 3.2f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthEnd = 0.3f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].timeLength = 0.4f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorDecayStart = 0.85f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorNoiseFactor = 0.25f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthNoiseFactor = 0f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].textureOffsetAmount = 0;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorEndMultiplier = 0.7f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthEndMultiplier = 0.7f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].initObjectsOfTheCluster(Resources.Load<GameObject>("Emitters/Laser/xray"), vEffects[ind].laserIndex);   

        // Cluster 10 is kinetic-like but slightly stronger than cluster 2: start width 14 instead
        // of 12, alpha 0.3 instead of 0.27, timeLength 0.3 instead of 0.25, widthNoiseFactor 0.2
        // instead of 0, and widthEndMultiplier 0.8 instead of 0.7.
        ind = (int)enemyKineticLaunch; 

        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorStart = new Color(0.2f, 0f, 1f, 0.3f);
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorEnd = new Color(0.1f, 0f, 0.7f, 0.04f);
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthStart = 14;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthEnd = 12;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].timeLength = 0.3f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorDecayStart = 0.7f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorNoiseFactor = 0.4f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthNoiseFactor = 0.2f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].textureOffsetAmount = 4;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].colorEndMultiplier = 0.7f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].widthEndMultiplier = 0.8f;
        laserVisGoverner.laserTypeCluster[vEffects[ind].laserIndex].initObjectsOfTheCluster(Resources.Load<GameObject>("Emitters/Laser/kinetic"), vEffects[ind].laserIndex);   
        }






    /// <summary>
    /// Emits one stored component of one composite effect right away. It reads the component's
    /// emitter slot and amount, then hands them with the position and angle to that emitter. e is
    /// an effectNames index and c an index into that entry's veComponents. Neither is range-checked
    /// here.
    /// </summary>
    public static void emitFromTimer(int e, int c, Vector3 p, float angle)
        {
        emitters[vEffects[e].veComponents[c].emitterN].emitParticles(p, vEffects[e].veComponents[c].amount, angle);
        }

    /// <summary>
    /// Advances the shared timers, then updates the lasers.
    /// </summary>
    public static void update()
        {
        // Time.deltaTime is the length of the previous frame in seconds and stays the same during
        // a frame. Calling update twice in one frame would tick the timers by twice that amount.
        evTimers.tickAll(Time.deltaTime);
        laserVisGoverner.update();
        }


    /// <summary>
    /// Passes eN on to the entry as well, since nothing set up here stores an entry's own index
    /// inside it.
    /// </summary>
    public static void createEffect(int eN, Vector3 pos, float angle)
        {
        // Only the upper bound is checked. Any eN at or above vEffects.Length, such as the int
        // value of effectNames.LAST, is ignored without any effect.
        if (eN < vEffects.Length)
            vEffects[eN].createEffect(eN, pos, angle);
        }


    /// <summary>
    /// Draws a beam from pos1 to pos2 using the cluster chosen for effect eN in initVisEffects; for
    /// xrayLaunch that is cluster 0. Only the eleven effects given a laserIndex map to a configured
    /// cluster, and eN is not range-checked here.
    /// </summary>
    public static void visualizeLaser(int eN, Vector3 pos1, Vector3 pos2)
        {
        laserVisGoverner.createLaser(vEffects[eN].laserIndex, pos1, pos2);
        }


    /// <summary>
    /// ParticleSystem.main returns a MainModule struct that passes writes through to its particle
    /// system. Setting simulationSpeed on the local copy m therefore changes the system itself. A
    /// value of 1 is normal speed and 0.56 slows playback to 56%. Only the emitters array is
    /// covered.
    /// </summary>
    public static void timeScaleAllEmitters(float timeFactor)
        {
        ParticleSystem.MainModule m;

        for (int i = 0; i < emitters.Length; i++)
            {
            // Every slot must have a particle system by now, so this runs safely only after each
            // slot's initEmitter call.
            m = emitters[i].ps.main;
            m.simulationSpeed = timeFactor;
            }
        }


    /// <summary>
    /// aeIndex is an atmosphericEmitterNames value cast to int and is not range-checked. Every slot
    /// starts off after initAtmosphericEmitters.
    /// </summary>
    public static void turnAtmosphericEmitterOnOff(int aeIndex, bool doOn)
        {
        atmosphericEmitters[aeIndex].turnOnOff(doOn);
        }
     }


/// <summary>
/// The index set for vEffects: each value is the position of its composite effect, and LAST, as the
/// final value, is the count used to allocate the array. Inserting a name shifts every later value.
/// Because both enums are brought in with using static, no name here may repeat a name in
/// emitterNames, or the bare name would be ambiguous.
/// </summary>
enum effectNames
    {
    ArtSmallLaunch, ArtSmallDamage,
    ArtMedLaunch, artMedDamage,
    artBigLaunch, artBigDamage,
    minnigunLaunch, minnigunDamage,
    shotgunLaunch, shotgunDamage,
    tripleBombLaunch, tripleBombDamage,
    apocLaunch, apocDamage, apocDamageMulti,
    splitBombLaunch, splitBombFragmentDamage, splitBombDamage,
    bigSplitBombLaunch, bigSplitBombFragmentDamage, bigSplitBombDamage,
    xrayLaunch, xrayDamage,
    plasmaBeamLaunch, plasmaBeamDamage,
    kineticBeamLaunch, kineticBeamDamage,

    lavaBombLaunch, lavaBombDamage,

    /// <summary>
    /// digBombDamageDelay and digBombDamageInside get no components in initVisEffects.
    /// </summary>
    digBombLaunch, digBombDamageDelay, digBombDamage, digBombDamageInside,

    /// <summary>
    /// fanBeamDamageDelay also gets no block in initVisEffects.
    /// </summary>
    fanBeamDamageDelay,
    fanLaunch,
    fanBeamLaunch,
    fanBeamDamage,

    nukeLaunch,
    /// <summary>
    /// nukeFlight gets no block and keeps only what init sets up.
    /// </summary>
    nukeFlight,
    nukeBeam,
    nukeDamage,
    nukeDamageSmall,

    shakeBombLaunch,
    shakeBombFlight,
    shakeBombDamage,

    flamethrowerFlight,
    flamethrowerLaunch,
    flamethrowerDamage,

    fusionLaunch,
    fusionDamageDelay,
    fusionBeamLaunch,
    fusionDamage,
    fusionBeamDamage,

    impulseBombLaunch,
    impulseBombExpl,

    digWaveLaunch,
    digWaveDamage,

    undig,
    undigDamage,

    mountainLaunch,
    mountainDamage,
    mountainDamageExpl,

    /// <summary>
    /// MOABLaunch, MOABDrop and MOABDropAndArtillery get no block; only MOABDamage is built.
    /// </summary>
    MOABLaunch,
    MOABDamage,
    MOABDrop,
    MOABDropAndArtillery,

    recursiveFlight,
    recursiveLaunch,
    recursiveSparks,
    recursiveDamageSmall,
    recursiveDamageMed,
    recursiveDamage,

    /// <summary>
    /// abyssFlight and abyssDamage get no block; abyssLaunch and abyssBeamLaunch do.
    /// </summary>
    abyssFlight,
    abyssLaunch, 
    abyssBeamLaunch,
    abyssDamage,

    woodBurning,

    projectileSmoke,

    bonusPickupFire,

    splitSmallBonusExpl,
    mineSmallExpl,
    splitMedBonusExpl,
    mineMedExpl,
    splitBigBonusExpl,
    mineBigExpl,

    keyYellow,
    keyLilac,
    keyRed,

    bWeaponForceExpl,
    bAimingPrecisionExpl,
    bLocomotionForceExpl,
    bShieldExpl,
    bHealExpl,
    bActionPointsExpl,

    /// <summary>
    /// bonusReserved1 and bonusReserved2 get no block in initVisEffects.
    /// </summary>
    bonusReserved1,
    bonusReserved2,

    /// <summary>
    /// enemyLaserLaunch and enemyKineticLaunch take laser indices 9 and 10, the last two handed
    /// out.
    /// </summary>
    enemyLaserLaunch,
    enemyLaserDamage,
    enemyDamaged,
    enemyExhaust,
    enemyDeath,
    enemyMinnigunLaunch,
    enemyMinnigunDamage,
    enemyShotgunLaunch,
    enemyShotgunDamage,
    enemyArtSmallLaunch,
    enemyArtSmallDamage,
    enemyKineticLaunch,
    enemyKineticDamage,

    /// <summary>
    /// bAmmo0Expl to bAmmo25Expl each pair with the emitterNames slot of the same number.
    /// </summary>
    bAmmo0Expl,
    bAmmo1Expl,
    bAmmo2Expl,
    bAmmo3Expl,
    bAmmo4Expl,
    bAmmo5Expl,
    bAmmo6Expl,
    bAmmo7Expl,
    bAmmo8Expl,
    bAmmo9Expl,
    bAmmo10Expl,
    bAmmo11Expl,
    bAmmo12Expl,
    bAmmo13Expl,
    bAmmo14Expl,
    bAmmo15Expl,
    bAmmo16Expl,
    bAmmo17Expl,
    bAmmo18Expl,
    bAmmo19Expl,
    bAmmo20Expl,
    bAmmo21Expl,
    bAmmo22Expl,
    bAmmo23Expl,
    bAmmo24Expl,
    bAmmo25Expl,

    faDeath,

    crystalBonusExpl,

    bigBonusExpl,

    /// <summary>
    /// Must stay last: its value is the number of effects, and vEffects has no entry at this index.
    /// </summary>
    LAST
    }

/// <summary>
/// Slot numbers for emitters. The int value of a name is both where initEmitters stores its prefab
/// and what addComponent receives as the emitter slot. The first name is slot 0.
/// </summary>
enum emitterNames
    {
    artSmallDamageGlow, artSmallDamageWave, artSmallDamageSmoke, artSmallDamageFire, artSmallDamageSparks,
artSmallLaunchGlow, artSmallLaunchSparks, artSmallLaunchSmoke,
artMedLaunchSmoke, artMedDamageFire, artMedDamageFire2, artMedDamageGlow, artMedDamageSmoke, artMedDamageSparks, artMedDamageWave,
artMedLaunchFire,
artBigDamageGlow, artBigDamageGlowBeams, artBigDamageWave, artBigDamageSmoke, artBigDamageFire, artBigDamageFire2, artBigDamageSparks,
minnigunLaunchFire, minnigunLaunchSmoke, minnigunDamageGlow, minnigunDamageSparks,
apocLaunchFire, apocLaunchMultiWave,
splitBombLaunchSparks, 
tripleBombDamageFire, splitBombDamageSparks,
bigSplitBombLaunchSparks, bigSplitBombDamageWave, 
xrayLaunchGlow, xrayDamageGlow, xrayDamageFire, 
plasmaBeamLaunchGlow, plasmaBeamDamageSparks,
kineticBeamLaunchEnergy, kineticBeamLaunchGlow, kineticBeamDamageGlow,
lavaBombDamageWave, lavaDamageFire,
digBombDamageWave, digBombDamageEnergy, digBombDamageEnergyUp, digBombLaunchGlow,
fanLaunchGlow, fanBeamLaunchSparks, fanBeamDamageSparks, fanBeamDamageGlow, fanBeamDamageSparksFast, fanBeamDamageSparksFlying, fanBeamDamageSparksBeams,
nukeDamageFire, nukeDamageGlow, nukeDamageSparksBeamy, nukeDamageFireMultiple, nukeLaunchFire, nukeLaunchFirePerp, nukeLaunchSmoke, nukeDamageSmoke, 
shakeDamageWave, shakeBombDamageGlow, shakeDamageWaveUp,
flamethrowerDamageFire, 
fusionDamageGlow, fusionDamageFire, fusionBeamDamageGlow, fusionLaunchFire, fusionLaunchGlow, fusionDamageFireExpl,
impulseBombImpactEnergy, 

undigLaunchGlow,

mountainLaunchGlow, mountainDamageFire,
/// <summary>
/// Nine MOAB slots, used only by MOABDamage.
/// </summary>
MOABDamageGlow, MOABDamageGlowBeams, MOABDamageSmokeMiddle, MOABDamageSmokeLeft, MOABDamageSmokeRight, MOABDamageSmokeLow, MOABDamageWave, MOABDamageFire, MOABDamageSparks,

recursiveDamageFire,

abyssLaunchGlowSmall, abyssLaunchGlowMed,


woodBurningDamage, 

/// <summary>
/// bonusMist is shared by nearly every pickup effect; the other slots here are mostly used by one
/// effect each.
/// </summary>
bonusPickup, bMineSmall, bonusMist, bMineMed, bMineBig, bKeyYellow, bKeyLilac, bKeyRed, bonusPickupSparks,
bWeaponForce, bAimingPrecision, bLocomotionForce, bShield, bHeal, bActionPoints,

enemyDamagedSmoke, enemyFireExhaust, 

enemyArtSmallDamageFire,

/// <summary>
/// Names carry single-digit numbers, while the asset paths for 0 to 9 use two digits.
/// </summary>
bAmmo0ArtSmall, bAmmo1ArtMed, bAmmo2ArtBig, bAmmo3Minnigun, bAmmo4Shotgun,
bAmmo5Triple, bAmmo6Apoc, bAmmo7Split, bAmmo8BigSplit, bAmmo9Xray, bAmmo10Plasma,
bAmmo11Kinetic, bAmmo12lava, bAmmo13digBomb, bAmmo14fan, bAmmo15nuke, bAmmo16shakeBomb, bAmmo17flame, bAmmo18fusion, bAmmo19impulseBomb,
bAmmo20digWave, bAmmo21undigWave, bAmmo22mountain, bAmmo23MOAB, bAmmo24recursive, bAmmo25abyss,

playerDeathSmoke,

bCrystal,
    /// <summary>
    /// Must stay last: its value is the number of emitter slots, used to size the emitters array.
    /// </summary>
    LAST
    }
